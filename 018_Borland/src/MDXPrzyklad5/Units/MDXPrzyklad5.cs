/*
 * Shows the form and repeatedly calls its Rysuj method while pumping window messages, but only if
 * InicjujGrafike succeeds; otherwise it shows an error message and exits.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MDXPrzyklad5.Units
{
    public sealed class MDXPrzyklad5
    {
        [STAThread]
        public static void Main()
        {
            WinForm.TWinForm form = new WinForm.TWinForm();
            if (form.InicjujGrafike() == false)
                MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
            else
            {
                form.Show();
                // Created turns false once the window is destroyed, which ends the loop; DoEvents
                // handles pending messages between frames, including the close.
                while (form.Created)
                {
                    form.Rysuj();
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Runs both unit types' static constructors before Main.
        /// </summary>
        static MDXPrzyklad5()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
        }
    }
}
