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
        public class FormFactory : TForm.FormClassBase
        {
            public static FormFactory Instance;

            public FormFactory()
            {
                this.FInstanceTypeHandle = typeof(TForm1).TypeHandle;
                this.FClassParent = TForm.FormClassBase.__nb235c1e93c71e7796b98d39c;
            }

            static FormFactory()
            {
                Instance = new FormFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TForm1).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object result = new TForm1(AOwner);
                return result;
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(CreateOptions))] CreateOptions Options)
            {
                object result = new TForm1(AOwner, Dummy, Options);
                return result;
            }
        }
    }
}
