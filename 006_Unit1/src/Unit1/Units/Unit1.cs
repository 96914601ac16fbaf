/*
 * Holds the program's main form reference and initializes every unit this form depends on. Its
 * static constructor runs the class constructors of the listed types one by one in array order,
 * then calls InitializeUnits, whose body is empty. Form1 stays null until the entry point stores
 * the form that CreateForm returns.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Unit1.Units
{
    public sealed class Unit1
    {
        public static TForm1 Form1;
        static Unit1()
        {
            // The array order is the initialization order, so each unit listed earlier is
            // initialized before any unit listed after it.
            System.Type[] units = new System.Type[]
            {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Windows),
                typeof(Borland.Vcl.Units.Messages),
                typeof(Borland.Vcl.Units.SysUtils),
                typeof(Borland.Vcl.Units.Variants),
                typeof(Borland.Vcl.Units.Classes),
                typeof(Borland.Vcl.Units.Graphics),
                typeof(Borland.Vcl.Units.Controls),
                typeof(Borland.Vcl.Units.Forms),
                typeof(Borland.Vcl.Units.Dialogs),
                typeof(Borland.Vcl.Units.StdCtrls),
                typeof(IdBaseComponent.Units.IdBaseComponent),
                typeof(IdComponent.Units.IdComponent),
                typeof(IdTCPConnection.Units.IdTCPConnection),
                typeof(IdTCPClient.Units.IdTCPClient),
                typeof(IdHTTP.Units.IdHTTP),
                typeof(Borland.Vcl.Units.ComCtrls),
                typeof(IdAntiFreezeBase.Units.IdAntiFreezeBase),
                typeof(IdAntiFreeze.Units.IdAntiFreeze)
            };
            foreach (System.Type unit in units)
            {
                // Running an initializer that has already run does nothing, so repeats in the
                // dependency chain are harmless.
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            }
            InitializeUnits();
        }

        public static void InitializeUnits()
        {
        }
    }
}
