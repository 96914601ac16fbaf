/*
 * Runs the unit class constructors, builds the main form and sets up its graphics, exiting after a
 * message box if that fails, then calls Rysuj repeatedly until the form's window is gone.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MDXPrzyklad10.Units {
  public sealed class MDXPrzyklad10 {
    static MDXPrzyklad10() {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
    }

    [STAThread()]
    public static void Main() {
      WinForm.TWinForm mainForm = new WinForm.TWinForm();
      if (!mainForm.InicjujGrafike()) {
        MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
        return;
      }
      mainForm.Show();

      // Closing the form destroys its window, making Created false and ending the loop; DoEvents
      // keeps window messages processed between frames.
      while (mainForm.Created)
      {
        mainForm.Rysuj();
        Application.DoEvents();
      }
    }
  }
}
