// Stand-in for the VCL's AppEvnts unit (Borland.Vcl.AppEvnts): TApplicationEvents, whose OnMessage
// sees every message the application's message loop retrieves, before it is dispatched. Called
// members only (WM_ScreenSaver_NET, 026).
namespace Borland.Vcl
{
	using System;
	using System.Windows.Forms;

	public delegate void TMessageEvent(ref tagMSG Msg, ref bool Handled);

	/// <summary>Hands each retrieved message to OnMessage; a Handled message is not dispatched. Once the
	/// owning form's window is gone, as when the VCL frees the form, no message is handed on.</summary>
	public partial class TApplicationEvents : TComponent, IMessageFilter
	{
		public TMessageEvent OnMessage;

		public TApplicationEvents(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Application.AddMessageFilter(this);
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (OnMessage == null || Owner is TControl owner && owner.Native.IsDisposed) return false;
			// Mono's loop hands out WM_ENTERIDLE without a window whenever its queue is empty (for
			// Application.Idle), where Windows' GetMessage waits: that one is no retrieved message.
			if (m.Msg == 0x0121 && m.HWnd == IntPtr.Zero) return false;
			bool handled = false;
			System.Drawing.Point position = Cursor.Position;
			tagMSG msg = new tagMSG
			{
				hwnd = (uint)m.HWnd.ToInt64(),
				message = (uint)m.Msg,
				wParam = (int)m.WParam.ToInt64(),
				lParam = (int)m.LParam.ToInt64(),
				time = (uint)Environment.TickCount,
				pt = new TPoint { X = position.X, Y = position.Y }
			};
			OnMessage(ref msg, ref handled);
			// Mono leaves what a handler changes here unpainted (its pending paint goes out without
			// it), so the owning form's windows are painted before the message goes on.
			if (Owner is TControl form) Paint(form.Native);
			return handled;
		}

		static void Paint(Control AControl)
		{
			AControl.Update();
			foreach (Control child in AControl.Controls) Paint(child);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Application.RemoveMessageFilter(this);
			base.Dispose(disposing);
		}
	}
}
