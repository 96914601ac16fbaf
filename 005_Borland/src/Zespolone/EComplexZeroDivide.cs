/*
 * Signals division of a complex number by zero; TComplex.Podziel throws it when the divisor's norm
 * is exactly zero. Because it derives from DivideByZeroException, handlers for that type or for
 * ArithmeticException also catch it. Nested class c is its type object: it stores the exception's
 * type handle and offers one factory per constructor, each returning a new EComplexZeroDivide
 * built from the same arguments.
 */
namespace Zespolone
{
    using System;
    using Borland.Delphi;

    [TUnitName("Zespolone")]
    public class EComplexZeroDivide : System.DivideByZeroException
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class c : global::Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public c()
            {
                this.FInstanceTypeHandle = typeof(EComplexZeroDivide).TypeHandle;
            }
            static c()
            {
                k = new EComplexZeroDivide.c();
                // Runs after the shared instance is assigned, so EComplexZeroDivide's static setup
                // is finished before code can use the type object.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EComplexZeroDivide).TypeHandle);
            }
            public virtual System.Object __n44d8890f883820620ec58307 ( )
            {
                return new global::Zespolone.EComplexZeroDivide();
            }
            public virtual System.Object __n44d8890f883820620ec58307 ( string message )
            {
                return new global::Zespolone.EComplexZeroDivide(message);
            }
            public virtual System.Object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )
            {
                return new global::Zespolone.EComplexZeroDivide(message, innerException);
            }
        }
        public EComplexZeroDivide()
        {
        }
        public EComplexZeroDivide(string message) : base(message)
        {
        }
        public EComplexZeroDivide(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
