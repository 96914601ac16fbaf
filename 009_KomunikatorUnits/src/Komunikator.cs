/*
 * Runs a two-way TCP chat window: each instance listens with a server component and talks out
 * through a client component. Contacts are read from kontakty.txt at startup and written back on
 * close. Dialling a contact connects the client, and the peer's server reacts by dialling back to
 * the caller's IP, so each side ends up with one outgoing link. Messages travel as single lines,
 * and the line "!!!close" acts as a control signal that makes the receiver drop its own outgoing
 * link.
 */
namespace Komunikator.Units
{
    public sealed class Komunikator
    {
        [System.STAThreadAttribute]
        public static void Main()
        {
            Borland.Vcl.Units.Forms.Application.Initialize();
            object form = Unit1.Units.Unit1.Form1;
            // CreateForm takes the form reference by ref as object, so the created instance is
            // cast back and stored in the static Form1 field.
            Borland.Vcl.Units.Forms.Application.CreateForm(typeof(Unit1.TForm1), ref form);
            Unit1.Units.Unit1.Form1 = form as Unit1.TForm1;
            // Blocks in the message loop until the main form closes.
            Borland.Vcl.Units.Forms.Application.Run();
        }
    }
}

namespace Unit1.Units
{
    public sealed class Unit1
    {
        public static TForm1 Form1;
    }
}

namespace Unit1
{
    [Borland.Delphi.TUnitNameAttribute("Unit1")]
    public class TForm1 : Borland.Vcl.TForm
    {
        public Borland.Vcl.TEdit Edit1;
        public Borland.Vcl.TEdit Edit2;
        public Borland.Vcl.TListBox ListBox1;
        public Borland.Vcl.TListBox ListBox2;
        public Borland.Vcl.TButton Button1;
        public Borland.Vcl.TButton Button2;
        public Borland.Vcl.TButton Button3;
        public Borland.Vcl.TButton Button4;
        public IdTCPServer.TIdTCPServer IdTCPServer1;
        public IdTCPClient.TIdTCPClient IdTCPClient1;
        public Borland.Vcl.TEdit Edit3;
        public Borland.Vcl.TGroupBox GroupBox1;
        
        public void FormCreate(object Sender)
        {
            // The load is skipped when the file is absent, so a first run starts with an empty
            // contact list.
            if (Borland.Vcl.Units.SysUtils.FileExists("kontakty.txt"))
            {
                ListBox1.Items.LoadFromFile("kontakty.txt");
            }
        }
        
        public void Button4Click(object Sender)
        {
            // Adds the Edit2 text as a new contact, with no check for empty text.
            ListBox1.Items.Add(Edit2.Text);
        }
        
        public void FormClose(object Sender, ref Borland.Vcl.TCloseAction Action)
        {
            // The contacts are saved before the connection check, so they persist even when
            // nothing is connected.
            ListBox1.Items.SaveToFile("kontakty.txt");
            if (IdTCPClient1.Connected())
            {
                // Sending the control line first lets the peer's Execute handler disconnect its
                // own client rather than leave it connected.
                IdTCPClient1.Socket.WriteLn("!!!close");
                IdTCPServer1.Free();
                IdTCPClient1.Free();
            }
        }
        
        public void Button3Click(object Sender)
        {
            if (IdTCPClient1.Connected())
            {
                IdTCPClient1.Socket.WriteLn("!!!close");
                IdTCPClient1.Disconnect();
            }
        }
        
        public void IdTCPServer1Disconnect(IdContext.TIdContext AContext)
        {
            ListBox2.Items.Add("[Połączenie przerwane]");
        }
        
        public void IdTCPServer1Execute(IdContext.TIdContext AContext)
        {
            string linia;
            linia = AContext.Connection.Socket.ReadLn();
            // The ordinal comparison means only an exact, case-sensitive "!!!close" is treated as
            // the control line; any other text is shown as chat.
            if (string.CompareOrdinal(linia, "!!!close") == 0)
            {
                IdTCPClient1.Disconnect();
            }
            else
            {
                // Incoming messages are labelled with the sender's IP, because only the bare text
                // is sent over the wire.
                ListBox2.Items.Add('(' + AContext.Connection.Socket.Binding.PeerIP + ") " + linia);
            }
        }
        
        public void IdTCPServer1Connect(IdContext.TIdContext AContext)
        {
            // Dials back only when no outgoing link exists. For example, when A dials B, B's
            // client is idle, so B connects back to A. A's client is already connected, so A skips
            // the dial-back, and no loop forms.
            if (!IdTCPClient1.Connected())
            {
                try
                {
                    IdTCPClient1.Host = AContext.Connection.Socket.Binding.PeerIP;
                    IdTCPClient1.Connect();
                    ListBox2.Items.Add("[Połączenie od " + AContext.Connection.Socket.Binding.PeerIP + ']');
                }
                catch (System.Exception E)
                {
                    Borland.Vcl.Units.Dialogs.ShowMessage(E.Message);
                }
            }
        }
        
        public void Edit1KeyDown(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
        {
            // The value 13 is the Enter key, so pressing Enter sends the message just like
            // Button2.
            if (Key == 13)
            {
                WyslijWiadomosc(IdTCPClient1, Edit3.Text, Edit1.Text);
                Edit1.Clear();
            }
        }
        
        public void Button2Click(object Sender)
        {
            WyslijWiadomosc(IdTCPClient1, Edit3.Text, Edit1.Text);
            Edit1.Clear();
        }
        
        public void Button1Click(object Sender)
        {
            if (ListBox1.ItemIndex < 0)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Nie zaznaczona żadnego adresu!");
            }
            else
            {
                try
                {
                    // The selected list entry's text is used directly as the host address.
                    IdTCPClient1.Host = ListBox1.Items[ListBox1.ItemIndex];
                    IdTCPClient1.Connect();
                    ListBox2.Items.Add("Połączono z " + IdTCPClient1.Host);
                }
                catch (System.Exception E)
                {
                    Borland.Vcl.Units.Dialogs.ShowMessage(E.Message);
                }
            }
        }
        
        public void WyslijWiadomosc(IdTCPClient.TIdTCPClient TCPKlient, string kto, string tekst)
        {
            if (TCPKlient.Connected())
            {
                // The name from Edit3 appears only in the local echo. When the client is not
                // connected nothing is shown or sent, yet both callers still clear Edit1, so the
                // typed text is lost.
                ListBox2.Items.Add(kto + ": " + tekst);
                TCPKlient.Socket.WriteLn(tekst);
            }
        }
        
        public TForm1(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TForm1(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy) : 
                base(AOwner, Dummy)
        {
        }
    }
}
