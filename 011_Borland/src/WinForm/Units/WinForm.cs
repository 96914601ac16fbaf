/*
 * Unit-level initialization: the class constructor first forces Borland.Delphi.Units.System's
 * class constructor, then calls the empty _InitWinForm. TWinForm's class constructor triggers this
 * chain.
 */
namespace WinForm.Units
{
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using Borland.Delphi.Units;
	using Microsoft.DirectX.Direct3D;
	using Microsoft.DirectX;

	public sealed class WinForm
	{
        static WinForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            _InitWinForm();
        }
        // 
        // Initialize Methods
        //
        public static void _InitWinForm()
        {
        }

        private class _FinalizeHelper
        {
            private TWinForm TWinForm;
        }
    }
} // WinForm.Units
