// Stand-in for TColorBox of the VCL's ExtCtrls unit (Borland.Vcl.ExtCtrls), which WM_ScreenSaver_NET's
// settings view (026) chooses colours with: a drop-down list of the standard colours, each drawn with
// its swatch. Called members only.
namespace Borland.Vcl
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>A list of colours; Selected is the chosen one; OnChange runs when the user chooses.</summary>
	public partial class TColorBox : TWinControl
	{
		public TNotifyEvent OnChange;
		bool FSetting;

		public TColorBox(System.ComponentModel.Component AOwner)
			: base(AOwner, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed })
		{
			ComboBox box = (ComboBox)Native;
			// The standard colours in the order they are declared.
			foreach (FieldInfo color in typeof(TColor).GetFields(BindingFlags.Public | BindingFlags.Static)) box.Items.Add(color.GetValue(null));
			box.DrawItem += DrawItem;
			box.SelectedIndexChanged += (s, e) =>
			{
				if (!FSetting) OnChange?.Invoke(this);
			};
		}

		/// <summary>A colour that is not in the list is added to it. Setting it runs no OnChange.</summary>
		public TColor Selected
		{
			get { return Sync(() => (TColor)(((ComboBox)Native).SelectedItem ?? TColor.clBlack)); }
			set
			{
				Sync(() =>
				{
					ComboBox box = (ComboBox)Native;
					if (!box.Items.Contains(value)) box.Items.Add(value);
					FSetting = true;
					box.SelectedItem = value;
					FSetting = false;
				});
			}
		}

		void DrawItem(object Sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0) return;
			TColor color = (TColor)((ComboBox)Native).Items[e.Index];
			Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4);
			using (var brush = new SolidBrush(TFont.ColorOf(color))) e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(Pens.Black, swatch);
			string name = Enum.IsDefined(typeof(TColor), color) ? color.ToString().Substring(2) : "$" + ((int)color).ToString("X6");
			TextRenderer.DrawText(e.Graphics, name, e.Font, new Point(swatch.Right + 4, e.Bounds.Top + 1), e.ForeColor);
		}
	}
}
