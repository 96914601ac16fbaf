/*
 * A Windows screen saver built on the VCL for .NET. Main reads the first command-line switch and
 * takes one of four paths: it shows the settings form TForm2 for /c or no arguments, embeds TForm1
 * in a preview window for /p, shows a message for /a, or runs TForm1 full screen for /s. Both
 * forms read their settings through Unit2.CzytajZRejestru, and the settings form saves them with
 * Unit2.ZapiszDoRejestru. The settings are font, background colour and a mouse-movement flag, all
 * under one registry key. TForm1 first lists system details in its memo. It then logs each message
 * its application event hook receives and closes on a key press, a left or right click, or mouse
 * travel of more than ten pixels.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Unit2 
{
	using Units;
	
	
	/// <summary>
	/// Settings form whose memo is a live preview of the saved font and colours, shown at a fixed
	/// 7-point size while the real size is kept separately.
	/// </summary>
	[TUnitName("Unit2")]
	public class TForm2 : TForm
	{
		public TLabel Label1;
		
		public TLabel Label2;
		
		public TLabel Label3;
		
		public TLabel Label4;
		
		public TColorBox ColorBox1;
		
		public TColorBox ColorBox2;
		
		public TPanel Panel1;
		
		public TMemo Memo1;
		
		public TButton Button1;
		
		public TCheckBox CheckBox1;
		
		public TPanel Panel2;
		
		public TButton Button2;
		
		public TFontDialog FontDialog1;
		
		/// <summary>
		/// The real font size to save, because Memo1.Font.Size is forced to 7 for the preview.
		/// </summary>
		internal int rozmiarCzcionki;
		
		public TForm2(Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Factory that Application.CreateForm uses to build the form; its override returns a new
		/// TForm2 for the given owner.
		/// </summary>
		public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public static MetaClass Instance = new MetaClass();
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TForm2(AOwner);
			}
		}
		
		public void Button2Click(object Sender)
		{
			this.Close();
		}
		
		/// <summary>
		/// Saves on every close, through Button2 or otherwise. A copy of the memo font gets its
		/// real size back: for example, a stored size of 12 is previewed at 7 and saved as 12
		/// again.
		/// </summary>
		public void FormClose(object Sender, ref TCloseAction Action)
		{
			TFont czcionka = new TFont();
			czcionka.Assign(Memo1.Font);
			czcionka.Size = rozmiarCzcionki;
			Unit2.ZapiszDoRejestru(ColorBox1.Selected, czcionka, CheckBox1.Checked);
		}
		
		/// <summary>
		/// Loads settings, remembers the real size, then shrinks the memo font to 7 and fills the
		/// controls from the loaded values.
		/// </summary>
		public void FormCreate(object Sender)
		{
			TFont czcionka = new TFont();
			TColor kolorTla = default;
			bool ignorujRuchMyszki = default;
			Unit2.CzytajZRejestru(ref kolorTla, ref czcionka, ref ignorujRuchMyszki);
			rozmiarCzcionki = czcionka.Size;
			czcionka.Size = 7;
			Memo1.Font.Assign(czcionka);
			ColorBox1.Selected = kolorTla;
			ColorBox2.Selected = czcionka.Color;
			CheckBox1.Checked = ignorujRuchMyszki;
			// Explicit calls apply the loaded background and text colours to the preview memo
			// right away.
			ColorBox1Change(null);
			ColorBox2Change(null);
		}
		
		/// <summary>
		/// The dialog opens at the real size rather than the 7-point preview. On OK the chosen size
		/// goes into rozmiarCzcionki, the memo drops back to 7, and the text-colour box follows the
		/// dialog's colour.
		/// </summary>
		public void Button1Click(object Sender)
		{
			FontDialog1.Font = Memo1.Font;
			FontDialog1.Font.Size = rozmiarCzcionki;
			if (FontDialog1.Execute())
			{
				Memo1.Font = FontDialog1.Font;
				rozmiarCzcionki = FontDialog1.Font.Size;
				Memo1.Font.Size = 7;
				ColorBox2.Selected = FontDialog1.Font.Color;
			}
		}
		
		public void ColorBox2Change(object Sender)
		{
			Memo1.Font.Color = ColorBox2.Selected;
		}
		
		public void ColorBox1Change(object Sender)
		{
			Memo1.Color = ColorBox1.Selected;
		}
	}
}

namespace Unit1 
{
	using Units;
	
	
	/// <summary>
	/// Screen saver window that fills its memo with system information and then with a log of
	/// application messages.
	/// </summary>
	[TUnitName("Unit1")]
	public class TForm1 : TForm
	{
		public TMemo Memo1;
		
		public TApplicationEvents ApplicationEvents1;
		
		/// <summary>
		/// Last known mouse position, seeded from the cursor in FormCreate and updated on each
		/// WM_MOUSEMOVE.
		/// </summary>
		internal TPoint polozenieMyszy;
		
		/// <summary>
		/// Loaded from the registry in FormCreate; when true, mouse movement never closes the form.
		/// </summary>
		internal bool ignorujRuchMyszki;
		
		public TForm1(Component AOwner) : base(AOwner)
		{
		}
		
		public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public static MetaClass Instance = new MetaClass();
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TForm1(AOwner);
			}
		}
		
		/// <summary>
		/// Runs for each message the application event hook sees. It may close the form and always
		/// appends one log line. Handled is left unchanged, so messages go on being processed
		/// normally.
		/// </summary>
		public void ApplicationEvents1Message(ref tagMSG Msg, ref bool Handled)
		{
			StringBuilder nazwaOkna, nazwaKlasy;
			// The line begins with the current date and time, the message's own time stamp and its
			// id as four hex digits.
			string tekst = SysUtils.DateTimeToStr(SysUtils.Now()) + "/" + SysUtils.IntToStr(Msg.time) + ": $" + SysUtils.IntToHex((int)Msg.message, 4);
			string txt = "";
			switch (Msg.message)
			{
				case (uint)(Messages.WM_ACTIVATE):
				{
					txt = "WM_ACTIVATE";
					break;
				}
				// Key presses close without setting a name, so these messages are logged without
				// one.
				case (uint)(Messages.WM_KEYDOWN):
				case (uint)(Messages.WM_SYSKEYDOWN):
				{
					Close();
					break;
				}
				case (uint)(Messages.WM_PAINT):
				{
					txt = "WM_PAINT";
					break;
				}
				case (uint)(Messages.WM_POWER):
				{
					txt = "WM_POWER";
					break;
				}
				case (uint)(Messages.WM_QUERYENDSESSION):
				{
					txt = "WM_QUERYENDSESSION";
					break;
				}
				case (uint)(Messages.WM_ACTIVATEAPP):
				{
					txt = "WM_ACTIVATEAPP";
					break;
				}
				case (uint)(Messages.WM_DRAWITEM):
				{
					txt = "WM_DRAWITEM";
					break;
				}
				// A move of more than 10 pixels on either axis closes the form. For example, going
				// from (100,100) to (105,112) gives a Y change of 12, so the form closes. The
				// stored position is updated either way.
				case (uint)(Messages.WM_MOUSEMOVE):
				{
					txt = "WM_MOUSEMOVE";
					TPoint p = new TPoint();
					// The low 16 bits of lParam give X and the high 16 bits give Y; lParam
					// 0x00C80064 yields X 100 and Y 200.
					p.X = (ushort)Msg.lParam;
					p.Y = Windows.HiWord((uint)Msg.lParam);
					if (!ignorujRuchMyszki)
					{
						if ((System.Math.Abs(polozenieMyszy.X - p.X) > 10 || System.Math.Abs(polozenieMyszy.Y - p.Y) > 10))
						{
							Close();
						}
					}

					polozenieMyszy = p;
					break;
				}
				case (uint)(Messages.WM_LBUTTONDOWN):
				{
					Close();
					break;
				}
				case (uint)(Messages.WM_RBUTTONDOWN):
				{
					Close();
					break;
				}
				case (uint)(Messages.WM_MBUTTONDOWN):
				{
					txt = "WM_MBUTTONDOWN";
					break;
				}
				case (uint)(Messages.WM_MBUTTONUP):
				{
					txt = "WM_MBUTTONUP";
					break;
				}
				case (uint)(Messages.WM_MBUTTONDBLCLK):
				{
					txt = "WM_MBUTTONDBLCLK";
					break;
				}
				case (uint)(Messages.WM_MOUSEWHEEL):
				{
					txt = "WM_MOUSEWHEEL";
					break;
				}
				case (uint)(Messages.WM_POWERBROADCAST):
				{
					txt = "WM_POWERBROADCAST";
					break;
				}
				case (uint)(Messages.WM_COMMAND):
				{
					txt = "WM_COMMAND";
					break;
				}
				case (uint)(Messages.WM_SYSCOMMAND):
				{
					txt = "WM_SYSCOMMAND";
					break;
				}
				case (uint)(Messages.WM_DEVICECHANGE):
				{
					txt = "WM_DEVICECHANGE";
					break;
				}
			}
			// Only the listed messages get a name appended; all others are logged by number alone.
			if (txt != "")
			{
				tekst = tekst + "/" + txt;
			}
			
			nazwaOkna = new StringBuilder(128);
			Windows.GetWindowText(Msg.hwnd, nazwaOkna, nazwaOkna.Capacity);
			// For the memo itself the window text is the growing log, so it is replaced by a fixed
			// marker to keep each line short.
			if (Msg.hwnd == Memo1.Handle)
			{
				nazwaOkna.Remove(0, nazwaOkna.Length);
				nazwaOkna.Append("-----");
			}
			
			nazwaKlasy = new StringBuilder(128);
			Windows.GetClassName(Msg.hwnd, nazwaKlasy, nazwaKlasy.Capacity);
			// Line layout: window text/class/handle, then the low word of lParam, the high word
			// and wParam.
			tekst = tekst + "   " + nazwaOkna + "/" + nazwaKlasy + "/" + SysUtils.IntToStr(Msg.hwnd) + ", " + SysUtils.IntToStr((ushort)Msg.lParam) + ", " + SysUtils.IntToStr(Windows.HiWord((uint)Msg.lParam)) + ", " + SysUtils.IntToStr(Msg.wParam);
			Pisz(tekst);
		}
		
		/// <summary>
		/// Runs during Application.CreateForm, before Main can call PodepnijOkno. It hides the
		/// cursor, writes the start-up report and applies the saved font and colours.
		/// </summary>
		public void FormCreate(object Sender)
		{
			polozenieMyszy = Controls.Mouse.CursorPos;
			int i;
			
			Windows.ShowCursor(false);
			
			Pisz("");
			
			// The bound is inclusive, so parameter 0 is listed too; with one argument, two lines
			// are written.
			for (i = 0; i <= Borland.Delphi.Units.System.ParamCount(); i ++ )
			{
				Pisz("Parameter " + SysUtils.IntToStr(i) + ": " + Borland.Delphi.Units.System.ParamStr(i));
			}
			
			TFont czcionka = new TFont();
			TColor kolorTla = default;
			
			// Uses the same reader as the settings form, filling ignorujRuchMyszki directly.
			Unit2.Units.Unit2.CzytajZRejestru(ref kolorTla, ref czcionka, ref ignorujRuchMyszki);
			Memo1.Font.Assign(czcionka);
			Memo1.Color = kolorTla;
			
			Pisz("");
			
			Pisz("Font: " + Memo1.Font.Name + ", " + SysUtils.IntToStr(Memo1.Font.Size));
			Pisz("Colors/RGB: " + SysUtils.IntToHex((int)Memo1.Font.Color, 6) + ", " + SysUtils.IntToHex((int)Memo1.Color, 6));
			
			// Hides the application window with ShowWindow command 0, then calls SetWindowPos on
			// this form with zero position and size and fixed flag values.
			Windows.ShowWindow(Forms.Application.Handle, 0);
			Windows.SetWindowPos(this.Handle, uint.MaxValue, 0, 0, 0, 0, 3u);
			
			Pisz("");
			
			StringBuilder nazwa = new StringBuilder(128);
			uint rozmiarNazwy = (uint)nazwa.Capacity;
			Windows.GetUserName(nazwa, ref rozmiarNazwy);
			Pisz("User name: " + nazwa.ToString());
			
			// Each call gets a size equal to the buffer capacity again, because GetUserName and
			// GetComputerName take the size by reference and may change it.
			rozmiarNazwy = (uint)nazwa.Capacity;
			Windows.GetComputerName(nazwa, ref rozmiarNazwy);
			Pisz("Computer name: " + nazwa.ToString());
			
			rozmiarNazwy = (uint)nazwa.Capacity;
			Windows.GetWindowsDirectory(nazwa, rozmiarNazwy);
			Pisz("Windows directory: " + nazwa.ToString());
			
			rozmiarNazwy = (uint)nazwa.Capacity;
			Windows.GetSystemDirectory(nazwa, rozmiarNazwy);
			Pisz("System directory: " + nazwa.ToString());
			
			_OSVERSIONINFO wersja = new _OSVERSIONINFO();
			// GetVersionEx requires the structure's size field to be filled in before the call.
			wersja.dwOSVersionInfoSize = (uint)Marshal.SizeOf(wersja);
			Windows.GetVersionEx(ref wersja);
			Pisz("Windows version: " + SysUtils.IntToStr(wersja.dwMajorVersion) + "." + SysUtils.IntToStr(wersja.dwMinorVersion) + "." + SysUtils.IntToStr(wersja.dwBuildNumber) + ", " + wersja.szCSDVersion);
			
			Pisz("Processor: " + SysUtils.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"));
			
			Pisz("");
		}
		
		internal void Pisz(string tekst)
		{
			Memo1.Lines.Add(tekst);
		}
		
		/// <summary>
		/// Makes the form a child of the preview window whose handle Main parsed. It copies that
		/// window's style values with extra bits added, reparents the form and sizes it to the
		/// window's outer rectangle. ShowCursor(true) balances the hide done in FormCreate.
		/// </summary>
		public void PodepnijOkno([HWND] uint oknoPodgladu)
		{
			Windows.ShowCursor(true);
			// A one-point font keeps the log tiny inside the small preview area.
			Memo1.Font.Size = 1;
			Windows.SetWindowLong(Forms.Application.Handle, -20, 0x00000088);
			Windows.SetWindowLong(this.Handle, -16, Windows.GetWindowLong(oknoPodgladu, -16) | 0x08000000 | 0x40000000);
			Windows.SetWindowLong(this.Handle, -20, Windows.GetWindowLong(oknoPodgladu, -20));
			Windows.SetParent(this.Handle, oknoPodgladu);
			TRect r;
			// Width and height come from screen coordinates; for a rectangle of (10,20)-(162,132),
			// the form becomes 152 by 112.
			Windows.GetWindowRect(oknoPodgladu, out r);
			this.Width = r.Right - r.Left;
			this.Height = r.Bottom - r.Top;
		}
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>
	/// P/Invoke declarations for the Win32 calls used by the forms, with window handles passed as
	/// uint and marked with the HWND attribute.
	/// </summary>
	internal sealed class Windows
	{
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern bool GetUserName(StringBuilder lpBuffer, ref uint nSize);
		
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern bool GetComputerName(StringBuilder lpBuffer, ref uint nSize);
		
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern uint GetSystemDirectory(StringBuilder lpBuffer, uint uSize);
		
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern bool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation);
		
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);
		
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int GetClassName([HWND] uint hWnd, StringBuilder lpClassName, int nMaxCount);
		
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int GetWindowLong([HWND] uint hWnd, int nIndex);
		
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern bool GetWindowRect([HWND] uint hWnd, out TRect lpRect);
		
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int GetWindowText([HWND] uint hWnd, StringBuilder lpString, int nMaxCount);
		
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return : HWND]
		internal static extern uint SetParent([HWND] uint hWndChild, [HWND] uint hWndNewParent);
		
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SetWindowLong([HWND] uint hWnd, int nIndex, int dwNewLong);
		
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern bool SetWindowPos([HWND] uint hWnd, [HWND] uint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
		
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int ShowCursor(bool bShow);
		
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern bool ShowWindow([HWND] uint hWnd, int nCmdShow);
		
		/// <summary>
		/// Upper 16 bits of a 32-bit value; 0x00C80064 gives 0x00C8, which is 200.
		/// </summary>
		internal static ushort HiWord(uint l) 
		{
			return (ushort)(l >> 16);
		}
	}
}

namespace Unit2.Units
{
	using Borland.Vcl.Units;
	using Unit1.Units;
	using WM_ScreenSaver_NET.Units;
	
	
	/// <summary>
	/// Holds the settings form instance and the registry load and save routines shared by both
	/// forms.
	/// </summary>
	public sealed class Unit2
	{
		public static TForm2 Form2;
		
		/// <summary>
		/// Writes font name, size and colour, four style flags as separate booleans, the background
		/// as an integer and the mouse flag.
		/// </summary>
		public static void ZapiszDoRejestru(TColor kolorTla, TFont czcionka, bool ignorujRuchMyszki)
		{
			TRegistry Registry = new TRegistry();
			Registry.Access = 0x00020006u;
			Registry.RootKey = 0x80000001u;
			// OpenKey is called with true so a missing key is created. If opening fails, a message
			// is shown and nothing is written.
			if (Registry.OpenKey("\\SOFTWARE\\PELTEFEN\\WM_ScreenSaver", true))
			{
				Registry.WriteString("Font.Name", czcionka.Name);
				Registry.WriteInteger("Font.Size", czcionka.Size);
				Registry.WriteInteger("Font.Color", (int)czcionka.Color);
				Registry.WriteBool("Font.Bold", (czcionka.Style & Borland.Vcl.TFontStyles.fsBold) != 0);
				Registry.WriteBool("Font.Italic", (czcionka.Style & Borland.Vcl.TFontStyles.fsItalic) != 0);
				Registry.WriteBool("Font.Underline", (czcionka.Style & Borland.Vcl.TFontStyles.fsUnderline) != 0);
				Registry.WriteBool("Font.StrikeOut", (czcionka.Style & Borland.Vcl.TFontStyles.fsStrikeOut) != 0);
				Registry.WriteInteger("Background", (int)kolorTla);
				Registry.WriteBool("IgnoreMouseMovement", ignorujRuchMyszki);
				Registry.CloseKey();
			}
			else
			{
				Dialogs.ShowMessage("Klucz \"\\SOFTWARE\\PELTEFEN\\WM_ScreenSaver\" nie może być otwarty.");
			}
			// Free runs on both paths, so the registry object is released even when the key could
			// not be opened.
			Registry.Free();
		}
		
		/// <summary>
		/// Fills the caller's font object and the two ref values, either from the registry or from
		/// built-in defaults.
		/// </summary>
		public static void CzytajZRejestru(ref TColor kolorTla, ref TFont czcionka, ref bool ignorujRuchMyszki)
		{
			TRegistry Registry = new TRegistry();
			Registry.Access = 0x00020019u;
			Registry.RootKey = 0x80000001u;
			if (Registry.OpenKey("\\SOFTWARE\\PELTEFEN\\WM_ScreenSaver", false))
			{
				czcionka.Name = Registry.ReadString("Font.Name");
				czcionka.Size = Registry.ReadInteger("Font.Size");
				czcionka.Color = (TColor)Registry.ReadInteger("Font.Color");
				// Starts from the font's current style and sets or clears only the four stored
				// flags, so any other style bits stay as they were.
				TFontStyles fontStyle = czcionka.Style;
				if (Registry.ReadBool("Font.Bold"))
				{
					fontStyle |= Borland.Vcl.TFontStyles.fsBold;
				}
				else
				{
					fontStyle &= ~Borland.Vcl.TFontStyles.fsBold;
				}
				
				if (Registry.ReadBool("Font.Italic"))
				{
					fontStyle |= Borland.Vcl.TFontStyles.fsItalic;
				}
				else
				{
					fontStyle &= ~Borland.Vcl.TFontStyles.fsItalic;
				}
				
				if (Registry.ReadBool("Font.Underline"))
				{
					fontStyle |= Borland.Vcl.TFontStyles.fsUnderline;
				}
				else
				{
					fontStyle &= ~Borland.Vcl.TFontStyles.fsUnderline;
				}
				
				if (Registry.ReadBool("Font.StrikeOut"))
				{
					fontStyle |= Borland.Vcl.TFontStyles.fsStrikeOut;
				}
				else
				{
					fontStyle &= ~Borland.Vcl.TFontStyles.fsStrikeOut;
				}
				czcionka.Style = fontStyle;
				kolorTla = (TColor)Registry.ReadInteger("Background");
				ignorujRuchMyszki = Registry.ReadBool("IgnoreMouseMovement");
				Registry.CloseKey();
			}
			else
			{
				// Used when the key cannot be opened, for example before any settings have been
				// saved: Courier New at size 10, gray text on black, and mouse movement closes the
				// saver.
				czcionka.Name = "Courier New";
				czcionka.Size = 10;
				czcionka.Color = TColor.clGray;
				kolorTla = TColor.clBlack;
				ignorujRuchMyszki = false;
			}
			Registry.Free();
		}
	}
}

namespace Unit1.Units
{
	using Borland.Vcl.Units;
	using Unit2.Units;
	using WM_ScreenSaver_NET.Units;
	
	
	public sealed class Unit1
	{
		public static TForm1 Form1;
	}
}

namespace WM_ScreenSaver_NET.Units
{
	using static Borland.Delphi.Units.System;
	using static Borland.Vcl.Units.SysUtils;
	using static Borland.Vcl.Units.Forms;
	using static Borland.Vcl.Units.Dialogs;
	using static Borland.Vcl.Units.Windows;
	using static Unit1.Units.Unit1;
	using static Unit2.Units.Unit2;
	using System;
	using System.ComponentModel;
	using System.Text;
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using Unit1;
	using Unit2;
	
	
	/// <summary>
	/// Program entry that picks a mode from the command line.
	/// </summary>
	public sealed class WM_ScreenSaver_NET
	{
		/// <summary>
		/// First two characters of the first argument, lowercased; empty when there are no
		/// arguments.
		/// </summary>
		public static string ParamStr1 = "";
		
		[STAThread]
		public static void Main()
		{
			Application.Initialize();
			
			Application.Title = "WM_ScreenSaver .NET";
			
			if (ParamCount() > 0)
			{
				// Only two characters are compared, so "/S" becomes "/s" and "/c:1234" becomes
				// "/c".
				ParamStr1 = SysUtils.LowerCase(Copy(ParamStr(1), 1, 2));
			}
			
			// With no arguments ParamStr1 stays empty, so the ParamCount test is what opens the
			// settings form. The later checks cannot match after Run returns, because ParamStr1 is
			// unchanged.
			if (ParamStr1 == "/c" || ParamCount() == 0)
			{
				object form2 = Unit2.Units.Unit2.Form2;
				Application.CreateForm(TForm2.MetaClass.Instance, ref form2);
				Unit2.Units.Unit2.Form2 = form2 as TForm2;
				
				Application.Run();
			}
			
			if (ParamStr1 == "/p")
			{
				object form1 = Unit1.Units.Unit1.Form1;
				Application.CreateForm(TForm1.MetaClass.Instance, ref form1);
				Unit1.Units.Unit1.Form1 = form1 as TForm1;
				
				// StrToIntDef gives 0 when the second argument is missing or not a number, and
				// that 0 is passed on as the parent handle.
				Unit1.Units.Unit1.Form1.PodepnijOkno((uint)StrToIntDef(ParamStr(2), 0));
				
				Application.Run();
			}

			// Only shows a notice; no form is created and Run is not called.
			if (ParamStr1 == "/a")
			{
				Application.MessageBox("Changing of the screen saver password is not supported", Application.Title, 48);
			}
			
			// Full-screen mode has no handle argument, so the form keeps the top-level setup from
			// its FormCreate.
			if (ParamStr1 == "/s")
			{
				object form1 = Unit1.Units.Unit1.Form1;
				Application.CreateForm(TForm1.MetaClass.Instance, ref form1);
				Unit1.Units.Unit1.Form1 = form1 as TForm1;
				
				Application.Run();
			}
		}
	}
}
