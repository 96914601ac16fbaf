// Stand-in for the VCL's Graphics unit (Borland.Vcl.Graphics): TColor, TFontStyles and TFont, and the
// Font and Color of a control (Borland.Vcl.Controls), shown through its System.Windows.Forms control.
// Called members only (WM_ScreenSaver_NET, 026).
namespace Borland.Vcl
{
	using System;
	using System.Drawing;

	/// <summary>A colour as $00BBGGRR; the standard colours by name.</summary>
	public enum TColor
	{
		clBlack = 0x000000,
		clMaroon = 0x000080,
		clGreen = 0x008000,
		clOlive = 0x008080,
		clNavy = 0x800000,
		clPurple = 0x800080,
		clTeal = 0x808000,
		clGray = 0x808080,
		clSilver = 0xC0C0C0,
		clRed = 0x0000FF,
		clLime = 0x00FF00,
		clYellow = 0x00FFFF,
		clBlue = 0xFF0000,
		clFuchsia = 0xFF00FF,
		clAqua = 0xFFFF00,
		clWhite = 0xFFFFFF
	}

	[Flags]
	public enum TFontStyles
	{
		fsBold = 1,
		fsItalic = 2,
		fsUnderline = 4,
		fsStrikeOut = 8
	}

	/// <summary>A font: name, size in points, colour and style; OnChange runs after each change.</summary>
	public partial class TFont
	{
		string FName = "Tahoma";
		int FSize = 8;
		TColor FColor = TColor.clBlack;
		TFontStyles FStyle;
		public TNotifyEvent OnChange;

		public string Name { get { return FName; } set { FName = value; Changed(); } }
		public int Size { get { return FSize; } set { FSize = value; Changed(); } }
		public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
		public TFontStyles Style { get { return FStyle; } set { FStyle = value; Changed(); } }

		/// <summary>Takes over every attribute of Source.</summary>
		public void Assign(TFont Source)
		{
			FName = Source.Name;
			FSize = Source.Size;
			FColor = Source.Color;
			FStyle = Source.Style;
			Changed();
		}

		void Changed()
		{
			OnChange?.Invoke(this);
		}

		public Font ToFont()
		{
			return new Font(FName, FSize, (FontStyle)FStyle);
		}

		/// <summary>Takes over the attributes of a framework font and colour, without OnChange.</summary>
		public void SetFrom(Font AFont, Color AColor)
		{
			FName = AFont.Name;
			FSize = (int)Math.Round(AFont.SizeInPoints);
			FStyle = (TFontStyles)(AFont.Style & (FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout));
			FColor = ColorOf(AColor);
		}

		public static Color ColorOf(TColor AColor)
		{
			int value = (int)AColor;
			return System.Drawing.Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF);
		}

		public static TColor ColorOf(Color AColor)
		{
			return (TColor)(AColor.R | AColor.G << 8 | AColor.B << 16);
		}
	}

	public partial class TControl
	{
		TFont FFont;

		/// <summary>The control's font; setting it copies the given font's attributes.</summary>
		public TFont Font
		{
			get
			{
				if (FFont == null)
				{
					FFont = new TFont();
					FFont.SetFrom(Native.Font, Native.ForeColor);
					FFont.OnChange = Sender => Sync(() =>
					{
						Native.Font = FFont.ToFont();
						Native.ForeColor = TFont.ColorOf(FFont.Color);
					});
				}
				return FFont;
			}
			set { Font.Assign(value); }
		}

		/// <summary>The background colour.</summary>
		public TColor Color
		{
			get { return Sync(() => TFont.ColorOf(Native.BackColor)); }
			set { Sync(() => Native.BackColor = TFont.ColorOf(value)); }
		}
	}
}
