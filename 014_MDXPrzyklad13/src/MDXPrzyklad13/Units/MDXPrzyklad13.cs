/*
 * Entry point that runs the Delphi and WinForm units' static setup, creates the form and, if its
 * Direct3D setup succeeds, calls Rysuj in a loop for as long as the window exists.
 */
using System;
using System.Windows.Forms;
using WinForm;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace MDXPrzyklad13
{
  namespace Units
  {

    public  sealed class MDXPrzyklad13
    {

      static MDXPrzyklad13()
      {
        RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
      }

      [STAThread]
      public static void ap()
      {
        TWinForm winForm = new TWinForm();
        if (!winForm.InicjujGrafike())
        {
          MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
        }
        else
        {
          winForm.Show();
          while (winForm.Created)
          {
            winForm.Rysuj();
            // Handles pending window messages between frames; without it the form could not
            // process closing, so Created would stay true and the loop would not end.
            Application.DoEvents();
          }
        }
      }
    }
  }
}
