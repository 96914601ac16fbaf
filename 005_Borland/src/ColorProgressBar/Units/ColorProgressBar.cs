using System.Drawing;
using Borland.Vcl.Resources;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Classes;
using static Borland.Vcl.Units.ComCtrls;
using static Borland.Vcl.Units.Controls;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.Menus;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Windows;

namespace ColorProgressBar.Units {
	/// <summary>
	/// Routines for ColorProgressBar.pas
	/// </summary>
	public sealed class ColorProgressBar {}
}
