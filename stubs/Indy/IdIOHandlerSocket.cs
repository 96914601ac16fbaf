// Stand-in for Indy's IdIOHandlerSocket unit: the socket of a connection (a System.Net TcpClient),
// writing and reading lines (UTF-8, CR LF ended).
namespace IdIOHandlerSocket
{
	using System;
	using System.Collections.Generic;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;

	/// <summary>Raised by a read when the peer has closed the connection.</summary>
	public partial class EIdConnClosedGracefully : Exception
	{
		public EIdConnClosedGracefully() : base("Connection Closed Gracefully.") { }
	}

	public partial class TIdIOHandlerSocket
	{
		public TcpClient Client;
		public IdSocketHandle.TIdSocketHandle Binding = new IdSocketHandle.TIdSocketHandle();
		readonly List<byte> FBuffer = new List<byte>();

		/// <summary>Takes a connected TcpClient and fills in Binding from its two ends.</summary>
		public void Open(TcpClient AClient)
		{
			lock (FBuffer) FBuffer.Clear();
			Client = AClient;
			var local = (IPEndPoint)AClient.Client.LocalEndPoint;
			var peer = (IPEndPoint)AClient.Client.RemoteEndPoint;
			Binding.IP = local.Address.ToString();
			Binding.Port = local.Port;
			Binding.PeerIP = peer.Address.ToString();
			Binding.PeerPort = peer.Port;
		}

		/// <summary>True while the socket is open and the peer has not closed it (unread data counts as open).</summary>
		public bool Connected()
		{
			TcpClient client = Client;
			if (client == null) return false;
			lock (FBuffer)
			{
				if (FBuffer.Count > 0) return true;
				try
				{
					if (!client.Client.Poll(0, SelectMode.SelectRead)) return true;
					return Fill(client) > 0;
				}
				catch (Exception) { return false; }
			}
		}

		int Fill(TcpClient client)
		{
			var chunk = new byte[4096];
			int read = client.Client.Receive(chunk);
			for (int i = 0; i < read; i++) FBuffer.Add(chunk[i]);
			return read;
		}

		/// <summary>Drops what has come in and not been read.</summary>
		public void DiscardInput()
		{
			lock (FBuffer) FBuffer.Clear();
		}

		public void WriteLn(string AOut)
		{
			if (Client == null) throw new InvalidOperationException("Not Connected");
			Client.Client.Send(Encoding.UTF8.GetBytes(AOut + "\r\n"));
		}

		/// <summary>The next line without its line end; waits for it.</summary>
		public string ReadLn()
		{
			TcpClient client = Client ?? throw new InvalidOperationException("Not Connected");
			while (true)
			{
				lock (FBuffer)
				{
					int end = FBuffer.IndexOf((byte)'\n');
					if (end >= 0)
					{
						string line = Encoding.UTF8.GetString(FBuffer.GetRange(0, end).ToArray()).TrimEnd('\r');
						FBuffer.RemoveRange(0, end + 1);
						return line;
					}
				}
				client.Client.Poll(-1, SelectMode.SelectRead);
				lock (FBuffer)
					if (FBuffer.IndexOf((byte)'\n') < 0 && client.Client.Poll(0, SelectMode.SelectRead) && Fill(client) == 0)
						throw new EIdConnClosedGracefully();
			}
		}

		public void Close()
		{
			TcpClient client = Client;
			Client = null;
			if (client == null) return;
			// Shutting down first wakes a thread that waits for a line on this socket.
			try { client.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { }
			client.Close();
		}
	}
}

namespace IdIOHandlerSocket.Units
{
	/// <summary>The IdIOHandlerSocket unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdIOHandlerSocket { }
}
