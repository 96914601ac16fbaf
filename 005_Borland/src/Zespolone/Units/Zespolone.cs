/*
 * Adds the complex exponential: Exp builds cos(Im)+i sin(Im) and scales it by e raised to the real
 * part through the scalar Pomnoz overload. The static constructor first forces static setup of the
 * System, SysUtils and Math units, then calls n, whose body is empty.
 */
namespace Zespolone.Units
{
    using System;

    public sealed class Zespolone
    {
        static Zespolone()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            n();
        }
        public static TComplex Exp(TComplex Wykladnik)
        {
            TComplex Result = default(TComplex);
            // Example: a Wykladnik of 0+0i gives cos 0 + i sin 0 = 1+0i, then scaling by e^0=1
            // leaves 1+0i.
            Result = new global::Zespolone.TComplex(Borland.Delphi.Units.System.Cos(Wykladnik.Imag), Borland.Delphi.Units.System.Sin(Wykladnik.Imag));
            Result.Pomnoz(Borland.Delphi.Units.System.Exp(Wykladnik.Real));
            return Result;
        }
        public static void n()
        {
        }
    }
}
