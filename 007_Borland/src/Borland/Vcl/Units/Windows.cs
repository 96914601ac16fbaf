/*
 * Runs the class constructors of the System and Types units before its own, so both are set up
 * first; Initialize itself does nothing.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace Borland.Vcl.Units {
    internal sealed class Windows {
        static Windows() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            Initialize();
        }
        internal static void Initialize() {
        }
    }
}
