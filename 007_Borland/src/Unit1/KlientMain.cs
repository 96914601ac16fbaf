/*
 * Starts a desktop client that opens and closes a TCP connection to a host and port entered on a
 * form. Main initializes the application, builds the main form through the TForm1Class.Instance
 * factory, stores it in Unit1.Form1 and enters the message loop. On the form, Edit1 holds the
 * host, Edit2 the port and Memo1 the event log; Button1 connects and Button2 disconnects. Static
 * constructors run in a chain, Klient to Unit1 to the VCL and Indy units, so every unit this code
 * uses is initialized before the form is created.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using IdTCPClient;
using Unit1;
using Unit1.Units;
namespace Unit1 {
    [Borland.Delphi.TUnitNameAttribute("Unit1")]
    public partial class TForm1 : Borland.Vcl.TForm {
        public Borland.Vcl.TEdit Edit1 = default(Borland.Vcl.TEdit);
        public Borland.Vcl.TEdit Edit2 = default(Borland.Vcl.TEdit);
        public Borland.Vcl.TMemo Memo1 = default(Borland.Vcl.TMemo);
        public Borland.Vcl.TButton Button1 = default(Borland.Vcl.TButton);
        public Borland.Vcl.TButton Button2 = default(Borland.Vcl.TButton);
        public IdTCPClient.TIdTCPClient IdTCPClient1 = default(IdTCPClient.TIdTCPClient);
        public Borland.Vcl.TLabel Label1 = default(Borland.Vcl.TLabel);
        public Borland.Vcl.TLabel Label2 = default(Borland.Vcl.TLabel);
        /// <summary>
        /// Acts only while connected, so a click when not connected writes nothing to the log. Host
        /// is read after Disconnect and still holds the value assigned in Button1Click.
        /// </summary>
        public void Button2Click(object Sender) {
            if (IdTCPClient1.Connected()) {
                IdTCPClient1.Disconnect();
                Memo1.Lines.Add("- Rozlaczono z " + IdTCPClient1.Host);
            }
        }
        /// <summary>
        /// Every failure from parsing the port or connecting is caught and written to Memo1 as "!!!
        /// " followed by the exception message. Nothing is rethrown.
        /// </summary>
        public void Button1Click(object Sender) {
            try {
                
                // Host is assigned before the port is parsed. If Edit2 holds "abc", StrToInt
                // throws, Connect is never called, but Host already holds Edit1's text.
                IdTCPClient1.Host = Edit1.Text;
                IdTCPClient1.Port = Borland.Vcl.Units.SysUtils.StrToInt(Edit2.Text);
                IdTCPClient1.Connect();
                Memo1.Lines.Add("- Ustanowiono połączenie z " + IdTCPClient1.Host);
            }
            catch (System.Exception E) {
                
                // CurrentException is set only while the handler logs the message and is reset to
                // null afterwards, so it does not keep a reference to a handled exception.
                Borland.Delphi.Units.System.CurrentException = E;
                Memo1.Lines.Add("!!! " + E.Message);
                Borland.Delphi.Units.System.CurrentException = null;
            }
        }
        /// <summary>
        /// Forces the Unit1 unit's class constructor to run first, which in turn initializes the
        /// VCL and Indy units the form depends on.
        /// </summary>
        static TForm1() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit1.Units.Unit1).TypeHandle);
        }
        public TForm1(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        /// <summary>
        /// Alternative constructor that passes Dummy and Marker through unchanged to the base
        /// form's matching constructor.
        /// </summary>
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TForm1(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.__n42ae3995bb5a27f8201ec102)0)] Borland.Vcl.__n42ae3995bb5a27f8201ec102 Marker) : 
                base(AOwner, Dummy, Marker) {
        }
    }
}
namespace Unit1.Units {
    public sealed class Unit1 {
        /// <summary>
        /// Stays null until Main assigns the form created by CreateForm.
        /// </summary>
        public static TForm1 Form1 = default(TForm1);
        static Unit1() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdBaseComponent.Units.IdBaseComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdComponent.Units.IdComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection.Units.IdTCPConnection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient.Units.IdTCPClient).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            Initialize();
        }
        public static void Initialize() {
        }
    }
}
namespace Klient.Units {
    public sealed class Klient {
        /// <summary>
        /// Initializes System, SysUtils, Forms and then Unit1, in that order, before Main can run.
        /// </summary>
        static Klient() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit1.Units.Unit1).TypeHandle);
        }
        [STAThreadAttribute]
        public static void Main() {
            Borland.Vcl.Units.Forms.Application.Initialize();
            // CreateForm takes the form slot by ref, so the current Form1 value is boxed into an
            // object variable first and the result is copied back afterwards.
            object form = Unit1.Units.Unit1.Form1;
            Borland.Vcl.Units.Forms.Application.CreateForm(Unit1.TForm1.TForm1Class.Instance, ref form);
            // The as cast means that any result other than a TForm1 leaves Form1 null.
            Unit1.Units.Unit1.Form1 = form as Unit1.TForm1;
            // Blocks in the message loop until the application ends.
            Borland.Vcl.Units.Forms.Application.Run();
        }
    }
}
namespace Unit1 {
    public partial class TForm1 : Borland.Vcl.TForm {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TForm1Class : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
            public static TForm1Class Instance;
            public TForm1Class() {
                // Records which type this class object creates and links it to the parent form
                // class object.
                this.FInstanceTypeHandle = typeof(TForm1).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static TForm1Class() {
                // Instance is assigned before TForm1's static constructor is forced to run, so it
                // already exists when that initialization chain starts.
                Instance = new Unit1.TForm1.TForm1Class();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit1.TForm1).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Unit1.TForm1(AOwner);
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.__n42ae3995bb5a27f8201ec102)0)] Borland.Vcl.__n42ae3995bb5a27f8201ec102 Marker) {
                return new Unit1.TForm1(AOwner, Dummy, Marker);
            }
        }
    }
}
