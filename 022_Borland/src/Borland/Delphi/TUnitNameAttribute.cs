/*
 * Class-only attribute storing a unit name given to its constructor, read back through UnitName.
 */
namespace Borland.Delphi {
	[TUnitName("Borland.Delphi.System")]
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
	public class TUnitNameAttribute : System.Attribute {
		internal string FUnitName;
		public TUnitNameAttribute(string AName) {
			FUnitName = AName;
		}
		/// <summary>
		/// Hidden from designer property browsers.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string UnitName {
			get {return FUnitName;}
		}
	}
}
