/*
 * Declares TForm1Meta, the class-reference type for TForm1, which records TForm1 as its instance
 * type and TForm's class reference as its parent. Its static constructor creates one instance of
 * itself and then runs TForm1's static constructor, and its two overrides create forms by passing
 * their arguments straight to the matching TForm1 constructors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Resources;
using DiskInfo.Units;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Classes;
using static Borland.Vcl.Units.Controls;
using static Borland.Vcl.Units.ExtCtrls;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.Menus;
using static Borland.Vcl.Units.StdCtrls;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Windows;

namespace Unit1 {
	/// <summary>
	/// Routines for SysInfo_Main.pas
	/// </summary>
	[TUnitNameAttribute("Unit1")]
	public partial class TForm1 : TForm {
		[CLSCompliant(false), ComVisible(false)]
		public class TForm1Meta : TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
			public TForm1Meta() : base() {
				FInstanceTypeHandle = typeof(TForm1).TypeHandle;
				// Sets the parent link so a parent lookup from TForm1 returns TForm's class
				// reference.
				FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
			}

			static TForm1Meta() {
				h = new TForm1.TForm1Meta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TForm1).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				return new TForm1(AOwner);
			}

			public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(__n42ae3995bb5a27f8201ec102))] __n42ae3995bb5a27f8201ec102 Marker) {
				return new TForm1(AOwner, Dummy, Marker);
			}
		}
	}
}
