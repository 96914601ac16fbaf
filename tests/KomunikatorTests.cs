extern alias Komunikator;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using KomunikatorForm = Komunikator::Unit1.TForm1;

public class KomunikatorTests
{
	[Fact]
	public void LoadsContactsAtStartAndSavesThemOnClose()
	{
		string dir = Path.Combine(Path.GetTempPath(), "kom" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		File.WriteAllLines(Path.Combine(dir, "kontakty.txt"), new[] { "alfa" });
		string old = Environment.CurrentDirectory;
		Environment.CurrentDirectory = dir;
		try
		{
			using (var form = new KomunikatorForm(null))
			{
				Assert.Equal(new[] { "alfa" }, Net.Lines(form.ListBox1.Items));
				form.Edit2.Text = "beta";
				form.Button4Click(form.Button4);
				var action = Borland.Vcl.TCloseAction.caHide;
				form.FormClose(form, ref action);
			}
			Assert.Equal(new[] { "alfa", "beta" }, File.ReadAllLines(Path.Combine(dir, "kontakty.txt")));
		}
		finally
		{
			Environment.CurrentDirectory = old;
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void ChatsWithAPeerThatConnectsIn()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		using (var form = new KomunikatorForm(null))
		{
			form.IdTCPServer1.Active = false;
			form.IdTCPServer1.DefaultPort = Net.FreePort();
			form.IdTCPServer1.Active = true;
			form.IdTCPClient1.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			using (var inbound = new TcpClient(Net.Loopback, form.IdTCPServer1.DefaultPort))
			{
				// The form dials back the address that connected in, on its client's port.
				using (TcpClient back = listener.AcceptTcpClient())
				{
					Net.Until(() => Net.Lines(form.ListBox2.Items).Contains("[Połączenie od " + Net.Loopback + "]"));
					var toForm = new StreamWriter(inbound.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
					toForm.WriteLine("hej");
					Net.Until(() => Net.Lines(form.ListBox2.Items).Contains("(" + Net.Loopback + ") hej"));

					form.Edit3.Text = "Ala";
					form.Edit1.Text = "cześć";
					ushort key = 13;
					form.Edit1KeyDown(form.Edit1, ref key, 0);
					Assert.Equal("Ala: cześć", Net.Lines(form.ListBox2.Items).Last());
					Assert.Equal("", form.Edit1.Text);
					back.ReceiveTimeout = 5000;
					var fromForm = new StreamReader(back.GetStream());
					Assert.Equal("cześć", fromForm.ReadLine());

					// The close notice drops the link back to the peer.
					toForm.WriteLine("!!!close");
					Assert.Null(fromForm.ReadLine());
					Assert.False(form.IdTCPClient1.Connected());
				}
			}
			Net.Until(() => Net.Lines(form.ListBox2.Items).Last() == "[Połączenie przerwane]");
		}
		listener.Stop();
	}

	[Fact]
	public void ConnectWithNoContactSelectedOnlyComplains()
	{
		using (var form = new KomunikatorForm(null))
		{
			Assert.Equal(new[] { "Nie zaznaczona żadnego adresu!" }, Ui.Messages(() => form.Button1Click(form.Button1)));
			Assert.False(form.IdTCPClient1.Connected());
			Assert.Equal(0, form.ListBox2.Count);
		}
	}
}
