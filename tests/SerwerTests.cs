extern alias Serwer;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using SerwerForm = Serwer::Unit1.TForm1;

public class SerwerTests
{
	/// <summary>Starts the form's server on a free loopback port.</summary>
	static void Start(SerwerForm form)
	{
		form.Edit1.Text = Net.Loopback;
		form.Edit2.Text = Net.FreePort().ToString();
		form.Button1Click(form.Button1);
	}

	[Fact]
	public void ListsEachPeerAndDropsItsAddressWhenItDisconnects()
	{
		using (var form = new SerwerForm(null))
		{
			Start(form);
			Assert.False(form.Button1.Enabled);
			int port = int.Parse(form.Edit2.Text);
			using (var first = new TcpClient(Net.Loopback, port))
			using (var second = new TcpClient(Net.Loopback, port))
			{
				Net.Until(() => form.ListBox1.Count == 2);
				Assert.Equal(new[] { Net.Loopback, Net.Loopback }, Net.Lines(form.ListBox1.Items));
				// Both entries hold the one address; one peer leaving drops one of them.
				first.Close();
				Net.Until(() => form.ListBox1.Count == 1);
				second.Close();
				Net.Until(() => form.ListBox1.Count == 0);
			}
		}
	}

	[Fact]
	public void ManyPeersLeavingAtOnceLeaveNoEntry()
	{
		using (var form = new SerwerForm(null))
		{
			Start(form);
			var peers = Enumerable.Range(0, 20).Select(n => new TcpClient(Net.Loopback, int.Parse(form.Edit2.Text))).ToList();
			Net.Until(() => form.ListBox1.Count == 20);
			peers.ForEach(peer => peer.Close());
			Net.Until(() => form.ListBox1.Count == 0);
		}
	}

	[Fact]
	public void PortThatIsNoNumberRaisesAndLeavesServerReadyToStart()
	{
		using (var form = new SerwerForm(null))
		{
			form.Edit2.Text = "abc";
			Assert.Throws<Borland.Delphi.EConvertError>(() => form.Button1Click(form.Button1));
			Assert.False(form.IdTCPServer1.Active);
			// Nothing was changed, so a corrected port starts the server on one binding.
			Assert.True(form.Button1.Enabled);
			Start(form);
			Assert.True(form.IdTCPServer1.Active);
			Assert.Single(form.IdTCPServer1.Bindings);
		}
	}
}

/// <summary>Loopback sockets for the TCP programs' tests, and waiting while the form's thread handles messages.</summary>
static class Net
{
	public static readonly string Loopback = IPAddress.Loopback.ToString();

	public static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>Handles this thread's messages (a connection thread's handler waits for them) until condition holds, at most 5 s.</summary>
	public static void Until(Func<bool> condition)
	{
		DateTime end = DateTime.Now.AddSeconds(5);
		while (!condition())
		{
			Assert.True(DateTime.Now < end, "timed out");
			System.Windows.Forms.Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	public static string[] Lines(Borland.Vcl.TStrings strings) => Enumerable.Range(0, strings.Count).Select(strings.get_Strings).ToArray();
}
