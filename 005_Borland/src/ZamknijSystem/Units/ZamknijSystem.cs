/*
 * Logs off, shuts down or restarts Windows through ExitWindowsEx, passing the caller's action
 * flags through unchanged. On NT platforms a shutdown-type action first enables
 * SeShutdownPrivilege on the process token, calls ExitWindowsEx, then disables the privilege and
 * closes the token. Each failure is reported to the user in a message dialog.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace ZamknijSystem.Units
{
	public sealed class ZamknijSystem
	{
		static ZamknijSystem()
		{
			// The Delphi and VCL units used below are initialized first, so their static state is
			// ready before any method here runs.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Dialogs).TypeHandle);
			Inicjalizacja();
		}
		
		/// <summary>
		/// Returns true only when ExitWindowsEx reports success; privilege errors show a message
		/// but do not change the result.
		/// </summary>
		public static bool ZamknijSystem1(int Action)
		{
			bool result;
			int TokenHandle = 0;
			_TOKEN_PRIVILEGES TokenPrivileges = new _TOKEN_PRIVILEGES();
			TokenPrivileges.__Initialize__();
			uint ReturnLength = 0;
			// Only exact matches skip the privilege step: EWX_SHUTDOWN | EWX_FORCE (1 | 4 = 5)
			// matches none of these and goes on to the token path.
			if (Action == Borland.Vcl.Units.Windows.EWX_LOGOFF
				|| Action == Borland.Vcl.Units.Windows.EWX_FORCE
				|| Action == Borland.Vcl.Units.Windows.EWX_FORCEIFHUNG)
			{
				result = (int) Borland.Vcl.Units.Windows.ExitWindowsEx((uint) Action, 0U) != 0;
			}
			else if (Borland.Vcl.Units.SysUtils.Win32Platform != Borland.Vcl.Units.Windows.VER_PLATFORM_WIN32_NT)
			{
				// Platforms other than NT have no token privileges, so the call is made directly.
				result = (int) Borland.Vcl.Units.Windows.ExitWindowsEx((uint) Action, 0U) != 0;
			}
			else if (Borland.Vcl.Units.Windows.OpenProcessToken(Borland.Vcl.Units.Windows.GetCurrentProcess(), Borland.Vcl.Units.Windows.TOKEN_QUERY | Borland.Vcl.Units.Windows.TOKEN_ADJUST_PRIVILEGES, ref TokenHandle) == (Borland.Delphi.LongBool) 0)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Nie udało się otworzyć tokenu procesu");
				result = false;
			}
			else
			{
				long luid;
				Borland.Vcl.Units.Windows.LookupPrivilegeValue(null, "SeShutdownPrivilege", out luid);
				TokenPrivileges.PrivilegeCount = 1U;
				TokenPrivileges.Privileges[0].Luid = luid;
				TokenPrivileges.Privileges[0].Attributes = Borland.Vcl.Units.Windows.SE_PRIVILEGE_ENABLED;
				// AdjustTokenPrivileges can succeed without assigning the privilege, so the
				// outcome is read from GetLastError.
				Borland.Vcl.Units.Windows.AdjustTokenPrivileges(TokenHandle, (Borland.Delphi.LongBool) 0, ref TokenPrivileges, 0U, IntPtr.Zero, ref ReturnLength);
				if (Borland.Vcl.Units.Windows.GetLastError() != Borland.Vcl.Units.Windows.ERROR_SUCCESS)
				{
					Borland.Vcl.Units.Dialogs.ShowMessage("Przyznanie uprawnienia nie powiodlo sie.");
				}
				// The shutdown is still attempted even if enabling the privilege failed.
				bool Zamknieto = (int) Borland.Vcl.Units.Windows.ExitWindowsEx((uint) Action, 0U) != 0;
				if (!Zamknieto)
				{
					Borland.Vcl.Units.Dialogs.ShowMessage("Zamknięcie systemu nie jest możliwe - być może nie posiadasz odpowiednich uprawnień.");
				}
				// Attributes of zero disable the privilege again, leaving the token as it was.
				TokenPrivileges.Privileges[0].Attributes = 0U;
				Borland.Vcl.Units.Windows.AdjustTokenPrivileges(TokenHandle, (Borland.Delphi.LongBool) 0, ref TokenPrivileges, 0U, IntPtr.Zero, ref ReturnLength);
				if (Borland.Vcl.Units.Windows.GetLastError() != Borland.Vcl.Units.Windows.ERROR_SUCCESS)
				{
					Borland.Vcl.Units.Dialogs.ShowMessage("Odebranie uprawnienia nie powiodlo sie.");
				}
				// The token opened above is closed again.
				Borland.Vcl.Units.Windows.CloseHandle(TokenHandle);
				result = Zamknieto;
			}
			return result;
		}
		
		public static void Inicjalizacja()
		{
		}
	}
}
namespace Unit1
{
	[global::Borland.Delphi.TUnitName("Unit1")]
	public class TForm1 : TForm
	{
	}
}
