// Stand-in for Indy's IdContext unit: what a server's handlers get for one client connection.
namespace IdContext
{
	public partial class TIdContext
	{
		public readonly IdTCPConnection.TIdTCPConnection Connection;

		public TIdContext(IdTCPConnection.TIdTCPConnection AConnection) { Connection = AConnection; }
	}
}

namespace IdContext.Units
{
	/// <summary>The IdContext unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdContext { }
}
