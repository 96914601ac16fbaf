/*
 * Creates the form, initializes Direct3D on it, then keeps redrawing and handling window messages
 * until the form is closed.
 */
namespace MDXPrzyklad4.Units
{
	using System;
	using System.Windows.Forms;
	using Microsoft.DirectX;
	using Microsoft.DirectX.Direct3D;

	public sealed class MDXPrzyklad4
	{
		[STAThread]
		public static void Main()
		{
			global::WinForm.TWinForm form;
			form = new global::WinForm.TWinForm();
			if (!form.InicjujGrafike())
			MessageBox.Show("Inicjacja Direct3D nie powiodła się!");
			else
			{
				form.Show();
				while (form.Created)
				{
					form.Rysuj();
					// Processes pending window messages, which lets the form close and end the
					// loop.
					Application.DoEvents();
				}
			}
		}
	}
}
