/*
 * Draws a progress bar as a row of one-pixel lines whose color shifts linearly from ColorBegin to
 * ColorEnd, either solid or in segments, horizontally or vertically. Each of the control's own
 * property setters goes through a Set method that stores the field and calls Refresh, so the
 * change repaints through Paint. Min, Max, Position and Step all pass through SetRange, which
 * checks them together and clamps Position. Only SetPosition raises OnPositionChanged, and only
 * when the clamped value differs. The color setters split each TColor into cached channel bytes,
 * which ObliczKolor interpolates for every line Paint draws. The Windows helper class packs and
 * unpacks those channels, and the unit class registers the control on the Extras page.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ColorProgressBar
{
    [TUnitName("ColorProgressBar")]
    public partial class TColorProgressBar : TGraphicControl
    {
        /// <summary>
        /// Colors as assigned. The setters also split them into the six channel bytes below, so
        /// write these only through SetColorBegin and SetColorEnd or the cached channels fall out
        /// of step.
        /// </summary>
        internal TColor FColorBegin;
        internal TColor FColorEnd;
        internal byte RedBegin;
        internal byte GreenBegin;
        internal byte BlueBegin;
        internal byte RedEnd;
        internal byte GreenEnd;
        internal byte BlueEnd;

        /// <summary>
        /// SetRange keeps FMin &lt;= FPosition &lt;= FMax and 0 &lt;= FStep &lt;= FMax - FMin. The
        /// constructor writes these fields directly with 0, 100, 0 and 10, which already satisfy
        /// that.
        /// </summary>
        internal int FMin;
        internal int FMax;
        internal int FPosition;
        internal int FStep;
        /// <summary>
        /// When set, Paint ignores FStep and derives the segment length from the bar's thickness.
        /// </summary>
        internal bool FAutoStep;
        internal TProgressBarOrientation FOrientation;
        /// <summary>
        /// When set, Paint draws every line with no gaps between segments.
        /// </summary>
        internal bool FSmooth;

        /// <summary>
        /// Holds at most one handler; the event's add accessor replaces it rather than chaining.
        /// </summary>
        internal TNotifyEvent FOnPositionChanged;

        /// <summary>
        /// Calls the handler with this control as sender, or does nothing when none is attached.
        /// </summary>
        internal void PositionChanged()
        {
            if (FOnPositionChanged != null) FOnPositionChanged(this);
        }

        /// <summary>
        /// Returns the gradient color for a line at offset i along the bar's length, which is
        /// Width, or Height when vertical. Each channel is interpolated with integer division that
        /// truncates toward zero. With black to blue and Width 150, i = 75 gives blue 0 + 75 * 255
        /// / 150 = 127, with red and green 0. Offsets outside 0..length give clNone. Because i
        /// never exceeds the length, each channel stays between its begin and end values.
        /// </summary>
        internal TColor ObliczKolor(int i)
        {
            int max = Width;
            if (FOrientation == TProgressBarOrientation.pbVertical) max = Height;
            TColor result = TColor.clNone;
            if ((i >= 0) && (i <= max))
                result = (TColor)Windows.RGB((byte)(RedBegin + i * (RedEnd - RedBegin) / max), (byte)(GreenBegin + i * (GreenEnd - GreenBegin) / max), (byte)(BlueBegin + i * (BlueEnd - BlueBegin) / max));
            return result;
        }

        /// <summary>
        /// Validates and applies all four range values at once, then repaints. Both checks run
        /// before any field changes, so a rejected call leaves the bar as it was. Step must fit
        /// inside Max - Min: with Step 10 and Min 0, setting Max to 5 throws.
        /// </summary>
        internal void SetRange(int AMin, int AMax, int APosition, int AStep)
        {
            if ((AStep < 0) || (AStep > AMax - AMin))
                throw new Exception("Step cannot be lower that zero and larger then Max-Min");
            if (AMin > AMax)
                throw new Exception("Min cannot be larger then Max");
            // An out-of-range position is clamped, not rejected: with Min 0 and Max 100, 150
            // becomes 100 and -5 becomes 0.
            if (APosition < AMin) APosition = AMin;
            if (APosition > AMax) APosition = AMax;
            FMin = AMin;
            FMax = AMax;
            FPosition = APosition;
            FStep = AStep;
            Refresh();
        }

        internal void SetPosition(int APosition)
        {
            // The old value is captured before SetRange, so the comparison sees the clamped
            // result. Setting 150 when Position is already 100 fires no event.
            int p = Position;
            SetRange(FMin, FMax, APosition, FStep);
            if (p != Position) PositionChanged();
        }

        /// <summary>
        /// Changing Min or Max can clamp Position through SetRange without raising
        /// OnPositionChanged, since only SetPosition compares the values before and after.
        /// </summary>
        internal void SetMin(int AMin)
        {
            SetRange(AMin, FMax, FPosition, FStep);
        }

        internal void SetMax(int AMax)
        {
            SetRange(FMin, AMax, FPosition, FStep);
        }

        internal void SetStep(int AStep)
        {
            SetRange(FMin, FMax, FPosition, AStep);
        }

        /// <summary>
        /// Only changes which dimension Paint treats as the length; Width and Height are left as
        /// they are.
        /// </summary>
        internal void SetOrientation(TProgressBarOrientation AOrientation)
        {
            FOrientation = AOrientation;
            Refresh();
        }

        /// <summary>
        /// Red is read from the low byte, green from the next and blue from the third; the top byte
        /// is dropped.
        /// </summary>
        internal void SetColorBegin(TColor AColorBegin)
        {
            FColorBegin = AColorBegin;
            RedBegin = Windows.GetRValue((uint)(int)FColorBegin);
            GreenBegin = Windows.GetGValue((uint)(int)FColorBegin);
            BlueBegin = Windows.GetBValue((uint)(int)FColorBegin);
            Refresh();
        }

        internal void SetColorEnd(TColor AColorEnd)
        {
            FColorEnd = AColorEnd;
            RedEnd = Windows.GetRValue((uint)((int)FColorEnd));
            GreenEnd = Windows.GetGValue((uint)((int)FColorEnd));
            BlueEnd = Windows.GetBValue((uint)((int)FColorEnd));
            Refresh();
        }

        internal void SetSmooth(bool ASmooth)
        {
            FSmooth = ASmooth;
            Refresh();
        }

        internal void SetAutoStep(bool AAutoStep)
        {
            FAutoStep = AAutoStep;
            Refresh();
        }

        /// <summary>
        /// Draws a one-pixel bevel, then fills lines from offset 2 in proportion to Position within
        /// Min..Max. lw is the length along the fill and lh the thickness, swapped for vertical
        /// bars, so one loop serves both orientations.
        /// </summary>
        protected internal override void Paint()
        {
            base.Paint();
            double z = 0;
            if (Visible)
            {
                // Shadow on the left and top edges, highlight on the right and bottom, forming a
                // sunken frame that the fill stays inside.
                Canvas.MoveTo(0, Height - 1);
                Canvas.Pen.Color = TColor.clBtnShadow;
                Canvas.LineTo(0, 0);
                Canvas.LineTo(Width - 1, 0);
                Canvas.Pen.Color = TColor.clBtnHighlight;
                Canvas.LineTo(Width - 1, Height - 1);
                Canvas.LineTo(0, Height - 1);
                int lw = Width;
                int lh = Height;
                if (FOrientation == TProgressBarOrientation.pbVertical)
                {
                    lw = Height;
                    lh = Width;
                }
                // With Min equal to Max the ratio is NaN or infinite, and the bar is drawn empty.
                z = (double)(FPosition - FMin) / (double)(FMax - FMin);
                if (double.IsInfinity(z) || double.IsNaN(z))
                    z = 0;

                int w = (int)checked((long)Math.Round(z * (double)(lw - 4 - 1)));
                int step = FStep;
                // Segments become two thirds of the thickness: a bar 16 pixels thick gets step 2 *
                // 16 / 3 = 10.
                if (FAutoStep) step = 2 * lh / 3;
                int lastW = 2 + w;
                for (int i = 2; i <= lastW; i++)
                {
                    // In segmented mode, offsets whose remainder modulo step is 1 or 2 are
                    // skipped, leaving a 2-pixel gap per segment. With step 10, lines 11 and 12,
                    // 21 and 22, and so on stay blank. A step of zero draws every line, as Smooth
                    // does.
                    if (FSmooth || (step == 0) || (i % step <= 0) || (i % step >= 3))
                    {
                        // The color depends only on the line's offset, not on Position. A partly
                        // filled bar therefore shows just the start of the gradient, and colors
                        // near ColorEnd appear only when the bar is nearly full.
                        Canvas.Pen.Color = ObliczKolor(i);
                        if (FOrientation == TProgressBarOrientation.pbHorizontal)
                        {
                            // A horizontal fill draws vertical lines across the inner thickness;
                            // the vertical branch swaps the coordinates.
                            Canvas.MoveTo(i, 2);
                            Canvas.LineTo(i, lh - 2);
                        }
                        else
                        {
                            Canvas.MoveTo(2, i);
                            Canvas.LineTo(lh - 2, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the range fields directly instead of through SetRange. It then uses the color
        /// setters so the channel caches are filled before the first Paint. Height comes from
        /// GetSystemMetrics.
        /// </summary>
        public TColorProgressBar(Component AOwner) : base(AOwner)
        {
            Width = 150;
            Height = Windows.GetSystemMetrics(20);
            FMin = 0;
            FMax = 100;
            FStep = 10;
            FPosition = 0;
            FAutoStep = false;
            FOrientation = TProgressBarOrientation.pbHorizontal;
            FSmooth = false;
            SetColorBegin(TColor.clBlack);
            SetColorEnd(TColor.clBlue);
        }

        /// <summary>
        /// Each property below reads its field directly and writes through the matching Set method,
        /// so validation, clamping and the repaint happen on every assignment.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(true)]
        public int Position
        {
            get
            {
                return FPosition;
            }
            set
            {
                SetPosition(value);
            }
        }

        [DefaultValue(0)]
        [Browsable(true)]
        public int Min
        {
            get
            {
                return FMin;
            }
            set
            {
                SetMin(value);
            }
        }

        [DefaultValue(100)]
        [Browsable(true)]
        public int Max
        {
            get
            {
                return FMax;
            }
            set
            {
                SetMax(value);
            }
        }

        [DefaultValue(10)]
        [Browsable(true)]
        public int Step
        {
            get
            {
                return FStep;
            }
            set
            {
                SetStep(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public TProgressBarOrientation Orientation
        {
            get
            {
                return FOrientation;
            }
            set
            {
                SetOrientation(value);
            }
        }

        [DefaultValue(0)]
        [Browsable(true)]
        public TColor ColorBegin
        {
            get
            {
                return FColorBegin;
            }
            set
            {
                SetColorBegin(value);
            }
        }

        [DefaultValue(16711680)]
        [Browsable(true)]
        public TColor ColorEnd
        {
            get
            {
                return FColorEnd;
            }
            set
            {
                SetColorEnd(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Smooth
        {
            get
            {
                return FSmooth;
            }
            set
            {
                SetSmooth(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool AutoStep
        {
            get
            {
                return FAutoStep;
            }
            set
            {
                SetAutoStep(value);
            }
        }

        /// <summary>
        /// From here on, inherited members are re-declared with new and forward straight to the
        /// base member, adding no behavior of their own.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// The SpecialName get_ and set_ pairs act as property accessors, and each stored_ method
        /// defers to the base class's stored_ method.
        /// </summary>
        [SpecialName]
        public new TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        [SpecialName]
        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        [Browsable(true)]
        public new TDockOrientation DockOrientation
        {
            get
            {
                return base.DockOrientation;
            }
            set
            {
                base.DockOrientation = value;
            }
        }

        [DefaultValue((short)(-12))]
        [Browsable(true)]
        public new TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragKind DragKind
        {
            get
            {
                return base.DragKind;
            }
            set
            {
                base.DragKind = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            set
            {
                base.DragMode = value;
            }
        }

        [SpecialName]
        public new bool get_Enabled()
        {
            return base.Enabled;
        }

        [SpecialName]
        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        [SpecialName]
        public new bool get_ShowHint()
        {
            return base.ShowHint;
        }

        [SpecialName]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        [SpecialName]
        public new bool get_Visible()
        {
            return base.Visible;
        }

        [SpecialName]
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Synchronized accessors lock on the control instance, so concurrent gets and sets of the
        /// same handler run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.OnContextPopup;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.OnDragDrop;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            return base.OnDragOver;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            return base.OnEndDock;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.OnEndDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            return base.OnEndDrag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            return base.OnMouseActivate;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.OnMouseActivate = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            return base.OnMouseDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.OnMouseMove;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.OnMouseMove = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            return base.OnMouseUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelEvent get_OnMouseWheel()
        {
            return base.OnMouseWheel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheel(TMouseWheelEvent Value)
        {
            base.OnMouseWheel = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            return base.OnMouseWheelDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            return base.OnMouseWheelUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            return base.OnStartDock;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.OnStartDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            return base.OnStartDrag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }

        /// <summary>
        /// Direct access to the single handler slot; the event accessors below route through these
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnPositionChanged()
        {
            return FOnPositionChanged;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPositionChanged(TNotifyEvent Value)
        {
            FOnPositionChanged = Value;
        }

        /// <summary>
        /// Single-slot event: adding a second handler replaces the first. Removing clears the slot
        /// only if the given delegate is the very one stored, compared by reference, so removing
        /// any other handler leaves the current one in place.
        /// </summary>
        public event TNotifyEvent OnPositionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnPositionChanged(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnPositionChanged() == (object)value) set_OnPositionChanged(null);
            }
        }

        /// <summary>
        /// Running the unit class's static constructor first makes the Borland units it lists
        /// initialize before TColorProgressBar is used.
        /// </summary>
        static TColorProgressBar()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ColorProgressBar.Units.ColorProgressBar).TypeHandle);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>
    /// Packs and unpacks Win32 color values with red in the low byte, green in the next and blue in
    /// the third. RGB(1, 2, 3) is 0x030201, and the Get*Value methods reverse it by shifting and
    /// truncating to a byte.
    /// </summary>
    internal sealed class Windows
    {
        /// <summary>
        /// Calls the user32 function directly; the constructor uses it for the default bar height.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetSystemMetrics", ExactSpelling = false, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int GetSystemMetrics(int nIndex);

        /// <summary>
        /// Forces the System and Types unit class constructors to run before this class's empty
        /// initialization hook.
        /// </summary>
        static Windows()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            UnitInitialization();
        }

        internal static uint RGB(byte r, byte g, byte b)
        {
            return (uint)(r | ((uint)g << 8) | ((uint)b << 16));
        }

        internal static byte GetRValue(uint rgb)
        {
            return (byte)rgb;
        }

        internal static byte GetGValue(uint rgb)
        {
            return (byte)(rgb >> 8);
        }

        internal static byte GetBValue(uint rgb)
        {
            return (byte)(rgb >> 16);
        }

        internal static void UnitInitialization() 
        {
        }
    }
}

namespace ColorProgressBar.Units
{
    /// <summary>
    /// The static constructor initializes the listed Borland units in order, then runs an empty
    /// initialization hook. Register adds the control to the component palette.
    /// </summary>
    public sealed class ColorProgressBar
    {
        static ColorProgressBar()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            UnitInitialization();
        }

        /// <summary>
        /// Registers the single entry in the one-element array under the page named Extras.
        /// </summary>
        public static void Register()
        {
            string page = "Extras";
            Borland.Delphi.__na21253d601aa31a4612b438b[] otherArgs = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
            otherArgs[0] = TColorProgressBar.MetaTColorProgressBar.e;
            Borland.Vcl.Units.Classes.RegisterComponents(page, otherArgs);
        }

        public static void UnitInitialization() 
        {
        }
    }
}
