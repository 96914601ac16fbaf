using Borland.Delphi;
using System.Windows.Forms;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Pliki
{
    /// <summary>
    /// Worker that fills a tree node from a directory and is not kept by its creator:
    /// FreeOnTerminate means the object frees itself once Execute returns.
    /// </summary>
    [Borland.Delphi.TUnitName("Pliki")]
    public class ZapelnijDrzewoWatek : TThread
    {
        internal TTreeView drzewo;
        
        internal TTreeNode wezel;
        
        internal string katalog;
        
        internal bool czyDodawacPliki;
        
        internal bool czyPosortowac;
        
        /// <summary>
        /// The base is created suspended so every field below is set before Resume lets Execute
        /// read them.
        /// </summary>
        public ZapelnijDrzewoWatek(TTreeView drzewo, TTreeNode wezel, string katalog, bool czyDodawacPliki, bool czyPosortowac) : 
                base(true)
        {
            this.drzewo = drzewo;
            this.wezel = wezel;
            this.katalog = katalog;
            this.czyDodawacPliki = czyDodawacPliki;
            this.czyPosortowac = czyPosortowac;
            this.FreeOnTerminate = true;
            Pliki.Units.Pliki.ZapelnijDrzewoWatek_Zakonczony = false;
            Resume();
        }
        
        public override void Execute()
        {
            // The tree is given one color while it fills and another once filling is done, so the
            // state shows on screen. The tree belongs to the main thread, so each change to it runs
            // there through Synchronize.
            Synchronize(delegate { drzewo.Color = (TColor)(-16777196); });
            Synchronize(delegate { Pliki.Units.Pliki.ZapelnijDrzewo(drzewo, wezel, katalog, czyDodawacPliki, czyPosortowac); });
            // Set only after ZapelnijDrzewo returns, so readers of this flag see true only once
            // the fill is complete.
            Pliki.Units.Pliki.ZapelnijDrzewoWatek_Zakonczony = true;
            Synchronize(delegate { drzewo.Color = (TColor)(-16777211); });
        }
    }
}
