// Stand-in for Indy's IdSocketHandle unit: a socket's local address and port (the server's bindings)
// and, once connected, its peer's address.
namespace IdSocketHandle
{
	using System.Collections.Generic;

	public partial class TIdSocketHandle
	{
		public string IP = "";
		public int Port;
		public string PeerIP = "";
		public int PeerPort;
	}

	/// <summary>A server's bindings: Add gives a new one to fill in.</summary>
	public partial class TIdSocketHandles : List<TIdSocketHandle>
	{
		public TIdSocketHandle Add()
		{
			var handle = new TIdSocketHandle();
			Add(handle);
			return handle;
		}
	}
}

namespace IdSocketHandle.Units
{
	/// <summary>The IdSocketHandle unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdSocketHandle { }
}
