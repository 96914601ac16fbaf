// Stand-in for the VCL's Dialogs unit (Borland.Vcl.Dialogs): ShowMessage and TOpenDialog, shown by
// System.Windows.Forms' message box and open-file dialog. Called members only.
namespace Borland.Vcl
{
	using System.Windows.Forms;

	/// <summary>The open-file dialog: Execute shows it, FileName is the chosen file.</summary>
	public partial class TOpenDialog : TComponent
	{
		public string FileName = "";

		public TOpenDialog(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>True when a file was chosen.</summary>
		public bool Execute()
		{
			using (var dialog = new OpenFileDialog { FileName = FileName })
			{
				if (dialog.ShowDialog() != DialogResult.OK) return false;
				FileName = dialog.FileName;
				return true;
			}
		}
	}
}

namespace Borland.Vcl.Units
{
	using System.Windows.Forms;

	/// <summary>The Dialogs unit class: its routines.</summary>
	public sealed partial class Dialogs
	{
		/// <summary>Shows the text with an OK button, on the main form's thread, titled with the application's title.</summary>
		public static void ShowMessage(string Msg)
		{
			Borland.Vcl.TForm main = Forms.Application.MainForm;
			if (main != null && !main.Native.IsDisposed)
				Borland.Vcl.TControl.Sync(main.Native, () => MessageBox.Show(Msg, Forms.Application.Title));
			else
				MessageBox.Show(Msg, Forms.Application.Title);
		}
	}
}
