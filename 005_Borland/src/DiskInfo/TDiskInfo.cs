/*
 * Holds a snapshot of one drive's properties: TDiskInfo keeps a drive letter and a TDiskInfoStruct
 * that DiskInfo.PobierzInformacjeODysku fills. Every change of the letter, including the one in
 * the constructor, goes through SetLiteraDysku, so the letter and the snapshot are refreshed
 * together, and reading Informacje never queries the drive again. The remaining methods pass
 * class-introspection calls on to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Resources;
using ColorProgressBar.Units;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Classes;
using static Borland.Vcl.Units.Controls;
using static Borland.Vcl.Units.ExtCtrls;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.StdCtrls;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Windows;
using static DiskInfo.Units.DiskInfo;

namespace DiskInfo {
	/// <summary>
	/// Routines for DiskInfo.pas
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct TDiskInfoStruct {
		#pragma warning disable 649
		/// <summary>
		/// Stored upper-cased by PobierzInformacjeODysku, so 'd' becomes 'D'.
		/// </summary>
		public char literaDysku;
		/// <summary>
		/// False when the drive type is unknown or has no root directory, or when the free-space
		/// query fails or reports zero total bytes.
		/// </summary>
		public bool czyDyskDostepny;
		public int typDysku;
		public string typDyskuOpis;
		public long calkowitaPrzestrzen;
		public long wolnaPrzestrzen;
		public long zajetaPrzestrzen;
		public double wolnaPrzestrzenUlamek;
		public uint wolnaPrzestrzenProcenty;
		public string nazwaDysku;
		public uint numerSeryjnyDysku;
		public string nazwaFAT;
		public uint maksymalnaDlugoscPlikuLubKatalogu;
		/// <summary>
		/// Set to the fixed value 260 rather than read from the volume.
		/// </summary>
		public uint maksymalnaDlugoscSciezki;
		#pragma warning restore 649
	}

	/// <summary>
	/// Routines for DiskInfo.pas
	/// </summary>
	public partial class TDiskInfo {
		internal char FLiteraDysku;
		internal TDiskInfoStruct FInformacje;
		/// <summary>
		/// The letter is stored before the query so the field and the snapshot agree; the Boolean
		/// the query returns is not stored, so callers read the outcome from FInformacje.
		/// </summary>
		internal void SetLiteraDysku(char ALiteraDysku)
		{
			FLiteraDysku = ALiteraDysku;
			PobierzInformacjeODysku(FLiteraDysku, ref FInformacje);
		}

		public TDiskInfo([DefaultParameterValue('c')] char ALiteraDysku) : base() {
			SetLiteraDysku(ALiteraDysku);
		}

		[Browsable(true), DefaultValue('c')]
		public char LiteraDysku {
			get {
				return FLiteraDysku;
			}
			set {
				SetLiteraDysku(value);
			}
		}

		[Browsable(true)]
		public TDiskInfoStruct Informacje {
			// Returns a copy because TDiskInfoStruct is a struct; changing that copy leaves
			// FInformacje as it was.
			get {
				return FInformacje;
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		public __na21253d601aa31a4612b438b ClassType() {
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TDiskInfoMeta Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TDiskInfoMeta Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static __na21253d601aa31a4612b438b ClassParent(TDiskInfoMeta Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TDiskInfoMeta Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TDiskInfoMeta Self, __na21253d601aa31a4612b438b AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TDiskInfoMeta Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TDiskInfoMeta Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
