// Stand-in for members of the VCL's Controls unit (Borland.Vcl.Controls) that WM_ScreenSaver_NET (026)
// and its views use: the Mouse object with the cursor position, and a control's Align. Called members
// only.
namespace Borland.Vcl
{
	using System.Windows.Forms;

	/// <summary>Where a control sits in its parent: as placed, or along an edge, or filling it.</summary>
	public enum TAlign
	{
		alNone,
		alTop,
		alBottom,
		alLeft,
		alRight,
		alClient
	}

	/// <summary>The mouse: where its cursor is on the screen.</summary>
	public partial class TMouse
	{
		public TPoint CursorPos
		{
			get
			{
				System.Drawing.Point position = Cursor.Position;
				return new TPoint { X = position.X, Y = position.Y };
			}
		}
	}

	public partial class TControl
	{
		/// <summary>The members have the order of the framework's DockStyle.</summary>
		public TAlign Align
		{
			set { Native.Dock = (DockStyle)value; }
		}
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Controls
	{
		public static Borland.Vcl.TMouse Mouse = new Borland.Vcl.TMouse();
	}
}
