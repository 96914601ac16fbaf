// Start of the Rejestr program: the first commit holds no entry for TWinForm, so this runs it.
namespace WinForm
{
	static class Start
	{
		[System.STAThread]
		static void Main() { System.Windows.Forms.Application.Run(new TWinForm()); }
	}
}
