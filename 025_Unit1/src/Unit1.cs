/*
 * A VCL form starts a TCP server on an address and port typed by the user and keeps a list with
 * one line per connected client's peer IP address. The server's connect and disconnect handlers
 * add and remove list lines under a lock on the list box, and the button handler adds the binding
 * and activates the server. Each unit class runs the class constructors of the units it depends
 * on, in a fixed order, and then an empty Initialize. Main initializes the application, builds the
 * form through TForm1Class.Instance, stores it in Unit1.Form1, and then calls Application.Run.
 */
namespace Unit1
{
    using IdContext;
    using IdTCPServer;
    using System;
    using System.Drawing;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using TCreateMode = Borland.Vcl.__n42ae3995bb5a27f8201ec102;

    [TUnitName("Unit1")]
    public class TForm1 : TForm
    {
        /// <summary>
        /// The text of Edit1 becomes the binding's IP address, and the text of Edit2 is parsed into
        /// its port.
        /// </summary>
        public TEdit Edit1;
        public TEdit Edit2;
        /// <summary>
        /// Holds one line per open connection. It is also the lock object that both server handlers
        /// share.
        /// </summary>
        public TListBox ListBox1;
        public TIdTCPServer IdTCPServer1;
        public TButton Button1;
        public TLabel Label1;
        public TLabel Label2;
        
        public void IdTCPServer1Disconnect(IdContext.TIdContext AContext)
        {
            // Each connection runs this on its own thread: the lock keeps the walk and the delete
            // of one from being interleaved with another connection's changes.
            lock (ListBox1)
            {
                int i = ListBox1.Count - 1;
                for (; i >= 0; --i)
                {
                    // Walks backwards; only one entry equal to this peer address goes, so a second
                    // client from that address stays listed. An empty list gives -1 and the loop
                    // never runs.
                    if (ListBox1.Items[i] == AContext.Connection.Socket.Binding.PeerIP)
                    {
                        ListBox1.Items.Delete(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Duplicate addresses are allowed, so two clients from one address give two lines, and
        /// each disconnect removes only one of them.
        /// </summary>
        public void IdTCPServer1Connect(IdContext.TIdContext AContext)
        {
            // This is the same lock as in Disconnect, so an add never lands in the middle of that
            // handler's backward walk.
            lock (ListBox1)
            {
                ListBox1.Items.Add(AContext.Connection.Socket.Binding.PeerIP);
            }
        }

        public void Button1Click(object Sender)
        {
            // StrToInt raises on non-numeric text before the button is disabled and a binding is
            // added, so a corrected port can still be started.
            int port = SysUtils.StrToInt(Edit2.Text);
            // Each click adds one more binding, so disabling the button keeps the server from
            // getting a second binding on a later click.
            Button1.Enabled = false;
            var binding = IdTCPServer1.Bindings.Add();
            binding.IP = Edit1.Text;
            binding.Port = port;
            // The binding is fully filled in before Active is set, so the server uses this IP and
            // port when it is activated.
            IdTCPServer1.Active = true;
        }

        /// <summary>
        /// Running the Unit1 unit's class constructor here means every unit it lists has been set
        /// up before any TForm1 member is used.
        /// </summary>
        static TForm1()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Unit1).TypeHandle);
        }

        public TForm1(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Passes Dummy and Marker unchanged to the base constructor. They default to 0 and
        /// cmNormal.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TForm1(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(TCreateMode.cmNormal)] TCreateMode Marker) : base(AOwner, Dummy, Marker)
        {
        }

        /// <summary>
        /// Main hands Instance to CreateForm. The two overrides below are how a TForm1 gets built
        /// from this object.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class TForm1Class : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static TForm1Class Instance;

            public TForm1Class()
            {
                // Records TForm1's type handle, and the next line records the parent class object
                // taken from TForm.
                FInstanceTypeHandle = typeof(TForm1).TypeHandle;
                FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }

            static TForm1Class()
            {
                // Instance is set before TForm1's class constructor runs, so it is ready by the
                // time the Unit1 unit chain starts.
                Instance = new TForm1.TForm1Class();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TForm1).TypeHandle);
            }

            /// <summary>
            /// Returns a new TForm1 built with the constructor that takes only the owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TForm1(AOwner);
            }

            /// <summary>
            /// Returns a new TForm1 built with the three-argument constructor, passing every
            /// argument through.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(TCreateMode.cmNormal)] TCreateMode Marker)
            {
                return new TForm1(AOwner, Dummy, Marker);
            }

        }

    }
}

namespace Borland.Vcl.Units
{
    /// <summary>
    /// Runs the System and Types class constructors first and then an Initialize that does nothing.
    /// </summary>
    internal sealed class Windows
    {
        static Windows()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            Initialize();
        }
        internal static void Initialize()
        {
        }
    }
}

namespace Unit1.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;

    public sealed class Unit1
    {
        /// <summary>
        /// Stays null until Main stores the form that CreateForm created.
        /// </summary>
        public static TForm1 Form1;

        /// <summary>
        /// Runs each listed unit's class constructor in this order before Initialize runs;
        /// RunClassConstructor runs a given constructor at most once.
        /// </summary>
        static Unit1()
        {
            // The order matters: System, Windows and the other VCL units run before the TCP server
            // units that depend on them. A constructor that has already run is skipped.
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdBaseComponent.Units.IdBaseComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdComponent.Units.IdComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPServer.Units.IdTCPServer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdContext.Units.IdContext).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdSocketHandle.Units.IdSocketHandle).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection.Units.IdTCPConnection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdIOHandlerSocket.Units.IdIOHandlerSocket).TypeHandle);
            // Initialize is empty, so this constructor's only effect is running the units listed
            // above.
            Initialize();
        }
        public static void Initialize()
        {
        }
    }
}

namespace Serwer.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    public sealed class Serwer
    {
        /// <summary>
        /// The Unit1 unit runs last, after the System, SysUtils and Forms units it relies on.
        /// </summary>
        static Serwer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Unit1.Units.Unit1).TypeHandle);
        }

        /// <summary>
        /// Runs the main thread as a single-threaded apartment, which the UI and its message loop
        /// need.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Forms.Application.Initialize();
            // CreateForm writes the new form into this variable through ref. The `as` cast then
            // yields null if that object is not a TForm1.
            object form = global::Unit1.Units.Unit1.Form1;
            Forms.Application.CreateForm(global::Unit1.TForm1.TForm1Class.Instance, ref form);
            global::Unit1.Units.Unit1.Form1 = form as global::Unit1.TForm1;
            Forms.Application.Run();
        }
    }
}
