// Stand-in for types of the VCL's Windows and Types units (Borland.Vcl.Windows, Borland.Vcl.Types) that
// WM_ScreenSaver_NET (026) passes to its own Windows declarations: the window handle marker, a point,
// a rectangle, a message and the version record. (The Windows unit class itself is each program's own.)
namespace Borland.Vcl
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>Marks a uint that holds a window handle.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class HWNDAttribute : Attribute { }

	public struct TPoint
	{
		public int X;
		public int Y;
	}

	public struct TRect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	/// <summary>A message as the application retrieves it.</summary>
	public struct tagMSG
	{
		public uint hwnd;
		public uint message;
		public int wParam;
		public int lParam;
		public uint time;
		public TPoint pt;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _OSVERSIONINFO
	{
		public uint dwOSVersionInfoSize;
		public uint dwMajorVersion;
		public uint dwMinorVersion;
		public uint dwBuildNumber;
		public uint dwPlatformId;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string szCSDVersion;
	}
}
