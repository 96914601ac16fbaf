extern alias Email;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using TForm1 = Email::Unit1.TForm1;

public class EmailTests
{
	/// <summary>Fills the form's message to the given recipients with the given files listed.</summary>
	static TForm1 Form(string second, params string[] files)
	{
		var form = new TForm1(null);
		form.Edit1.Text = "nadawca@example.org";
		form.Edit2.Text = "jeden@example.org";
		form.Edit3.Text = second;
		form.Edit4.Text = "Zaproszenie";
		form.Memo1.Text = "Dzień dobry,\r\nzapraszam.";
		foreach (string file in files) form.ListBox1.Items.Add(file);
		form.Edit5.Text = "localhost";
		return form;
	}

	/// <summary>Sends through Button1Click to an aiosmtpd that writes down what it receives; returns that.</summary>
	static string SendToServer(TForm1 form)
	{
		string received = Path.GetTempFileName();
		using (var server = new LoopbackServer("-m aiosmtpd -n -l 127.0.0.1:{0} -c smtp_capture.Capture " + received, LoopbackServer.Data))
		{
			form.IdSMTP1.Port = server.Port;
			form.Button1Click(null);
		}
		string text = File.ReadAllText(received);
		File.Delete(received);
		return text;
	}

	[Fact]
	public void Button1ClickSendsMessageWithAttachmentsToBothRecipients()
	{
		string dir = Path.Combine(Path.GetTempPath(), "email" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "plan.txt"), "punkt 1\npunkt 2\n");
		File.WriteAllText(Path.Combine(dir, "adres.txt"), "ul. Długa 5\n");
		using (TForm1 form = Form("dwa@example.org", Path.Combine(dir, "plan.txt"), Path.Combine(dir, "adres.txt")))
		{
			string expected = "from: nadawca@example.org\nto: jeden@example.org dwa@example.org\nsubject: Zaproszenie\n" +
				"body: Dzień dobry,\nzapraszam.\n\nattachment plan.txt: punkt 1\npunkt 2\n\nattachment adres.txt: ul. Długa 5\n\n";
			Assert.Equal(expected, SendToServer(form));
			Assert.Equal("Wiadomość wysłano", form.Memo2.Lines[0]);
			// A second send carries the same two files, not those of the first send as well.
			Assert.Equal(expected, SendToServer(form));
		}
		Directory.Delete(dir, true);
	}

	[Fact]
	public void EmptySecondRecipientSendsToFirstOnly()
	{
		using (TForm1 form = Form(""))
		{
			Assert.Equal("from: nadawca@example.org\nto: jeden@example.org\nsubject: Zaproszenie\nbody: Dzień dobry,\nzapraszam.\n\n",
				SendToServer(form));
			Assert.Equal("Wiadomość wysłano", form.Memo2.Lines[0]);
		}
	}

	[Fact]
	public void NoServerInsertsErrorAboveEarlierLines()
	{
		using (TForm1 form = Form("dwa@example.org"))
		{
			form.IdSMTP1.Port = Net.FreePort();
			form.Memo2.Lines.Add("Wiadomość wysłano");
			form.Button1Click(null);
			Assert.StartsWith("Błąd: ", form.Memo2.Lines[0]);
			Assert.Equal("Wiadomość wysłano", form.Memo2.Lines[1]);
		}
	}
}

/// <summary>A server program (Debian's python3) started on a free loopback port, stopped by Dispose.</summary>
sealed class LoopbackServer : IDisposable
{
	/// <summary>The tests' data folder (tests/data beside out/).</summary>
	public static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "tests", "data");

	public readonly int Port = Net.FreePort();
	readonly Process FProcess;

	/// <summary>Starts /usr/bin/python3 with Arguments ({0} is the port) in Folder; waits until the port accepts.</summary>
	public LoopbackServer(string Arguments, string Folder)
	{
		FProcess = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format(Arguments, Port))
			{ UseShellExecute = false, WorkingDirectory = Folder, RedirectStandardError = true, RedirectStandardOutput = true });
		FProcess.OutputDataReceived += (s, e) => { };
		FProcess.ErrorDataReceived += (s, e) => { };
		FProcess.BeginOutputReadLine();
		FProcess.BeginErrorReadLine();
		for (var watch = Stopwatch.StartNew(); ; System.Threading.Thread.Sleep(100))
			try { using (new TcpClient("localhost", Port)) return; }
			catch (SocketException) { if (watch.ElapsedMilliseconds > 10000 || FProcess.HasExited) { Dispose(); throw; } }
	}

	public void Dispose()
	{
		if (!FProcess.HasExited) FProcess.Kill();
		FProcess.WaitForExit();
	}
}
