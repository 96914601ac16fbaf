/*
 * Creates the form and its Direct3D device, then renders one frame per pass until the window is
 * closed; if setup fails, only a message is shown.
 */
namespace MDXPrzyklad12.Units
{
    public sealed class MDXPrzyklad12
    {
        [System.STAThreadAttribute]
        public static void Main()
        {
            WinForm.TWinForm WinForm = new WinForm.TWinForm();
            if (!WinForm.InicjujGrafike())
            {
                System.Windows.Forms.MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
            }
            else
            {
                WinForm.Show();
                while (WinForm.Created)
                {
                    WinForm.Rysuj();
                    // Handles queued window messages between frames.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }
    }
}
