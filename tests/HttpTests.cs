extern alias Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using TForm1 = Http::Unit1.TForm1;

public class HttpTests
{
	/// <summary>The form as the program creates it (its start-up check answered), then Edit1 set to Url.</summary>
	static TForm1 Form(string Url)
	{
		TForm1 form = null;
		Ui.Messages(() => form = new TForm1(null));
		form.Edit1.Text = Url;
		return form;
	}

	/// <summary>A folder served by Debian's python3 http.server, holding the given files.</summary>
	static LoopbackServer Serve(string dir, params (string name, byte[] body)[] files)
	{
		Directory.CreateDirectory(dir);
		foreach (var file in files) File.WriteAllBytes(Path.Combine(dir, file.name), file.body);
		return new LoopbackServer("-m http.server --bind 127.0.0.1 {0}", dir);
	}

	[Fact]
	public void FormCreateReportsNewerVersionUnlessBodyIsOne()
	{
		string dir = Path.Combine(Path.GetTempPath(), "http" + Path.GetRandomFileName());
		using (var server = Serve(dir, ("wersja.txt", new byte[] { (byte)'1' }), ("nowa.txt", new byte[] { (byte)'2', (byte)'\n' })))
		using (TForm1 form = Form("http://localhost:" + server.Port + "/wersja.txt"))
		{
			Assert.Empty(Ui.Messages(() => form.FormCreate(null)));
			form.Edit1.Text = "http://localhost:" + server.Port + "/nowa.txt";
			Assert.Equal(new[] { "Istnieje nowsza wersja programu o numerze: 2\n" }, Ui.Messages(() => form.FormCreate(null)));
		}
		Directory.Delete(dir, true);
	}

	[Fact]
	public void FormCreateShowsErrorOfDeadAddress()
	{
		string url = "http://localhost:" + Net.FreePort() + "/wersja.txt";
		using (TForm1 form = Form(url))
		{
			string expected = Assert.Throws<WebException>(() => WebRequest.Create(url).GetResponse()).Message;
			Assert.Equal(new[] { expected }, Ui.Messages(() => form.FormCreate(null)));
		}
	}

	[Fact]
	public void Button1ClickSavesBodyWithBarAtMaximumAndButtonEnabled()
	{
		string dir = Path.Combine(Path.GetTempPath(), "http" + Path.GetRandomFileName());
		var body = new byte[300000];
		new Random(6).NextBytes(body);
		using (var server = Serve(dir, ("program.zip", body)))
		using (TForm1 form = Form("http://localhost:" + server.Port + "/program.zip"))
		{
			form.Edit2.Text = Path.Combine(dir, "pobrany.zip");
			form.Button1Click(null);
			Assert.Equal(body, File.ReadAllBytes(form.Edit2.Text));
			Assert.Equal(body.Length, form.ProgressBar1.Max);
			Assert.Equal(body.Length, form.ProgressBar1.Position);
			Assert.True(form.Button1.Enabled);
		}
		Directory.Delete(dir, true);
	}

	[Fact]
	public void Button1ClickOfDeadAddressRaisesSavesNothingAndEnablesButton()
	{
		string dir = Path.Combine(Path.GetTempPath(), "http" + Path.GetRandomFileName());
		using (TForm1 form = Form("http://localhost:" + Net.FreePort() + "/program.zip"))
		{
			form.Edit2.Text = Path.Combine(dir, "pobrany.zip");
			Assert.Throws<WebException>(() => form.Button1Click(null));
			Assert.False(File.Exists(form.Edit2.Text));
			Assert.True(form.Button1.Enabled);
		}
	}
}
