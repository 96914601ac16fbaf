// Stand-in for the VCL's Variants unit (Borland.Vcl.Variants): the unit class, whose class constructor the forms
// run. Called members only.
namespace Borland.Vcl.Units
{
	/// <summary>The Variants unit class.</summary>
	public sealed partial class Variants { }
}
