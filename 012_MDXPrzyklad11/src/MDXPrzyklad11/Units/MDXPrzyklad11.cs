/*
 * Creates the window and, if InicjujGrafike succeeds, shows it and calls Rysuj repeatedly until it
 * closes; otherwise it reports the failure.
 */
namespace MDXPrzyklad11.Units
{
	using System;
	using System.Windows.Forms;
	using Microsoft.DirectX;
	using Microsoft.DirectX.Direct3D;

	public sealed class MDXPrzyklad11
	{
		[STAThread]
		public static void  Main()
		{
			WinForm.TWinForm OknoAplikacji = new WinForm.TWinForm();
			
			if (!OknoAplikacji.InicjujGrafike()) 
			{
				System.Windows.Forms.MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
			}
			else
			{				
				OknoAplikacji.Show();
				while (OknoAplikacji.Created)
				{
					OknoAplikacji.Rysuj();
					// Handling window messages each pass keeps the form responsive, and closing it
					// clears Created, which ends the loop.
					System.Windows.Forms.Application.DoEvents();
				}
			}
		}
	}
}
