// Stand-in for Indy's IdTCPClient unit: a TCP client that connects to Host:Port with a System.Net
// TcpClient.
namespace IdTCPClient
{
	using System.Net.Sockets;

	public partial class TIdTCPClientCustom : IdTCPConnection.TIdTCPConnection
	{
		public string Host = "";
		public int Port;

		public TIdTCPClientCustom() { }

		public TIdTCPClientCustom(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>Opens the connection; a refused or unreachable peer raises a SocketException, an open one "Already connected.".</summary>
		public virtual void Connect()
		{
			if (Connected()) throw new System.Exception("Already connected.");
			var client = new TcpClient();
			try { client.Connect(Host, Port); }
			catch { client.Close(); throw; }
			Socket.Open(client);
		}
	}

	public partial class TIdTCPClient : TIdTCPClientCustom
	{
		public TIdTCPClient() { }

		public TIdTCPClient(System.ComponentModel.Component AOwner) : base(AOwner) { }
	}
}

namespace IdTCPClient.Units
{
	/// <summary>The IdTCPClient unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdTCPClient { }
}
