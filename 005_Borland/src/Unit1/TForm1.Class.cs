/*
 * Supplies an object that stands for the TForm1 type: nested class a records TForm1's type handle
 * and a parent type object, keeps one shared instance, and builds TForm1 forms through two
 * overridden factory methods that forward to TForm1's constructors. Touching a first runs its
 * static constructor, which creates the shared instance and then forces TForm1's own static
 * initialisation.
 */
namespace Unit1
{
    using System;
    using Borland.Delphi;
    using Borland.Vcl;

    public partial class TForm1 : Borland.Vcl.TForm
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class a : global::Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static TForm1.a i;
            public a()
            {
                this.FInstanceTypeHandle = typeof(TForm1).TypeHandle;
                // The parent link is taken from a static member of the base class rather than
                // created here.
                this.FClassParent = global::Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static a()
            {
                i = new TForm1.a();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TForm1).TypeHandle);
            }
            public override System.Object __n44d8890f883820620ec58307 ( System.ComponentModel.Component AOwner )
            {
                // Only the owner is passed on, so the form is built by TForm1's single-argument
                // constructor.
                return new global::Unit1.TForm1(AOwner);
            }
            /// <summary>
            /// Forwards all three arguments unchanged to the matching TForm1 constructor; Dummy and
            /// Marker are only passed through.
            /// </summary>
            public override System.Object __n031d950c2947446590b0e203 ( System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((global::Borland.Vcl.__n42ae3995bb5a27f8201ec102)0)] global::Borland.Vcl.__n42ae3995bb5a27f8201ec102 Marker )
            {
                return new global::Unit1.TForm1(AOwner, Dummy, Marker);
            }
        }
    }
}
