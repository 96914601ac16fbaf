/*
 * Creates the form, runs its Direct3D initialization (showing a message box if it fails), then
 * repeatedly calls Rysuj and pumps window messages while the form exists.
 */
namespace MDXPrzyklad8.Units
{

using WinForm;

public sealed class MDXPrzyklad8
{
    [System.STAThread]
    public static void Main()
    {
        TWinForm Form = new TWinForm();
        if (Form.InicjujGrafike() == false)
        {
            System.Windows.Forms.MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
        }
        else
        {
            Form.Show();
            // Show is non-modal, so this loop drives the program. DoEvents lets the window handle
            // input and closing, which ends the loop.
            while (Form.Created)
            {
                Form.Rysuj();
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}

}
