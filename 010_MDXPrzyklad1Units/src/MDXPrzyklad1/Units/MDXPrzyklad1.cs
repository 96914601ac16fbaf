/*
 * Starts the program: initializes the form's graphics, then redraws in a loop while the form
 * exists, instead of calling Application.Run.
 */
using System;
using System.Windows.Forms;
using WinForm;

namespace MDXPrzyklad1.Units
{
  public sealed class MDXPrzyklad1
  {
    [STAThread]
    public static void Main()
    {
      TWinForm form = new TWinForm();
      if (!form.InicjujGrafike())
      {
        MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
      }
      else
      {
        form.Show();

        while (form.Created)
        {
          form.Rysuj();
          // Pumps window messages, so the form can close and end the loop.
          Application.DoEvents();
        }
      }

    }
  }
}
