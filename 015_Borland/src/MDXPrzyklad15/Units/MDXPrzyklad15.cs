/*
 * Creates the form, shows an error box if InicjujGrafike returns false, and otherwise shows it and
 * calls Rysuj repeatedly until the form is closed.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Borland.Delphi;

namespace MDXPrzyklad15.Units {
  sealed public class MDXPrzyklad15
  {
    [STAThread]
    static public void ap()
    {
      WinForm.TWinForm MojaForma;
      MojaForma = new WinForm.TWinForm();

      if (!MojaForma.InicjujGrafike())
      {
        MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
      }
      else
      {
        MojaForma.Show();
        while (MojaForma.Created)
        {
          MojaForma.Rysuj();
          // Processes pending window messages each pass, so the form responds and can close, which
          // ends the loop.
          Application.DoEvents();
        }
      }
    }

  }
}
