/*
 * Forces the runtime globals class to initialize, then runs this unit's empty initializer.
 */
namespace WinForm {
	namespace Units {
		public sealed class WinForm
		{
			static WinForm()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				InitializeWinForm();
			}
			public static void InitializeWinForm()
			{
			}
		}
	}
}
