/*
 * Its static constructor first forces the static constructor of Borland.Delphi.Units.System to
 * run, then calls the empty InitUnit; TWinForm's static constructor triggers this class.
 */
namespace WinForm.Units
{
	using Borland.Delphi;
	using Borland.Delphi.Units;
	
	using System.Resources;
	using System.Windows.Forms;
	using Microsoft.DirectX;
	using Microsoft.DirectX.Direct3D;
	
	
	/*------------------ WinForm ------------------*/
	public sealed class WinForm
	{
		static WinForm()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			InitUnit();
		}
		
		public static void InitUnit()
		{
		}
		
		private sealed class WinFormLocals
		{
			WinFormLocals()
			{
			}
			
			private global::WinForm.TWinForm TWinForm;
		}
	}
}
