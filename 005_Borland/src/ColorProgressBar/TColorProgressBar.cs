/*
 * Draws a progress bar whose filled part shows a colour gradient from ColorBegin to ColorEnd,
 * either horizontally or vertically, as solid lines or as blocks separated by gaps. The Min, Max,
 * Step and Position setters all go through SetRange, which checks the step and range, clamps the
 * position and repaints. Only the Position setter then raises OnPositionChanged, and only when the
 * clamped value moved. The colour setters split each colour into red, green and blue bytes, which
 * ObliczKolor interpolates for each line during Paint. Most other members pass base-class
 * properties and events straight through, and the nested class ra builds new instances for a given
 * owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
namespace ColorProgressBar
{
[ TUnitName("ColorProgressBar") ]
	public class TColorProgressBar : TGraphicControl
	{
		
		/// <summary>
		/// DefaultValue only tells the designer which value need not be stored; the starting value
		/// is set in the constructor. Writes go through SetPosition, so values outside Min..Max are
		/// clamped rather than rejected.
		/// </summary>
		[ DefaultValueAttribute(0) ]
		[ BrowsableAttribute(true) ]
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
		
		/// <summary>
		/// Setting Min above the current Max, or so that Max minus Min falls below Step, throws and
		/// leaves the range unchanged. To move a range from 0..100 to 200..300, set Max to 300
		/// before setting Min to 200.
		/// </summary>
		[ DefaultValueAttribute(0) ]
		[ BrowsableAttribute(true) ]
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
		
		/// <summary>
		/// Lowering Max can clamp Position down without raising OnPositionChanged, since only
		/// SetPosition fires that event.
		/// </summary>
		[ DefaultValueAttribute(100) ]
		[ BrowsableAttribute(true) ]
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
		
		/// <summary>
		/// Must lie between zero and Max minus Min. Beyond the range check, Paint uses it as the
		/// block length in non-smooth mode unless AutoStep overrides it.
		/// </summary>
		[ DefaultValueAttribute(10) ]
		[ BrowsableAttribute(true) ]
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
		
		/// <summary>
		/// Changing orientation swaps which dimension Paint and ObliczKolor treat as the bar's
		/// length.
		/// </summary>
		[ DefaultValueAttribute((short)0) ]
		[ BrowsableAttribute(true) ]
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
		
		/// <summary>
		/// Setting a colour also recomputes its cached channel bytes; assigning FColorBegin
		/// directly would leave the gradient using stale channels.
		/// </summary>
		[ DefaultValueAttribute(0) ]
		[ BrowsableAttribute(true) ]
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
		
		[ DefaultValueAttribute(0x00FF0000) ]
		[ BrowsableAttribute(true) ]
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
		
		[ DefaultValueAttribute((short)0) ]
		[ BrowsableAttribute(true) ]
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
		
		/// <summary>
		/// When true, Paint ignores Step and sizes blocks at two thirds of the bar's thickness.
		/// </summary>
		[ DefaultValueAttribute((short)0) ]
		[ BrowsableAttribute(true) ]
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
		/// Align, Anchors, Enabled, ShowHint, PopupMenu, Visible and the drag and dock properties
		/// below forward to the base control, republishing it with designer attributes.
		/// </summary>
		[ DefaultValueAttribute((short)0) ]
		[ BrowsableAttribute(true) ]
		public TAlign Align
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
		
		public TAnchors Anchors
		{
			get
			{
				return base.Anchors;
			}
			
			set
			{
				base.Anchors = value;
			}
		}
		
		/// <summary>
		/// The stored_ methods forward the base decision on whether the matching property is saved
		/// with the form.
		/// </summary>
		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		
		[ BrowsableAttribute(true) ]
		public TDockOrientation DockOrientation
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
		
		[ DefaultValueAttribute((short)(-12)) ]
		[ BrowsableAttribute(true) ]
		public TCursor DragCursor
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
		
		[ DefaultValueAttribute((short)0) ]
		[ BrowsableAttribute(true) ]
		public TDragKind DragKind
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
		
		[ DefaultValueAttribute((short)0) ]
		[ BrowsableAttribute(true) ]
		public TDragMode DragMode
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
		
		public bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			
			set
			{
				base.Enabled = value;
			}
		}
		
		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		
		public bool ShowHint
		{
			get
			{
				return base.ShowHint;
			}
			
			set
			{
				base.ShowHint = value;
			}
		}
		
		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[ BrowsableAttribute(true) ]
		public TPopupMenu PopupMenu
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
		
		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			
			set
			{
				base.Visible = value;
			}
		}
		
		public bool stored_Visible()
		{
			return base.stored_Visible();
		}
		
		/// <summary>
		/// Each get_/set_ pair and event accessor below is marked Synchronized, so a call on one
		/// instance takes a lock on that instance; each forwards straight to the matching base
		/// member.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			return base.get_OnContextPopup();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}
		
		public event TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		
		public event TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		
		public event TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		
		public event TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		
		public event TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			return base.get_OnMouseActivate();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}
		
		public event TMouseActivateEvent OnMouseActivate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		
		public event TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		
		public event TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		
		public event TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseWheelEvent get_OnMouseWheel()
		{
			return base.get_OnMouseWheel();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheel(TMouseWheelEvent Value)
		{
			base.set_OnMouseWheel(Value);
		}
		
		public event TMouseWheelEvent OnMouseWheel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheel += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheel -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			return base.get_OnMouseWheelDown();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelDown(Value);
		}
		
		public event TMouseWheelUpDownEvent OnMouseWheelDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelDown += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelDown -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			return base.get_OnMouseWheelUp();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelUp(Value);
		}
		
		public event TMouseWheelUpDownEvent OnMouseWheelUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelUp += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelUp -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		
		public event TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		
		public event TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}

		/// <summary>
		/// Unlike the forwarded events, this one holds a single handler. Adding replaces whatever
		/// was there. Removing clears it only when the given delegate is the same reference as the
		/// stored one, so removing any other handler does nothing.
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
				TNotifyEvent V = get_OnPositionChanged();
				if ((object)V == (object)value)
					set_OnPositionChanged(null);
			}
		}

		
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
		/// Backing field shared by the event accessors and the get_/set_ methods; null means no
		/// handler.
		/// </summary>
		internal TNotifyEvent FOnPositionChanged;
		
		/// <summary>
		/// Called only by SetPosition, once the clamped position differs from the old one.
		/// </summary>
		internal void PositionChanged()
		{
			if (FOnPositionChanged != null) {
				FOnPositionChanged(this);
			}
		}


		
	internal TColor FColorBegin;
	internal TColor FColorEnd;
	/// <summary>
	/// Channel bytes cached by SetColorBegin and SetColorEnd, so ObliczKolor need not unpack the
	/// colours for every line it draws.
	/// </summary>
	internal byte RedBegin;
	internal byte GreenBegin;
	internal byte BlueBegin;
	internal byte RedEnd;
	internal byte GreenEnd;
	internal byte BlueEnd;
	internal int FMin;
	internal int FMax;
	/// <summary>
	/// SetRange keeps FMin &lt;= FPosition &lt;= FMax after every successful change.
	/// </summary>
	internal int FPosition;
	internal int FStep;
	internal bool FAutoStep;
	internal TProgressBarOrientation FOrientation;
	internal bool FSmooth;
	
	/// <summary>
	/// Interpolates each channel linearly from the begin colour to the end colour as i goes from 0
	/// to the bar's length (Width, or Height when vertical), using integer division. With RedBegin
	/// 200, RedEnd 0 and length 100, i = 33 gives 200 + 33 * -200 / 100 = 200 - 66 = 134. Values of
	/// i outside 0..length return clNone.
	/// </summary>
	internal TColor ObliczKolor(int i)
	{
		int L;
		TColor GetColorRes;
		L = Width;
		if (FOrientation == TProgressBarOrientation.pbVertical)
			L = Height;
		GetColorRes = TColor.clNone;
		if ((i >= 0) & (i <= L))
			GetColorRes = (TColor)(Windows.RGB((byte)(RedBegin + i * (RedEnd - RedBegin) / L), (byte)(GreenBegin + i * (GreenEnd - GreenBegin) / L), (byte)(BlueBegin + i * (BlueEnd - BlueBegin) / L)));
		return GetColorRes;
	} //function
	
	/// <summary>
	/// Every range and position setter comes here. Both checks run before any field is assigned, so
	/// a throw leaves the old range, position and step intact.
	/// </summary>
	internal void SetRange(int AMin, int AMax, int APosition, int AStep)
	{
	    if (AStep < 0 || AStep > AMax-AMin) 
	    {	
	    	throw new System.Exception("Step cannot be lower that zero and larger then Max-Min");
	    }
	    if (AMin > AMax) 
	    {
	    	throw new System.Exception("Min cannot be larger then Max");
	    }   
	    // Out-of-range positions are clamped, not rejected: with Min 0 and Max 100, a position of
	    // 150 becomes 100 and -5 becomes 0.
	    if (APosition < AMin)
	        APosition = AMin;
	    if (APosition > AMax)
	        APosition = AMax;
	    
	    FMin = AMin;
	    FMax = AMax;
	    FPosition = APosition;
	    FStep = AStep;
	    // Repaints on every successful call, even when no value changed.
	    Refresh();
	} //procedure
	
	internal void SetPosition(int APosition)
	{
		int OldPosition;
		// Read before SetRange so the event can be skipped when clamping leaves the position where
		// it was, for example when setting 150 while already at Max 100.
		OldPosition = this.Position;
		
	    SetRange(FMin, FMax, APosition, FStep);
		if (OldPosition != this.Position)
			PositionChanged();
	} //procedure
	
	internal void SetMin(int AMin)
	{
	    SetRange(AMin, FMax, FPosition, FStep);
	} //procedure
	
	internal void SetMax(int AMax)
	{
	    SetRange(FMin, AMax, FPosition, FStep);
	} //procedure
	
	internal void SetStep(int AStep)
	{
	    SetRange(FMin, FMax, FPosition, AStep);
	} //procedure
	
	internal void SetOrientation(TProgressBarOrientation AOrientation)
	{
		FOrientation = AOrientation;
		Refresh();
	} //procedure
	
	/// <summary>
	/// Splits the colour with red in the lowest byte, green in the next and blue in the third, the
	/// Windows RGB layout that ObliczKolor rebuilds with Windows.RGB.
	/// </summary>
	internal void SetColorBegin(TColor AColorBegin)
	{
		FColorBegin = AColorBegin;
		RedBegin = Convert.ToByte((int)FColorBegin & 0xFF);
		GreenBegin = Convert.ToByte((int)FColorBegin >> 8 & 0xFF);
		BlueBegin = Convert.ToByte((int)FColorBegin >> 16 & 0xFF);
		Refresh();
	} //procedure
	
	/// <summary>
	/// Same split as SetColorBegin, for the gradient's end colour.
	/// </summary>
	internal void SetColorEnd(TColor AColorEnd)
	{
		FColorEnd = AColorEnd;
		RedEnd = Convert.ToByte((int)FColorEnd & 0xFF);
		GreenEnd = Convert.ToByte((int)FColorEnd >> 8 & 0xFF);
		BlueEnd = Convert.ToByte((int)FColorEnd >> 16 & 0xFF);
		Refresh();
	} //procedure
	
	internal void SetSmooth(bool ASmooth)
	{
		FSmooth = ASmooth;
		Refresh();
	} //procedure

	internal void SetAutoStep(bool AAutoStep)
	{
		FAutoStep = AAutoStep;
		Refresh();
	} //procedure

	
	/// <summary>
	/// Redraws the bevel, then the fill as one line across the bar per pixel of filled length, each
	/// line coloured by ObliczKolor. In block mode some lines are skipped to form gaps.
	/// </summary>
	protected internal override void Paint()
	{
	    double X;
	    int i;
	    int L;
		int Act;
		int Thick;
		int MaxThick;
		int Max;
		
		// Base painting runs first; everything below draws over it.
		base.Paint();

	    if (this.Visible) 
		{
	        // Draws a one-pixel bevel with shadow on the left and top edges and highlight on the
	        // right and bottom, so the bar looks sunken.
	        Canvas.MoveTo(0, Height - 1);
	        Canvas.Pen.Color = TColor.clBtnShadow;
	        Canvas.LineTo(0, 0);
	        Canvas.LineTo(Width - 1, 0);
	        Canvas.Pen.Color = TColor.clBtnHighlight;
	        Canvas.LineTo(Width - 1, Height - 1);
	        Canvas.LineTo(0, Height - 1);
			// Max is the length along the bar and MaxThick its thickness across it; a vertical bar
			// swaps Width and Height.
			Max = Width;
			MaxThick = Height;
			if (FOrientation == TProgressBarOrientation.pbVertical)
			{
				Max = Height;
				MaxThick = Width;
			} //if
			Thick = FStep;
			// With AutoStep, blocks are two thirds of the thickness; for example, a Height of 16
			// gives 2 * 16 / 3 = 10.
			if (FAutoStep)
				Thick = 2 * MaxThick / 3;

			X = (double)(FPosition - FMin) / (double)(FMax - FMin);
			// When Max equals Min the division gives NaN (0/0) or infinity, so the fill fraction
			// falls back to zero and Act becomes 0, leaving at most the first line drawn.
			if (double.IsNaN(X) || double.IsInfinity(X))
				X = 0;
			Act = (int)(System.Math.Round(X * (Max - 4 - 1)));
	        i = 2;
			for (L = 2 + Act; i <= L; i++) 
			{
				// In block mode, pixels where i % Thick is 1 or 2 are skipped. This leaves a
				// 2-pixel gap every Thick pixels; Smooth, like a Thick of zero, draws every line.
				if ((FSmooth) || (Thick == 0) || (i % Thick <= 0) || (i % Thick >= 3)) 
				{
	                // The colour depends on the line's place in the whole control, so a partly
	                // filled bar shows only the start of the gradient rather than squeezing all of
	                // it into the filled part.
	                Canvas.Pen.Color = ObliczKolor(i);
					if (FOrientation == TProgressBarOrientation.pbHorizontal) 
					{
	                    // LineTo leaves out its end pixel, so each line covers 2 through MaxThick
	                    // - 3, keeping two pixels between the fill and each side.
	                    Canvas.MoveTo(i, 2);
	                    Canvas.LineTo(i, MaxThick - 2);
	                } //if
					else 
					{
	                    Canvas.MoveTo(2, i);
	                    Canvas.LineTo(MaxThick - 2, i);
	                } //if
	            } //if
	        } //for
	    } //if
	} //procedure
	
	/// <summary>
	/// Sets the defaults directly, then sets the colours through their setters so the channel bytes
	/// are filled in; those setters also call Refresh. Height is taken from a Windows system
	/// metric.
	/// </summary>
	public TColorProgressBar(Component AOwner)
	:base(AOwner)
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
	} //constructor

	/// <summary>
	/// Makes sure the class constructor of ColorProgressBar.Units.ColorProgressBar has run before
	/// this type is used.
	/// </summary>
	static TColorProgressBar()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ColorProgressBar.Units.ColorProgressBar).TypeHandle);
	}

	/// <summary>
	/// Nested class tied to TColorProgressBar: each instance records this type's handle and
	/// TGraphicControl.qq.arj as its parent, and its override builds a TColorProgressBar for a
	/// given owner.
	/// </summary>
	[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
	public class ra : TGraphicControl.qq
	{
		public static TColorProgressBar.ra art;

		public ra()
			: base()
		{
			FInstanceTypeHandle = typeof(TColorProgressBar).TypeHandle;
			FClassParent = TGraphicControl.qq.arj;
		}

		/// <summary>
		/// Creates the single shared instance kept in art, then makes sure TColorProgressBar's own
		/// class constructor has run.
		/// </summary>
		static ra()
		{
			TColorProgressBar.ra.art = new TColorProgressBar.ra();
			RuntimeHelpers.RunClassConstructor(typeof(TColorProgressBar).TypeHandle);
		}

		/// <summary>
		/// Creates a new TColorProgressBar owned by AOwner, exactly as calling its constructor
		/// directly would.
		/// </summary>
		public override object __n44d8890f883820620ec58307(Component AOwner)
		{
			return new TColorProgressBar(AOwner);
		}
	}
}
} //unit
