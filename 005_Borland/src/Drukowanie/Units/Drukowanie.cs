/*
 * Sends output to a printer in three ways: as text lines drawn on the printer canvas with
 * automatic page breaks, as one graphic stretched into the page inside a fixed margin, or as raw
 * lines written straight to the LPT1 device as a text file. The two Drukuj overloads show a print
 * dialog first unless domyslnaDrukarka is true, and they return without printing if the dialog is
 * cancelled. All drawing goes through the shared Printers.Printer() object, between BeginDoc and
 * EndDoc.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Drukowanie.Units
{
    public sealed class Drukowanie
   {
      /// <summary>
      /// Runs the class constructors of the units this one uses, so their setup is done before
      /// Inicjalizacja is called.
      /// </summary>
      static Drukowanie()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Printers).TypeHandle);
         Inicjalizacja();
      }

      /// <summary>
      /// Returns the number of pages started, or 0 when the dialog is cancelled. The row height is
      /// taken from the tallest line in tekst, so every row gets the same spacing.
      /// </summary>
      public static int Drukuj(TStrings tekst, TFont czcionka, bool domyslnaDrukarka)
      {
         int Drukuj_result = default;
         TPrinter Prn = default;
         int Row = default;
         int IleLinii = default;
         int i = default;
         int RowDelta = default;
         TPrintDialog PrintDlg = default;
         int PageLen = default;

         Drukuj_result = 0;
         if (!domyslnaDrukarka)
         {
            PrintDlg = new TPrintDialog(null);
            if (!(PrintDlg.Execute()))
            {
               return Drukuj_result;
            }
         }
         Prn = Printers.Printer();
         Prn.Canvas.Font = czcionka;
         // Row only ever grows from here, so it is never lower than the height of "A", even when
         // the lines are empty or short.
         Row = Prn.Canvas.TextHeight("A");
         for (i = 0; i <= tekst.Count - 1; i++)
         {
            if (Prn.Canvas.TextHeight(tekst.get_Strings(i)) > Row)
            {
               Row = Prn.Canvas.TextHeight(tekst.get_Strings(i));
            }
         }
         // Spacing is one and a half row heights in integer arithmetic. For example, a Row of 40
         // gives a RowDelta of 60.
         RowDelta = 3 * Row / 2;
         Prn.Canvas.Pen.Color = czcionka.Color;
         // The usable width is the page width less a 1000-unit margin on each side, which matches
         // the x offset of 1000 used by TextOut.
         PageLen = Prn.PageWidth - 1000 - 1000;
         for (i = 0; i <= tekst.Count - 1; i++)
         {
            // An overlong line only triggers a message with its zero-based index, and printing
            // still goes ahead.
            if (Prn.Canvas.TextWidth(tekst.get_Strings(i)) > PageLen)
            {
               Dialogs.ShowMessage(string.Concat("Linia ", SysUtils.IntToStr(i), " jest dłuższa niż szerokość strony"));
            }
         }
         Prn.BeginDoc();
         IleLinii = 0;
         // The first page is counted before any line is drawn.
         Drukuj_result = 1;
         for (i = 0; i <= tekst.Count - 1; i++)
         {
            Prn.Canvas.TextOut(1000, 1000 + IleLinii * RowDelta, tekst.get_Strings(i));
            IleLinii++;
            // The page breaks when the next row would start at or below the bottom margin. For
            // example, with a PageHeight of 7000 and a RowDelta of 60 the limit is 6000, which is
            // reached when IleLinii becomes 84, so 84 lines fit on each page.
            if (1000 + IleLinii * RowDelta >= Prn.PageHeight - 1000)
            {
               IleLinii = 0;
               Prn.NewPage();
               Drukuj_result++;
            }
         }
         Prn.EndDoc();

         return Drukuj_result;
      }

      /// <summary>
      /// Prints one graphic inside the page less a 1000-unit margin. When zachowajProporcje is
      /// true, one side of that box is shrunk so the image keeps its width-to-height ratio.
      /// </summary>
      public static void Drukuj(TGraphic obraz, bool zachowajProporcje, bool domyslnaDrukarka)
      {
         double OAspectRatio = default;
         double BoundsAspectRatio = default;
         TRect Bounds = default;
         TPrintDialog PrintDlg = default;

         if (!domyslnaDrukarka)
         {
            PrintDlg = new TPrintDialog(null);
            if (!(PrintDlg.Execute()))
            {
               return;
            }
         }
         OAspectRatio = (double)obraz.Width / (double)obraz.Height;
         Bounds.Left = 1000;
         Bounds.Right = Printers.Printer().PageWidth - 1000;
         Bounds.Top = 1000;
         Bounds.Bottom = Printers.Printer().PageHeight - 1000;
         BoundsAspectRatio = (double)(Bounds.Right - Bounds.Left) / (double)(Bounds.Bottom - Bounds.Top);
         if (zachowajProporcje)
         {
            // A relatively wider image keeps the full width and gets a reduced height; otherwise
            // the full height is kept and the width is reduced. For example, a 400x200 image
            // (ratio 2) in a 4000x6000 box (ratio about 0.67) gets Bottom = 1000 + 4000 / 2 =
            // 3000.
            if (OAspectRatio > BoundsAspectRatio)
            {
               Bounds.Bottom = Bounds.Top + (int)System.Math.Round((Bounds.Right - Bounds.Left) / OAspectRatio);
            }
            else
            {
               Bounds.Right = Bounds.Left + (int)System.Math.Round((Bounds.Bottom - Bounds.Top) * OAspectRatio);
            }
         }
         Printers.Printer().BeginDoc();
         Printers.Printer().Canvas.TextOut(0, 0, "");
         Printers.Printer().Canvas.StretchDraw(Bounds, obraz);
         Printers.Printer().EndDoc();
      }

      /// <summary>
      /// Writes each line of tekst, followed by a line break, to the LPT1 device, with no dialog
      /// and no fonts. CheckInOutRes after each I/O step turns a failed operation into an
      /// exception, and the finally block closes the device even in that case.
      /// </summary>
      public static void DrukujTekstowo(TStrings tekst)
      {
         int i = default;
         Text UDruku = default;

         Borland.Delphi.Units.System.AssignFile(ref UDruku, "LPT1");
         Borland.Delphi.Units.System.Rewrite(UDruku);
         Borland.Delphi.Units.System.CheckInOutRes();
         try
         {
            for (i = 0; i <= tekst.Count - 1; i++)
            {
               UDruku.WriteWideString(tekst.get_Strings(i), 0).WriteLn();
               Borland.Delphi.Units.System.CheckInOutRes();
            }
         }
         finally
         {
            Borland.Delphi.Units.System.CloseFile(UDruku);
            Borland.Delphi.Units.System.CheckInOutRes();
         }
      }

      public static void Inicjalizacja()
      {
      }
   }
}
