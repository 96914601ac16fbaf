namespace WinForm {
	namespace Units {
		/// <summary>
		/// Declaring type WinForm.Units.WinForm
		/// </summary>
		public sealed class WinForm
		{
			/// <summary>
			/// Implementing method WinForm.Units.WinForm.?unitctor
			/// Documentation: <see langword="procedure" /> WinForm.Units.WinForm.?unitctor;
			/// </summary>
			static WinForm()
			{
				// The runtime unit's class constructor must run before this unit's own
				// initialization.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				InitializeWinForm();
			}
			public static void InitializeWinForm()
			{
			}
		}
	}
}
