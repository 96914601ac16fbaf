/*
 * Entry point: shows an error box if Direct3D setup fails, otherwise loops drawing one frame and
 * then handling window messages until the form is closed.
 */
namespace MDXPrzyklad2.Units;

public sealed class MDXPrzyklad2
{
    [System.STAThread]
    public static void Main()
    {
        WinForm.TWinForm forma = new WinForm.TWinForm();
        if (!forma.InicjujGrafike())
        {
            System.Windows.Forms.MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
        }
        else
        {
            forma.Show();
            while (forma.Created)
            {
                forma.Rysuj();
                // Handling messages here lets the window close, which ends the loop once Created
                // turns false.
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
