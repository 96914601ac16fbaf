/*
 * Appends time-stamped lines to a text file, each tagged with the Windows user name read once when
 * the object is built.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Pliki.Units;

namespace Pliki
{
    [Borland.Delphi.TUnitName("Pliki")]
    public class TPlikRejestrowania
    {
        internal string nazwaPliku;
        
        internal string uzytkownik;
        
        public TPlikRejestrowania(string nazwaPliku) : base()
        {
            this.nazwaPliku = nazwaPliku;
            System.Text.StringBuilder szBuffer;
            uint nSize = 256;
            
            // GetUserName fills the buffer with up to nSize characters, so the 256 capacity is the
            // limit.
            szBuffer = new System.Text.StringBuilder((int)(nSize));
            Windows.GetUserName(szBuffer, ref nSize);
            uzytkownik = szBuffer.ToString();
        }
        
        public void Dopisz(string tekst)
        {
            string str = SysUtils.DateTimeToStr(SysUtils.Now());
            // Appends when the file exists and creates it otherwise; the writer is closed after
            // each line.
            bool dopisywac = SysUtils.FileExists(nazwaPliku);
            using (System.IO.StreamWriter f = new System.IO.StreamWriter(nazwaPliku, dopisywac, System.Text.Encoding.Default))
            {
                f.WriteLine(str + "  " + tekst + " (uzytkownik: " + uzytkownik + ")");
            }
        }
    }
}
