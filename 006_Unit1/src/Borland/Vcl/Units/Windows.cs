/*
 * Class initialization for this unit first runs the type initializers of the Delphi System unit
 * and of Types, in that order, and then calls Init.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Borland.Vcl.Units
{
    internal sealed class Windows
    {
        static Windows()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            // Init has an empty body, so the static constructor's only effect is forcing the two
            // units above to initialize first.
            Init();
        }

        internal static void Init()
        {
        }
    }
}
