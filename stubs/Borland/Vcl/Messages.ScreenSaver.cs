// Stand-in for members of the VCL's Messages unit (Borland.Vcl.Messages): the window message numbers
// that WM_ScreenSaver_NET (026) tells apart. Called members only.
namespace Borland.Vcl.Units
{
	public sealed partial class Messages
	{
		public const int WM_ACTIVATE = 0x0006;
		public const int WM_PAINT = 0x000F;
		public const int WM_QUERYENDSESSION = 0x0011;
		public const int WM_ACTIVATEAPP = 0x001C;
		public const int WM_DRAWITEM = 0x002B;
		public const int WM_POWER = 0x0048;
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_SYSKEYDOWN = 0x0104;
		public const int WM_COMMAND = 0x0111;
		public const int WM_SYSCOMMAND = 0x0112;
		public const int WM_MOUSEMOVE = 0x0200;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_MBUTTONDOWN = 0x0207;
		public const int WM_MBUTTONUP = 0x0208;
		public const int WM_MBUTTONDBLCLK = 0x0209;
		public const int WM_MOUSEWHEEL = 0x020A;
		public const int WM_POWERBROADCAST = 0x0218;
		public const int WM_DEVICECHANGE = 0x0219;
	}
}
