// Example program of the TFileListBox and logFile libraries: a TFileListBox fills the form, and
// each file double-clicked in it is appended to the log file FileListBox.log through
// logFile.PlikRejestrowania.
namespace Przyklad
{
	using System;
	using System.Windows.Forms;

	public class TPrzyklad : Form
	{
		public FileListBox.TFileListBox FileListBox1;
		public logFile.PlikRejestrowania Log;

		public TPrzyklad()
		{
			FileListBox1 = new FileListBox.TFileListBox();
			FileListBox1.Dock = DockStyle.Fill;
			FileListBox1.FileDoubleClicked += new FileListBox.FileDoubleClickedEventHandler(FileListBox1_FileDoubleClicked);
			Controls.Add(FileListBox1);
			Text = "TFileListBox i logFile";
			Log = new logFile.PlikRejestrowania("FileListBox.log");
		}

		private void FileListBox1_FileDoubleClicked(object sender, EventArgs e, string filename)
		{
			Log.Dopisz(filename);
		}

		[STAThread]
		static void Main() { Application.Run(new TPrzyklad()); }
	}
}
