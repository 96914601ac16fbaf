/*
 * Unit class for the form. Its static constructor first forces the runtime unit's class
 * constructor and then calls Initialize, which has an empty body here.
 */
namespace WinForm1.Units
{
	using System.Runtime;
	using System.Windows.Forms;
	using Borland.Delphi;
	using System.Security;
	
	public sealed class WinForm1
	{
		
		private sealed class TypeReferences
		{
			private TWinForm1 TWinForm1;
		}
		
		public static void Initialize() {
		}
		
		static WinForm1() {
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			WinForm1.Initialize();
		}
	}
}
