/*
 * Main form that downloads over HTTP with a progress bar. On creation it fetches the address in
 * Edit1 as text and shows a message unless the reply is exactly "1". Button1 downloads the same
 * address into memory and saves it to the path in Edit2. During a transfer, the work-begin handler
 * sets the progress bar's maximum and the work handler moves its position.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using IdHTTP;
using IdComponent;
using IdBaseComponent;

namespace Unit1
{
    [TUnitName("Unit1")]
    public partial class TForm1 : TForm
    {
        public TEdit Edit1;
        public TIdHTTP HttpClient;
        public TButton Button1;
        public TEdit Edit2;
        public TLabel Label1;
        public TProgressBar ProgressBar1;
        public TLabel Label2;
        public void IdHTTP1Work(object ASender, TWorkMode AWorkMode, Int32 AWorkCount)
        {
            // AWorkCount is used directly as the position, so it is read against the maximum set
            // in HttpClientWorkBegin.
            ProgressBar1.Position = AWorkCount;
            // Pumps pending window messages so the bar repaints while the blocking Get call is
            // still running.
            Forms.Application.ProcessMessages();
        }

        public void HttpClientWorkBegin(object ASender, TWorkMode AWorkMode, Int32 AWorkCountMax)
        {
            ProgressBar1.Max = AWorkCountMax;
        }

        public void Button1Click(object Sender) { 
            // Disabled for the whole download, and the finally block turns it back on even when
            // Get or SaveToFile throws.
            Button1.Enabled = false;
            try
            {
                TMemoryStream tplik = new TMemoryStream();
                // The whole response is held in memory before anything is written to the file.
                HttpClient.Get(Edit1.Text, tplik);
                tplik.SaveToFile(Edit2.Text);
            }
            finally
            {
                Button1.Enabled = true;
            }
        }

        public void FormCreate(object Sender) {
            try {
                string ver = HttpClient.Get(Edit1.Text);
                // Ordinal comparison, so "1.0" or "1 " with trailing whitespace also counts as
                // different and triggers the message.
                if (System.String.CompareOrdinal(ver, "1") != 0)
                {
                    Dialogs.ShowMessage("Istnieje nowsza wersja programu o numerze: " + ver);
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a network or HTTP error, is shown to the user and not
                // rethrown.
                Dialogs.ShowMessage(e.Message);
            }
        }

        static TForm1()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit1.Units.Unit1).TypeHandle);
        }

        public TForm1(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TForm1(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(__n42ae3995bb5a27f8201ec102))] __n42ae3995bb5a27f8201ec102 Marker) : base(AOwner, Dummy, Marker)
        {
        }
    }
}
