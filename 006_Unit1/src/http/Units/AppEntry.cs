/*
 * Program entry point. Its static initializer prepares System, SysUtils, Forms and Unit1 in that
 * order before Main runs.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Unit1;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace http.Units
{
    public sealed class AppEntry
    {
        static AppEntry()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Unit1.Units.Unit1).TypeHandle);
        }

        [System.STAThread]
        public static void Main()
        {
            Forms.Application.Initialize();
            // CreateForm writes the new form back through the ref argument, and the result is then
            // stored in Unit1.Form1.
            object form = Unit1.Units.Unit1.Form1;
            Forms.Application.CreateForm(TForm1.FormFactory.Instance, ref form);
            Unit1.Units.Unit1.Form1 = form as TForm1;
            // Runs the message loop until the application ends.
            Forms.Application.Run();
        }
    }
}
