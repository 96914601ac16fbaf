/*
 * Nested factory that lets the framework build TForm1 instances through a shared object instead of
 * calling the constructors directly. A single static Instance is created when the type
 * initializes, and that step also forces TForm1's own type initializer to run. Each override
 * simply forwards its arguments to the matching TForm1 constructor.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Unit1
{
    public partial class TForm1 
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class FormFactory : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// Set once by the static constructor; the application entry point passes it to
            /// CreateForm.
            /// </summary>
            public static FormFactory Instance;

            public FormFactory()
            {
                // Records TForm1 as the type this factory produces, while the next line links it
                // to the base form factory's parent entry.
                this.FInstanceTypeHandle = typeof(TForm1).TypeHandle;
                this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }

            static FormFactory()
            {
                Instance = new FormFactory();
                // Runs after Instance is assigned, so TForm1's initializer, and through it the
                // Unit1 unit list, runs whenever this factory is first touched.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TForm1).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TForm1(AOwner);
            }

            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(__n42ae3995bb5a27f8201ec102))] __n42ae3995bb5a27f8201ec102 Marker)
            {
                // Forwards to the TForm1 constructor marked CreateNew, passing Dummy and Marker
                // through unchanged.
                return new TForm1(AOwner, Dummy, Marker);
            }
        }
    }
}
