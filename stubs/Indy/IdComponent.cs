// Stand-in for Indy's IdComponent unit: TIdComponent.
namespace IdComponent
{
	public partial class TIdComponent : IdBaseComponent.TIdBaseComponent
	{
		public TIdComponent() { }

		public TIdComponent(System.ComponentModel.Component AOwner) : base(AOwner) { }
	}
}

namespace IdComponent.Units
{
	/// <summary>The IdComponent unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdComponent { }
}
