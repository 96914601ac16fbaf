/*
 * Builds the form, shows an error if its graphics setup fails, and otherwise redraws it
 * continuously until the window closes.
 */
using System;
using System.Windows.Forms;

namespace MDXPrzyklad9.Units
{
	public sealed class MDXPrzyklad9
	{
		[STAThread]
    public static void Main()
    {
      WinForm.TWinForm form = new WinForm.TWinForm();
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
          // Handling pending messages here lets input and closing work; once the form is
          // destroyed, Created turns false and the loop ends.
          Application.DoEvents();
        };
      };
    }
	}
}
