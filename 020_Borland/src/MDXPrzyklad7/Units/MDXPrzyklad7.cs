/*
 * Shows a form that draws with Direct3D, redrawing and processing window messages in a loop until
 * the form closes; if graphics setup fails, it shows an error instead.
 */
using System;
using System.Windows.Forms;
using WinForm.Units;

namespace MDXPrzyklad7.Units {
  public sealed class MDXPrzyklad7 {

    static MDXPrzyklad7() {
      // Runs both units' static constructors before Main uses the form.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
    }

    [STAThread]
    public static void Main() {
      WinForm.TWinForm form = new WinForm.TWinForm();
      if (!form.InicjujGrafike()) {
        MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
      } else {
        form.Show();
        // Created becomes false once the window is destroyed, ending the loop; DoEvents lets input
        // and close requests through between frames.
        while (form.Created) {
          form.Rysuj();
          Application.DoEvents();
        }
      }
    }
  }

}
