/*
 * The static constructor forces the Borland.Delphi.Units.System class constructor to run first,
 * then calls InitUnit, which does nothing.
 */
using System.Runtime.CompilerServices;

namespace WinForm.Units
{
    public sealed class WinForm
    {
        // Methods
        static WinForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            InitUnit();
        }

        public static void InitUnit()
        {
        }

        // Nested Types
        private class UnitTypes
        {
            // Fields
            private global::WinForm.TWinForm TWinForm;
        }
    }
}
