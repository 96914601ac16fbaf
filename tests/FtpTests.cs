extern alias Ftp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using TForm1 = Ftp::Unit1.TForm1;

/// <summary>The FTP client's handlers against pyftpdlib serving a folder with docs/inner.txt and data.bin.</summary>
public class FtpTests : IDisposable
{
	static readonly byte[] Bytes = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
	readonly string FRoot = Path.Combine(Path.GetTempPath(), "ftp" + Path.GetRandomFileName());
	readonly string FLocal = Path.Combine(Path.GetTempPath(), "ftplocal" + Path.GetRandomFileName());
	readonly LoopbackServer FServer;
	readonly TForm1 FForm = new TForm1(null);

	public FtpTests()
	{
		Directory.CreateDirectory(Path.Combine(FRoot, "docs"));
		Directory.CreateDirectory(FLocal);
		File.WriteAllText(Path.Combine(FRoot, "docs", "inner.txt"), "inner");
		File.WriteAllBytes(Path.Combine(FRoot, "data.bin"), Bytes);
		FServer = new LoopbackServer("-m pyftpdlib -i localhost -p {0} -u user -P pass -d " + FRoot + " -w", FRoot);
		FForm.IdFTP1.Port = FServer.Port;
		FForm.Edit2.Text = "user";
		FForm.Edit3.Text = "pass";
	}

	public void Dispose()
	{
		FForm.Dispose();
		FServer.Dispose();
		Directory.Delete(FRoot, true);
		Directory.Delete(FLocal, true);
	}

	string[] Lines => Enumerable.Range(0, FForm.ListBox1.Items.Count).Select(i => FForm.ListBox1.Items[i]).ToArray();

	void Select(string name) => FForm.ListBox1.ItemIndex = Array.FindIndex(Lines, l => l.EndsWith(" " + name));

	/// <summary>Runs action while a timer answers each dialog it opens: a message box with answer (its
	/// text is returned), any other dialog with text typed into its box and its accept button (closed
	/// after 5 s if that does not end it).</summary>
	static List<string> Answering(DialogResult answer, string text, Action action)
	{
		var texts = new List<string>();
		int ticks = 0;
		using (var timer = new Timer { Interval = 50 })
		{
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
					if (form.GetType().Name.Contains("MessageBox")) { texts.Add(Ui.Field<string>(form, "msgbox_text")); form.DialogResult = answer; break; }
					else if (form.AcceptButton != null && form.Visible)
					{
						foreach (TextBox box in form.Controls.OfType<TextBox>()) box.Text = text;
						if (++ticks > 100) form.Close(); else form.AcceptButton.PerformClick();
						break;
					}
			};
			timer.Start();
			action();
		}
		return texts;
	}

	[Fact]
	public void Button1ConnectsLogsHostAndUserAndListsRoot()
	{
		FForm.Button1Click(null);
		Assert.Equal("Połączono się z localhost\r\nUżytkownik=user\r\n", FForm.Memo1.Lines.Text);
		Assert.Equal("/", FForm.Edit4.Text);
		Assert.Equal(2, Lines.Length);
		Assert.Contains(Lines, l => l.StartsWith("d") && l.EndsWith(" docs"));
		Assert.Contains(Lines, l => l.StartsWith("-") && l.EndsWith(" data.bin"));
	}

	[Fact]
	public void DoubleClickEntersFolderLinesOnlyAndButton4GoesUp()
	{
		FForm.Button1Click(null);
		Select("data.bin");
		FForm.ListBox1DblClick(null);
		Assert.Equal("/", FForm.Edit4.Text);
		Select("docs");
		FForm.ListBox1DblClick(null);
		Assert.Equal("/docs", FForm.Edit4.Text);
		Assert.EndsWith(" inner.txt", Assert.Single(Lines));
		FForm.Button4Click(null);
		Assert.Equal("/", FForm.Edit4.Text);
		Assert.Equal(2, Lines.Length);
	}

	[Fact]
	public void Button3UploadsChosenFileInPassiveMode()
	{
		FForm.CheckBox1.Checked = true;
		Assert.True(FForm.IdFTP1.Passive);
		FForm.Button1Click(null);
		FForm.OpenDialog1.FileName = Path.Combine(FLocal, "nowy.bin");
		File.WriteAllBytes(FForm.OpenDialog1.FileName, Bytes);
		Answering(DialogResult.OK, "", () => FForm.Button3Click(null));
		Assert.Equal(Bytes, File.ReadAllBytes(Path.Combine(FRoot, "nowy.bin")));
		Assert.Contains(Lines, l => l.EndsWith(" nowy.bin"));
		Assert.EndsWith("Wysyłanie zakńczone ...\r\n", FForm.Memo1.Lines.Text);
	}

	[Fact]
	public void Button2DownloadsSelectedFileIntoEdit5FolderByteForByte()
	{
		FForm.Button1Click(null);
		FForm.Edit5.Text = FLocal + "/";
		Select("data.bin");
		FForm.Button2Click(null);
		Assert.Equal(Bytes, File.ReadAllBytes(Path.Combine(FLocal, "data.bin")));
		Assert.EndsWith("Pobieranie zakńczone ...\r\n", FForm.Memo1.Lines.Text);
	}

	[Fact]
	public void Button5MakesFolderAndButton6RemovesFolderOnlyAfterOk()
	{
		FForm.Button1Click(null);
		Answering(DialogResult.OK, "nowy", () => FForm.Button5Click(null));
		Assert.True(Directory.Exists(Path.Combine(FRoot, "nowy")));
		Select("nowy");
		Assert.Equal(new[] { "Czy napewno chcesz skasować katalog: nowy" }, Answering(DialogResult.Cancel, "", () => FForm.Button6Click(null)));
		Assert.True(Directory.Exists(Path.Combine(FRoot, "nowy")));
		Answering(DialogResult.OK, "", () => FForm.Button6Click(null));
		Assert.False(Directory.Exists(Path.Combine(FRoot, "nowy")));
		Assert.DoesNotContain(Lines, l => l.EndsWith(" nowy"));
		Select("data.bin");
		Answering(DialogResult.OK, "", () => FForm.Button6Click(null));
		Assert.True(File.Exists(Path.Combine(FRoot, "data.bin")));
	}

	[Fact]
	public void WrongPasswordShowsServerMessageAndLeavesDisconnected()
	{
		FForm.Edit3.Text = "wrong";
		Exception listing = null;
		List<string> texts = Answering(DialogResult.OK, "", () => listing = Record.Exception(() => FForm.Button1Click(null)));
		Assert.Contains("Authentication failed.", Assert.Single(texts));
		Assert.Null(listing);
		Assert.False(FForm.IdFTP1.Connected());
		Assert.Equal("", FForm.Memo1.Lines.Text);
	}
}
