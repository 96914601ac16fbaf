/*
 * Supplies TDiskInfo's class-reference type, TDiskInfoMeta, which records TDiskInfo as its
 * instance type and creates TDiskInfo objects through __n44d8890f883820620ec58307. Its static
 * constructor builds one instance of itself, then forces TDiskInfo's static constructor to run.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using DiskInfo.Units;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Windows;
using static DiskInfo.Units.DiskInfo;

namespace DiskInfo {
	/// <summary>
	/// Routines for DiskInfo.pas
	/// </summary>
	[TUnitNameAttribute("DiskInfo")]
	public partial class TDiskInfo {
		[CLSCompliant(false), ComVisible(false)]
		public class TDiskInfoMeta : __na21253d601aa31a4612b438b {
			public TDiskInfoMeta() : base() {
				FInstanceTypeHandle = typeof(TDiskInfo).TypeHandle;
			}

			static TDiskInfoMeta() {
				i = new TDiskInfo.TDiskInfoMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TDiskInfo).TypeHandle);
			}

			/// <summary>
			/// Uses 'c' when the caller omits the letter; the new object reads that drive at once
			/// in its constructor.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307([DefaultParameterValue('c')] char ALiteraDysku) {
				return new TDiskInfo(ALiteraDysku);
			}
		}
	}
}
