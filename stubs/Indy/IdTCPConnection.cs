// Stand-in for Indy's IdTCPConnection unit: a TCP connection, its Socket (lines in and out),
// Connected and Disconnect.
namespace IdTCPConnection
{
	public partial class TIdTCPConnection : IdComponent.TIdComponent
	{
		public IdIOHandlerSocket.TIdIOHandlerSocket Socket = new IdIOHandlerSocket.TIdIOHandlerSocket();

		public TIdTCPConnection() { }

		public TIdTCPConnection(System.ComponentModel.Component AOwner) : base(AOwner) { }

		public virtual bool Connected() => Socket.Connected();

		public virtual void Disconnect() { Socket.Close(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Disconnect();
			base.Dispose(disposing);
		}
	}
}

namespace IdTCPConnection.Units
{
	/// <summary>The IdTCPConnection unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdTCPConnection { }
}
