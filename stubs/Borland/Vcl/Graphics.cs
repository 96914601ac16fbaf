// Stand-in for the VCL's Graphics unit (Borland.Vcl.Graphics): the unit class, whose class constructor the forms
// run. Called members only.
namespace Borland.Vcl.Units
{
	/// <summary>The Graphics unit class.</summary>
	public sealed partial class Graphics { }
}
