/*
 * Forces the shared System and Types class constructors to run before this class is used, then
 * calls the empty f method.
 */
namespace Borland.Vcl.Units
{
    internal sealed class Windows
    {
        static Windows()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            f();
        }

        internal static void f()
        {
        }
    }
}
