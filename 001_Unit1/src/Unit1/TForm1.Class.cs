/*
 * Makes a class object for TForm1. Its static constructor creates a single shared instance in e.
 * That instance sets its instance type handle to TForm1 and builds TForm1 objects from an owner
 * component through either constructor. The startup routine passes e to CreateForm, so that is how
 * the main form gets built.
 */
namespace Unit1
{
    using System;
    using Borland.Delphi;
    using Borland.Vcl;

    // Begin Borland generated code - do not modify
    public partial class TForm1
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TForm1Class : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static TForm1Class e;

            public TForm1Class()
            {
                FInstanceTypeHandle = typeof(TForm1).TypeHandle;
                FClassParent = TForm1Class.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Assigns e first and then forces TForm1's static constructor, which in turn runs the
            /// Unit1 unit initialization.
            /// </summary>
            static TForm1Class()
            {
                e = new TForm1Class();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TForm1).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TForm1(AOwner);
            }

            /// <summary>
            /// Passes Dummy and Marker unchanged to the matching TForm1 constructor marked as
            /// CreateNew.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.DefaultParameterValueAttribute((Borland.Vcl.__n42ae3995bb5a27f8201ec102)0)] Borland.Vcl.__n42ae3995bb5a27f8201ec102 Marker)
            {
                return new TForm1(AOwner, Dummy, Marker);
            }
        }
    }
    // End Borland generated code - do not modify
}
