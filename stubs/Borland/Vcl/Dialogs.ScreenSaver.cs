// Stand-in for TFontDialog of the VCL's Dialogs unit (Borland.Vcl.Dialogs), shown by the framework's
// font dialog. Called members only (WM_ScreenSaver_NET, 026).
namespace Borland.Vcl
{
	using System.Windows.Forms;

	/// <summary>The font dialog: Execute shows it with Font, and on OK Font holds the chosen font.</summary>
	public partial class TFontDialog : TComponent
	{
		readonly TFont FFont = new TFont();

		public TFontDialog(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>Setting it copies the given font's attributes.</summary>
		public TFont Font
		{
			get { return FFont; }
			set { FFont.Assign(value); }
		}

		/// <summary>True when a font was chosen.</summary>
		public bool Execute()
		{
			using (var dialog = new FontDialog { ShowColor = true, Font = FFont.ToFont(), Color = TFont.ColorOf(FFont.Color) })
			{
				if (dialog.ShowDialog() != DialogResult.OK) return false;
				FFont.SetFrom(dialog.Font, dialog.Color);
				return true;
			}
		}
	}
}
