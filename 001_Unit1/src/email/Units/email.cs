/*
 * Startup for the program. The static constructor initializes the runtime, SysUtils, Forms and
 * Unit1. Then h initializes the application, builds the main form from TForm1Class.e, stores it in
 * Unit1.Form1 and runs the message loop.
 */
namespace email.Units
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Unit1;

    public partial class email
    {
        static email()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit1.Units.Unit1).TypeHandle);
        }

        [System.STAThread]
        public static void h()
        {
            Forms.Application.Initialize();
            // CreateForm takes an object slot by reference, so Form1 is copied out and the result
            // is cast back; a non-TForm1 result would store null.
            object form = Unit1.Units.Unit1.Form1;
            Forms.Application.CreateForm(TForm1.TForm1Class.e, ref form);
            Unit1.Units.Unit1.Form1 = form as TForm1;
            Forms.Application.Run();
        }
    }
}
