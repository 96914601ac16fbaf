// Start of the FTP client: the first commit holds no entry for TForm1, so this creates it through
// its class reference and runs the application.
static class Start
{
	[System.STAThread]
	static void Main()
	{
		object form = null;
		Borland.Vcl.Units.Forms.Application.CreateForm(Unit1.TForm1.a.i, ref form);
		Borland.Vcl.Units.Forms.Application.Run();
	}
}
