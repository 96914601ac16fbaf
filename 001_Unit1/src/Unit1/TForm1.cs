/*
 * Main window of a small mail sender. Button2Click lets the user collect file paths in ListBox1.
 * Button1Click copies the server, sender, two recipients, subject and body from the edits into the
 * message component, rebuilds its attachments from the list, then connects, sends and reports the
 * outcome in Memo2.
 */
namespace Unit1
{
    using System;
    using Borland.Vcl;
    using IdMessage;
    using IdSMTP;

    [Borland.Delphi.TUnitName("Unit1")]
    public partial class TForm1 : TForm
    {
        public TEdit Edit1;
        public TEdit Edit2;
        public TEdit Edit3;
        public TEdit Edit4;
        public TListBox ListBox1;
        public TMemo Memo1;
        public TButton Button1;
        public TGroupBox GroupBox1;
        public TEdit Edit5;
        public TMemo Memo2;
        public TLabel Label1;
        public TLabel Label2;
        public TLabel Label3;
        public TLabel Label4;
        public TLabel Label5;
        public TButton Button2;
        public TIdSMTP IdSMTP1;
        public TIdMessage IdMessage1;
        public TOpenDialog OpenDialog1;
        /// <summary>
        /// Adds the chosen path only when the dialog is confirmed; a file picked twice is listed
        /// twice and so attached twice.
        /// </summary>
        public void Button2Click(object Sender)
        {
            if (OpenDialog1.Execute())
            {
                ListBox1.Items.Add(OpenDialog1.FileName);
            }
        }

        public void Button1Click(object Sender)
        {
            // The host is read from Edit5 on every click, so a changed server applies to the next
            // send.
            IdSMTP1.Host = Edit5.Text;
            IdMessage1.From.Address = Edit1.Text;
            // Both recipient fields are joined with a comma; an empty field leaves an empty
            // entry, which the address list skips.
            IdMessage1.Recipients.EMailAddresses = Edit2.Text + "," + Edit3.Text;
            IdMessage1.Subject = Edit4.Text;
            IdMessage1.Body.Text = Memo1.Text;
            int first = 0;
            int last = ListBox1.Items.Count - 1;
            int index = first;
            IdAttachmentFile.TIdAttachmentFile attachment = null;
            // The parts of an earlier send are dropped, so each send carries the listed files once.
            IdMessage1.MessageParts.Clear();
            // With an empty list last is -1 and the loop is skipped. Otherwise last is raised to
            // Count so the loop stops after the final index; for example, three files give indexes
            // 0, 1 and 2.
            if (last >= index)
            {
                last++;
                do
                {
                    // Each attachment is created within MessageParts, and the variable keeps only
                    // the most recent one.
                    attachment = new IdAttachmentFile.TIdAttachmentFile(IdMessage1.MessageParts, ListBox1.Items[index]);
                    index++;
                } while (index != last);
            }

            try
            {
                IdSMTP1.Connect();
                IdSMTP1.Send(IdMessage1);
                Memo2.Lines.Add("Wiadomość wysłano");
            }
            catch (Exception ex)
            {
                // Errors go to the top of Memo2, while the success line is appended at the bottom.
                Memo2.Lines.Insert(0, "Błąd: " + ex.Message);
            }

            // Runs after success or failure, so a connection left open when Send threw is still
            // closed.
            if (IdSMTP1.Connected())
            {
                IdSMTP1.Disconnect();
            }

            // Stays null when the list was empty, so nothing is freed then.
            if (attachment != null)
            {
                attachment.Free();
            }
        }

        static TForm1()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit1.Units.Unit1).TypeHandle);
        }
        public TForm1(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        [Borland.Delphi.TIdentifier("CreateNew")]
        public TForm1(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((__n42ae3995bb5a27f8201ec102)0)] __n42ae3995bb5a27f8201ec102 Marker)
            : base(AOwner, Dummy, Marker)
        {
        }
    }
}
