// Stand-in for the VCL's Messages unit (Borland.Vcl.Messages): the unit class, whose class constructor the forms
// run. Called members only.
namespace Borland.Vcl.Units
{
	/// <summary>The Messages unit class.</summary>
	public sealed partial class Messages { }
}
