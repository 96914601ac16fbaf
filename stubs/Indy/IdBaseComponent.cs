// Stand-in for Indy's IdBaseComponent unit: the base of every Indy component, a VCL TComponent.
namespace IdBaseComponent
{
	public partial class TIdBaseComponent : Borland.Vcl.TComponent
	{
		public TIdBaseComponent() { }

		public TIdBaseComponent(System.ComponentModel.Component AOwner) : base(AOwner) { }
	}
}

namespace IdBaseComponent.Units
{
	/// <summary>The IdBaseComponent unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdBaseComponent { }
}
