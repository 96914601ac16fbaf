// Start of the Rejestr program: the first commit holds no entry for TWinForm, so this runs it.
// An exception that a handler lets through is shown in a message box and the program goes on,
// as Windows Forms does on .NET.
namespace WinForm
{
	static class Start
	{
		[System.STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.ThreadException += (sender, e) => System.Windows.Forms.MessageBox.Show(e.Exception.Message);
			System.Windows.Forms.Application.Run(new TWinForm());
		}
	}
}
