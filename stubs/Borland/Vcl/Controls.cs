// Stand-in for the VCL's Controls unit (Borland.Vcl.Controls): TControl and TWinControl, each holding
// the System.Windows.Forms control that shows it. Called members only.
namespace Borland.Vcl
{
	using System;
	using System.Windows.Forms;

	public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);

	/// <summary>A visible control: its System.Windows.Forms control is Native.</summary>
	public partial class TControl : TComponent
	{
		public readonly Control Native;
		TWinControl FParent;
		public TNotifyEvent OnClick;

		public TControl(System.ComponentModel.Component AOwner, Control ANative) : base(AOwner)
		{
			Native = ANative;
			Native.Click += (s, e) => Click();
		}

		protected virtual void Click() { OnClick?.Invoke(this); }

		/// <summary>Runs f on the thread that made the control's window (a connection thread's
		/// handler may touch controls), waiting for its result.</summary>
		public static T Sync<T>(Control AControl, Func<T> f)
		{
			Control top = AControl;
			while (top.Parent != null) top = top.Parent;
			if (top.IsHandleCreated && top.InvokeRequired) return (T)top.Invoke(f);
			return f();
		}

		public static void Sync(Control AControl, Action a) { Sync<object>(AControl, () => { a(); return null; }); }

		protected T Sync<T>(Func<T> f) => Sync(Native, f);
		protected void Sync(Action a) => Sync(Native, a);

		public TWinControl Parent
		{
			get { return FParent; }
			set { FParent = value; Sync(() => Native.Parent = value?.Native); }
		}

		public int Left { get => Native.Left; set => Native.Left = value; }
		public int Top { get => Native.Top; set => Native.Top = value; }
		public int Width { get => Native.Width; set => Native.Width = value; }
		public int Height { get => Native.Height; set => Native.Height = value; }
		public string Caption { get => Sync(() => Native.Text); set => Sync(() => Native.Text = value); }
		public string Text { get => Sync(() => Native.Text); set => Sync(() => Native.Text = value); }
		public bool Visible { get => Sync(() => Native.Visible); set => Sync(() => Native.Visible = value); }
		public bool Enabled { get => Sync(() => Native.Enabled); set => Sync(() => Native.Enabled = value); }
		public int TabOrder { get => Native.TabIndex; set => Native.TabIndex = value; }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Native.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>A control that has a window and may hold other controls.</summary>
	public partial class TWinControl : TControl
	{
		public TWinControl(System.ComponentModel.Component AOwner, Control ANative) : base(AOwner, ANative) { }

		/// <summary>The window handle, as the Windows unit's declarations take it.</summary>
		public uint Handle => (uint)Native.Handle.ToInt64();
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The Controls unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class Controls { }
}
