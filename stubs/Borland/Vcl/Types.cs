// Stand-in for the VCL's Types unit (Borland.Vcl.Types): the unit class, whose class constructor the forms
// run. Called members only.
namespace Borland.Vcl.Units
{
	/// <summary>The Types unit class.</summary>
	public sealed partial class Types { }
}
