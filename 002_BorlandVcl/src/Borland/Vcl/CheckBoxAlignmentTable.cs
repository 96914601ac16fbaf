/*
 * Holds a static 2×2 table of check box alignment values, built once in the static constructor
 * after the StdCtrls unit is initialized.
 */
namespace Borland.Vcl
{
	//namespaces
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using Microsoft.Win32;
	
	//structs
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
	internal struct CheckBoxAlignmentTable
	{
		/// <summary>
		/// Diagonal entries are 32 and the others 0.
		/// </summary>
		internal static readonly uint[,] CheckBoxAlignments;
		
		static CheckBoxAlignmentTable()
		{
			// Runs the StdCtrls class constructor first; the runtime runs it at most once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			//static initializers
			CheckBoxAlignments = new uint[2,2] {{32, 0},{0, 32}};
		}
	}
}
