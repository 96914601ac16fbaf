/*
 * Models a mutable complex number held as two doubles. The arithmetic methods change the receiver
 * in place and pass each computed part through Sprawdz, which throws OverflowException when a
 * result is NaN or infinite. The double overloads wrap the scalar as a complex number with zero
 * imaginary part and reuse the complex versions. Division is built on multiplication by the
 * conjugate followed by division by Norm, and nested class b acts as the type object with one
 * factory per public constructor.
 */
namespace Zespolone
{
    using System;
    using System.Reflection;
    using Borland.Delphi;

    [TUnitName("Zespolone")]
    public class TComplex
    {
        /// <summary>
        /// Setters and constructors store values here without the Sprawdz check, so NaN or infinity
        /// can sit in these fields until an operation reads them; internal access also lets other
        /// code in the assembly bypass the setters.
        /// </summary>
        internal double FReal;
        internal double FImag;

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class b : global::Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public b()
            {
                this.FInstanceTypeHandle = typeof(TComplex).TypeHandle;
            }
            static b()
            {
                j = new TComplex.b();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComplex).TypeHandle);
            }
            public virtual System.Object __n44d8890f883820620ec58307 ( [System.Runtime.InteropServices.DefaultParameterValue(((double)(0)))] double AReal, [System.Runtime.InteropServices.DefaultParameterValue(((double)(0)))] double AImag )
            {
                return new global::Zespolone.TComplex(AReal, AImag);
            }
            public virtual System.Object __n44d8890f883820620ec58307 ( TComplex Pierwowzor )
            {
                return new global::Zespolone.TComplex(Pierwowzor);
            }
            public virtual System.Object __ne9bb24f849dd62ed0e22e398 ( [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((d)0)] d I )
            {
                return new global::Zespolone.TComplex(I);
            }
            public virtual System.Object __n44d8890f883820620ec58307 ( )
            {
                return new global::Zespolone.TComplex();
            }
        }
        /// <summary>
        /// Checks each arithmetic result: NaN or positive or negative infinity throws
        /// OverflowException, any other value is returned unchanged.
        /// </summary>
        private static double Sprawdz(double Wartosc)
        {
            if (double.IsNaN(Wartosc) || double.IsInfinity(Wartosc))
            {
                throw new OverflowException();
            }
            return Wartosc;
        }
        public void SetReal(double AReal)
        {
            FReal = AReal;
        }
        public void SetImag(double AImag)
        {
            FImag = AImag;
        }
        public double GetNorm()
        {
            double Result = default(double);
            // Returns the squared modulus, not its square root: for 3+4i this is 9+16=25. A part
            // of 1e155 squares past the double range to infinity, so Norm then throws
            // OverflowException.
            Result = Sprawdz(FReal * FReal + FImag * FImag);
            return Result;
        }
        public TComplex GetConj()
        {
            TComplex Result = default(TComplex);
            // Builds a new object and leaves the receiver unchanged; 3+4i gives 3-4i.
            Result = new global::Zespolone.TComplex(FReal, Sprawdz(-FImag));
            return Result;
        }
        public TComplex Clone()
        {
            TComplex Result = default(TComplex);
            Result = new global::Zespolone.TComplex(this);
            return Result;
        }
        public TComplex([System.Runtime.InteropServices.DefaultParameterValue(((double)(0)))] double AReal, [System.Runtime.InteropServices.DefaultParameterValue(((double)(0)))] double AImag)
        {
            SetReal(AReal);
            SetImag(AImag);
        }
        /// <summary>
        /// Copies the values read through the properties; a null argument throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public TComplex(TComplex Pierwowzor) : this(Pierwowzor.Real, Pierwowzor.Imag)
        {
        }
        /// <summary>
        /// Both fields keep their default of zero, giving 0+0i.
        /// </summary>
        public TComplex()
        {
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public double Real
        {
            get
            {
                double Result = default(double);
                Result = FReal;
                return Result;
            }
            set
            {
                SetReal(value);
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public double Imag
        {
            get
            {
                double Result = default(double);
                Result = FImag;
                return Result;
            }
            set
            {
                SetImag(value);
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public double Norm
        {
            get
            {
                double Result = default(double);
                Result = GetNorm();
                return Result;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public TComplex Conj
        {
            get
            {
                TComplex Result = default(TComplex);
                Result = GetConj();
                return Result;
            }
        }
        public void Dodaj(TComplex Skladnik)
        {
            Real = Sprawdz(Real + Skladnik.Real);
            Imag = Sprawdz(Imag + Skladnik.Imag);
        }
        public void Odejmij(TComplex Odjemnik)
        {
            Real = Sprawdz(Real - Odjemnik.Real);
            Imag = Sprawdz(Imag - Odjemnik.Imag);
        }
        public void Pomnoz(TComplex Czynnik)
        {
            // Both new parts are computed before either is stored, because the imaginary formula
            // needs the old Real and, when Czynnik is this same object, its parts would already be
            // overwritten. Example: (1+2i)*(3+4i) gives 3-8=-5 and 4+6=10, so -5+10i.
            double NowaReal = Sprawdz(Real * Czynnik.Real - Imag * Czynnik.Imag);
            double NowaImag = Sprawdz(Real * Czynnik.Imag + Imag * Czynnik.Real);
            Real = NowaReal;
            Imag = NowaImag;
        }
        public void Podziel(TComplex Dzielnik)
        {
            // Only a norm of exactly zero throws here; a divisor whose parts are so small that
            // their squares underflow, such as 1e-200, also has norm zero and is rejected.
            if (Dzielnik.Norm == 0f)
            {
                throw new EComplexZeroDivide("Dzielenie liczby zespolonej przez zero");
            }
            double Mianownik = Dzielnik.Norm;
            // Multiplying by the conjugate makes the denominator real, so dividing both parts by
            // the squared modulus finishes the quotient. Example: (1+2i)/(3+4i): the product with
            // 3-4i is 11+2i, and dividing by 25 gives 0.44+0.08i. Conj is a separate object, so
            // dividing a number by itself still works.
            Pomnoz(Dzielnik.Conj);
            Real = Sprawdz(Real / Mianownik);
            Imag = Sprawdz(Imag / Mianownik);
        }
        /// <summary>
        /// Each scalar overload wraps the double as a number with imaginary part zero and calls the
        /// complex version, so the same Sprawdz checks apply.
        /// </summary>
        public void Dodaj(double Skladnik)
        {
            Dodaj(new TComplex(Skladnik, 0d));
        }
        public void Odejmij(double Odjemnik)
        {
            Odejmij(new TComplex(Odjemnik, 0d));
        }
        public void Pomnoz(double Czynnik)
        {
            Pomnoz(new TComplex(Czynnik, 0d));
        }
        /// <summary>
        /// A divisor of 0 becomes 0+0i and therefore throws EComplexZeroDivide.
        /// </summary>
        public void Podziel(double Dzielnik)
        {
            Podziel(new TComplex(Dzielnik, 0d));
        }
        /// <summary>
        /// The argument is never read; every object built this way is 0+1i.
        /// </summary>
        [TIdentifier("I")]
        public TComplex([System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((d)0)] d I) : this(0d, 1d)
        {
        }
        public string ToString([System.Runtime.InteropServices.DefaultParameterValue(ComplexStringFormats.csfI)] ComplexStringFormats Format)
        {
            string Result = default(string);
            // Format csfI writes the sign between the parts and the absolute imaginary value after
            // i, so 1-2i becomes 1-i2 and 1+2i becomes 1+i2, while csfNawiasy writes (1,-2). Any
            // other Format value leaves Result null.
            if (Format == ComplexStringFormats.csfI)
            {
                // A NaN imaginary part fails this test and reaches Sprawdz in the else branch,
                // which throws OverflowException; negative zero passes it and is written with +i.
                if (Imag >= 0f)
                {
                    Result = Borland.Vcl.Units.SysUtils.FloatToStr(Real) + "+i" + Borland.Vcl.Units.SysUtils.FloatToStr(Imag);
                }
                else
                {
                    Result = Borland.Vcl.Units.SysUtils.FloatToStr(Real) + "-i" + Borland.Vcl.Units.SysUtils.FloatToStr(Sprawdz(global::System.Math.Abs(Imag)));
                }
            }
            else if (Format == ComplexStringFormats.csfNawiasy)
            {
                Result = "(" + Borland.Vcl.Units.SysUtils.FloatToStr(Real) + "," + Borland.Vcl.Units.SysUtils.FloatToStr(Imag) + ")";
            }
            return Result;
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// These static methods take the type object b as Self and forward to TObjectHelper,
        /// returning whatever it returns.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName ( b Self )
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs ( b Self, [System.Runtime.InteropServices.In] string Name )
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent ( b Self )
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo ( b Self )
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom ( b Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass )
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress ( b Self, [System.Runtime.InteropServices.In] string AName )
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName ( b Self, MemberInfo ACode )
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        /// <summary>
        /// Message is passed by reference, so the helper can replace the caller's value.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
