extern alias Klient;
using System.Net;
using System.Net.Sockets;
using Xunit;
using KlientForm = Klient::Unit1.TForm1;

public class KlientTests
{
	[Fact]
	public void LogsConnectAndDisconnectWithTheHost()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		using (var form = new KlientForm(null))
		{
			form.Edit1.Text = Net.Loopback;
			form.Edit2.Text = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
			form.Button1Click(form.Button1);
			using (TcpClient peer = listener.AcceptTcpClient())
			{
				form.Button2Click(form.Button2);
				peer.ReceiveTimeout = 5000;
				Assert.Equal(0, peer.GetStream().Read(new byte[1], 0, 1));
			}
			Assert.Equal(new[] { "- Ustanowiono połączenie z " + Net.Loopback, "- Rozlaczono z " + Net.Loopback }, Net.Lines(form.Memo1.Lines));
		}
		listener.Stop();
	}

	[Fact]
	public void PortThatIsNoNumberIsLoggedAndDisconnectThenLogsNothing()
	{
		using (var form = new KlientForm(null))
		{
			form.Edit2.Text = "abc";
			form.Button1Click(form.Button1);
			form.Button2Click(form.Button2);
			Assert.Equal(new[] { "!!! 'abc' is not a valid integer value" }, Net.Lines(form.Memo1.Lines));
		}
	}
}
