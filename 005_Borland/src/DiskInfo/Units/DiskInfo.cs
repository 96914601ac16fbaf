/*
 * Queries Windows about one drive and writes the results into a TDiskInfoStruct passed by
 * reference. It resets every field, classifies the drive with GetDriveType, then reads sizes with
 * GetDiskFreeSpaceEx and the label, serial number and file system with GetVolumeInformation,
 * stopping early when a step shows the drive cannot be read.
 */
using System;
using System.Text;
using ColorProgressBar.Units;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Windows;

namespace DiskInfo.Units {
	/// <summary>
	/// Routines for DiskInfo.pas
	/// </summary>
	public sealed class DiskInfo {
		public static bool PobierzInformacjeODysku(char literaDysku, ref TDiskInfoStruct diskInfo) {
			bool result = default;
			
			// All fields are reset first because the same struct is reused across calls, so
			// nothing from an earlier drive survives an early return.
			diskInfo.literaDysku = UpCase(literaDysku);
			diskInfo.czyDyskDostepny = true;
			diskInfo.typDysku = 0;
			diskInfo.typDyskuOpis = "";
			diskInfo.calkowitaPrzestrzen = 0;
			diskInfo.wolnaPrzestrzen = 0;
			diskInfo.zajetaPrzestrzen = 0;
			diskInfo.wolnaPrzestrzenUlamek = 0;
			diskInfo.wolnaPrzestrzenProcenty = 0;
			diskInfo.nazwaDysku = "";
			diskInfo.numerSeryjnyDysku = 0;
			diskInfo.nazwaFAT = "";
			diskInfo.maksymalnaDlugoscPlikuLubKatalogu = 0;
			diskInfo.maksymalnaDlugoscSciezki = 0;
			// Builds the root path, e.g. 'd' gives D:\ as the argument for every API call below.
			string driveletter = UpCase(diskInfo.literaDysku) + ":\\";
			diskInfo.typDysku = (int)(GetDriveType(driveletter));
			// Unknown drives and those without a root directory are marked unavailable and end the
			// method with false; every other code, including unrecognized ones, goes on to the
			// size query.
			switch (diskInfo.typDysku) {
				case DRIVE_UNKNOWN:
					diskInfo.typDyskuOpis = "Napęd nie istnieje";
					diskInfo.czyDyskDostepny = false;
					break;
				case DRIVE_NO_ROOT_DIR:
					diskInfo.typDyskuOpis = "Dysk nie jest sformatowany";
					diskInfo.czyDyskDostepny = false;
					break;
				case DRIVE_REMOVABLE:
					diskInfo.typDyskuOpis = "Dysk wymienny";
					break;
				case DRIVE_FIXED:
					diskInfo.typDyskuOpis = "Dysk lokalny";
					break;
				case DRIVE_REMOTE:
					diskInfo.typDyskuOpis = "Dysk sieciowy";
					break;
				case DRIVE_CDROM:
					diskInfo.typDyskuOpis = "Płyta CDROM";
					break;
				case DRIVE_RAMDISK:
					diskInfo.typDyskuOpis = "RAM Drive";
					break;
				default:
					diskInfo.typDyskuOpis = "Typ dysku nierozpoznany";
					break;
			};
			if (!diskInfo.czyDyskDostepny) {
				result = false;
				return result;
			}

			int win32api_call_result;

			long dostepnaPrzestrzenUnused;

			// The first out value, bytes available to the caller, is discarded; total and free
			// byte counts go straight into the struct.
			win32api_call_result = (int)(GetDiskFreeSpaceEx(driveletter, out dostepnaPrzestrzenUnused, out diskInfo.calkowitaPrzestrzen, out diskInfo.wolnaPrzestrzen));
			result = (win32api_call_result != 0);
			diskInfo.zajetaPrzestrzen = diskInfo.calkowitaPrzestrzen - diskInfo.wolnaPrzestrzen;
			// Example: 2 free of 3 total bytes gives fraction 0.6667 and 67 percent; a zero total
			// would divide by zero, so it is handled like a failed call.
			if (result && (diskInfo.calkowitaPrzestrzen != 0)) {
				diskInfo.wolnaPrzestrzenUlamek = (double)diskInfo.wolnaPrzestrzen / diskInfo.calkowitaPrzestrzen;
				diskInfo.wolnaPrzestrzenProcenty = (uint)(Math.Round(100.0 * diskInfo.wolnaPrzestrzenUlamek));
			}
			else {
				diskInfo.wolnaPrzestrzenUlamek = 0;
				diskInfo.wolnaPrzestrzenProcenty = 0;
				diskInfo.czyDyskDostepny = false;
				result = false;
				return result;
			}

			uint statusFlag;

			StringBuilder nazwa = new StringBuilder(261);
			StringBuilder systemplikow = new StringBuilder(261);

			// Both 261-character buffers pass their capacity as size; this call's success alone
			// now decides the method's result.
			win32api_call_result = (int)(GetVolumeInformation(driveletter, nazwa, (uint)(nazwa.Capacity), out diskInfo.numerSeryjnyDysku, out diskInfo.maksymalnaDlugoscPlikuLubKatalogu, out statusFlag, systemplikow, (uint)(systemplikow.Capacity)));
			result = (win32api_call_result != 0);
			diskInfo.nazwaDysku = nazwa.ToString();
			diskInfo.nazwaFAT = systemplikow.ToString();
			// Assigned even when GetVolumeInformation failed.
			diskInfo.maksymalnaDlugoscSciezki = 260;
			return result;
		}
	}
}
