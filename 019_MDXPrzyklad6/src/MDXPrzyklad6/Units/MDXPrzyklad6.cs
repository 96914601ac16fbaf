/*
 * Sets up Direct3D on a form, then redraws and pumps messages until the form closes, or shows an
 * error if setup fails.
 */
namespace MDXPrzyklad6.Units
{
using System;
using System.Windows.Forms;
using WinForm;

public sealed class MDXPrzyklad6
{
	[STAThread]
	public static void Main()
	{
		TWinForm Form1;
		Form1 = new TWinForm();
		if (Form1.InicjujGrafike())
		{
			Form1.Show();
			while (Form1.Created)
			{
				Form1.Rysuj();
				Application.DoEvents();
			}
		}
		else
		{
			MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
		};
	}
}
}
