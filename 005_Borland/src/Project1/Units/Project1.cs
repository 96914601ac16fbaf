/*
 * Program entry point. The static constructor forces the runtime unit's and then the form unit's
 * class constructors before Main runs. Main then runs the Windows Forms message loop on an STA
 * thread with a new TWinForm1 as the main form.
 */
namespace Project1.Units
{
	using System;
	using System.Reflection.Emit;
	using System.Runtime.CompilerServices;
	
	public sealed class Project1
	{
		[System.STAThreadAttribute]
		public static void Main() {
			System.Windows.Forms.Application.Run(new WinForm1.TWinForm1());
		}
		
		static Project1() {
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm1.Units.WinForm1).TypeHandle);
		}
	}
}
