// Stand-in for members of the VCL's Forms unit (Borland.Vcl.Forms) that the views of WM_ScreenSaver_NET
// (026) set: a form's border style and window state. Called members only.
namespace Borland.Vcl
{
	using System.Windows.Forms;

	/// <summary>The form's border: none, single, sizeable, dialog, tool window, sizeable tool window.</summary>
	public enum TFormBorderStyle
	{
		bsNone,
		bsSingle,
		bsSizeable,
		bsDialog,
		bsToolWindow,
		bsSizeToolWin
	}

	/// <summary>The members have the order of the framework's FormWindowState.</summary>
	public enum TWindowState
	{
		wsNormal,
		wsMinimized,
		wsMaximized
	}

	public partial class TForm
	{
		static readonly FormBorderStyle[] BorderStyles =
		{
			FormBorderStyle.None, FormBorderStyle.FixedSingle, FormBorderStyle.Sizable,
			FormBorderStyle.FixedDialog, FormBorderStyle.FixedToolWindow, FormBorderStyle.SizableToolWindow
		};

		public TFormBorderStyle BorderStyle
		{
			set { Form.FormBorderStyle = BorderStyles[(int)value]; }
		}

		public TWindowState WindowState
		{
			set
			{
				// The screen's bounds first: where no window manager runs (as under Xvfb) nothing else
				// makes a maximised window cover the screen.
				if (value == TWindowState.wsMaximized) Form.Bounds = Screen.FromControl(Form).Bounds;
				Form.WindowState = (FormWindowState)value;
			}
		}
	}
}
