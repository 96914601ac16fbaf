// Stand-in for the VCL's ExtCtrls unit (Borland.Vcl.ExtCtrls): TPanel and TTimer. Called members only.
namespace Borland.Vcl
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>A plain area that holds other controls and shows its caption in the middle.</summary>
	public partial class TPanel : TWinControl
	{
		public TPanel(System.ComponentModel.Component AOwner) : base(AOwner, new Panel { BorderStyle = BorderStyle.Fixed3D })
		{
			Native.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, Native.Text, Native.Font, Native.ClientRectangle, Native.ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			Native.TextChanged += (s, e) => Native.Invalidate();
		}
	}

	/// <summary>Runs OnTimer every Interval milliseconds while Enabled (both set, and OnTimer given).</summary>
	public partial class TTimer : TComponent
	{
		readonly Timer FTimer = new Timer();
		bool FEnabled = true;
		int FInterval = 1000;
		TNotifyEvent FOnTimer;

		public TTimer(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FTimer.Tick += (s, e) => FOnTimer?.Invoke(this);
		}

		void UpdateTimer()
		{
			FTimer.Enabled = false;
			if (FInterval > 0) FTimer.Interval = FInterval;
			FTimer.Enabled = FEnabled && FInterval > 0 && FOnTimer != null;
		}

		public bool Enabled { get => FEnabled; set { FEnabled = value; UpdateTimer(); } }
		public int Interval { get => FInterval; set { FInterval = value; UpdateTimer(); } }
		public TNotifyEvent OnTimer { get => FOnTimer; set { FOnTimer = value; UpdateTimer(); } }

		protected override void Dispose(bool disposing)
		{
			if (disposing) FTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The ExtCtrls unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class ExtCtrls { }
}
