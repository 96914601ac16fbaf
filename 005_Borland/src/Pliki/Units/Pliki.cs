/*
 * Provides text-file helpers and a directory-tree filler for a TTreeView. ZapiszDoPlikuTekstowego
 * and CzytajZPlikuTekstowego move a list of lines to and from a text file, one line per entry,
 * using the Delphi text-file routines with an I/O check after each step and a finally block that
 * closes the file. ZapelnijDrzewo walks a folder recursively with FindFirst and FindNext and adds
 * one node for each subfolder and, optionally, one for each file. ZapelnijDrzewoWatek holds the
 * same arguments that ZapelnijDrzewo takes.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Pliki.Units
{
    public sealed class Pliki
   {
      /// <summary>
      /// Starts false; ZapelnijDrzewoWatek clears it when it starts and sets it once the tree is
      /// filled.
      /// </summary>
      public static bool ZapelnijDrzewoWatek_Zakonczony;
      /// <summary>
      /// Resets the completion flag to false before the dependent units are initialised.
      /// </summary>
      static Pliki()
      {
         ZapelnijDrzewoWatek_Zakonczony = false;
         RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
         Inicjalizacja();
      }

      /// <summary>
      /// Rewrite creates the file or truncates an existing one, so its previous contents are lost.
      /// Each entry of linie becomes one line.
      /// </summary>
      public static void ZapiszDoPlikuTekstowego(string nazwaPliku, TStrings linie)
      {
         int i = default;
         Text PliTxt = default;

         Borland.Delphi.Units.System.AssignFile(ref PliTxt, nazwaPliku);
         Borland.Delphi.Units.System.Rewrite(PliTxt);
         Borland.Delphi.Units.System.CheckInOutRes();
         try
         {
            for (i = 0; i <= linie.Count - 1; i++)
            {
               PliTxt.WriteWideString(linie.get_Strings(i), 0).WriteLn();
               Borland.Delphi.Units.System.CheckInOutRes();
            }
         }
         finally
         {
            Borland.Delphi.Units.System.CloseFile(PliTxt);
            Borland.Delphi.Units.System.CheckInOutRes();
         }
      }

      /// <summary>
      /// Returns a new TStringList, which the caller must free. Reset needs the file to exist, and
      /// if opening fails CheckInOutRes raises before any line is read.
      /// </summary>
      public static TStrings CzytajZPlikuTekstowego(string nazwaPliku)
      {
         TStrings CzytajZPlikuTekstowego_result = default(TStrings);
         Text PliTxt = default;
         string s = default;
         bool koniec = default;

         CzytajZPlikuTekstowego_result = new TStringList();
         Borland.Delphi.Units.System.AssignFile(ref PliTxt, nazwaPliku);
         Borland.Delphi.Units.System.Reset(PliTxt);
         Borland.Delphi.Units.System.CheckInOutRes();
         try
         {
            // A line is read before Eof is tested, so at least one entry is added once the file is
            // open.
            do
            {
               s = PliTxt.ReadWideString();
               PliTxt.ReadLn();
               Borland.Delphi.Units.System.CheckInOutRes();
               CzytajZPlikuTekstowego_result.Add(s);
               koniec = PliTxt.Eof();
               Borland.Delphi.Units.System.CheckInOutRes();
            }
            while (!koniec);
         }
         finally
         {
            Borland.Delphi.Units.System.CloseFile(PliTxt);
            Borland.Delphi.Units.System.CheckInOutRes();
         }
         return CzytajZPlikuTekstowego_result;
      }

      /// <summary>
      /// Adds the entries of katalog below wezel, recursing into each subfolder with the new child
      /// node as the parent. katalog must not be empty, because its last character is read to check
      /// for a trailing backslash.
      /// </summary>
      public static void ZapelnijDrzewo(TTreeView drzewo, TTreeNode wezel, string katalog, bool czyDodawacPliki, bool czyPosortowac)
      {
         bool WlasciwyWpis = default;
         bool JestKatalog = default;
         int DlKatalog = default;
         int I = default;
         TSearchRec SearchRec = default;
         TTreeNode wezel2 = default;

         DlKatalog = katalog.Length;
         // Strips one trailing backslash so the search pattern and child paths do not end up with
         // a doubled separator; "dir\" becomes "dir".
         if (katalog[DlKatalog - 1] == '\\')
         {
            katalog = katalog.Substring(0, DlKatalog - 1);
         }
         I = SysUtils.FindFirst(string.Concat(katalog, "\\*.*"), 63, ref SearchRec);
         // Without a parent node, a top-level node named after the last path component is created,
         // so every later entry has a parent.
         if (wezel == null)
         {
            wezel = drzewo.Items.AddNode(null, null, SysUtils.ExtractFileName(katalog), null, TNodeAttachMode.naAddChild);
         }
         if (I == 0)
         {
            do
            {
               WlasciwyWpis = true;
               JestKatalog = false;
               // Attribute bit 16 marks a folder.
               if ((SearchRec.Attr & 16) == 16)
               {
                  JestKatalog = true;
               }
               // Skips the current-directory and parent-directory entries, which would otherwise
               // make the recursion loop forever.
               if (SearchRec.Name == "." || SearchRec.Name == "..")
               {
                  WlasciwyWpis = false;
               }
               if (WlasciwyWpis)
               {
                  if (JestKatalog)
                  {
                     wezel2 = drzewo.Items.AddNode(null, wezel, SearchRec.Name, null, TNodeAttachMode.naAddChild);
                     ZapelnijDrzewo(drzewo, wezel2, string.Concat(katalog, "\\", SearchRec.Name), czyDodawacPliki, czyPosortowac);
                  }
                  else
                  {
                     if (czyDodawacPliki)
                     {
                        drzewo.Items.AddChild(wezel, SearchRec.Name);
                     }
                  }
               }
               I = SysUtils.FindNext(ref SearchRec);
            }
            while (I == 0);
         }
         // Releases the search handle whether or not FindFirst found anything.
         SysUtils.FindClose(ref SearchRec);
         // Sorting runs after all children are added, and after the recursive calls have already
         // sorted their own subtrees, so every level ends up ordered.
         if (czyPosortowac)
         {
            wezel.AlphaSort(false);
         }
      }

      #region TPlikRejestrowania

      public struct TPlikRejestrowania
      {
      }
      #endregion
      #region ZapelnijDrzewoWatek

      /// <summary>
      /// Bundles the parameters of ZapelnijDrzewo under the same names and types.
      /// </summary>
      public struct ZapelnijDrzewoWatek
      {
         public TTreeView drzewo;
         public TTreeNode wezel;
         public string Katalog;
         public bool czyDodawacPliki;
         public bool czyPosortowac;
      }
      #endregion

      public static void Inicjalizacja()
      {
      }
   }
}
