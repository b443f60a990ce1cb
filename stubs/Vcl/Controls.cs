// Stand-in for VCL.NET's Controls, StdCtrls, Forms and the other control units: controls and
// their message handling, the list box, forms, menus, dialogs, the application and the screen.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	public class TSizeConstraints : TPersistent
	{
		/// <summary>
		/// Setting these fields in this stub has no effect on the control's size; in VCL, changing
		/// a constraint triggers a change notification and the control is resized to fit the new
		/// limits.
		/// </summary>
		public int MaxHeight, MaxWidth, MinHeight, MinWidth;
	}

	/// <summary>TControl: position, look, mouse and keyboard, and messages dispatched to [MessageMethod] handlers.</summary>
	public class TControl : TComponent
	{
		public TControl(Component AOwner) : base(AOwner) { }
		protected internal TNotifyEvent FOnClick;
		protected internal TNotifyEvent FOnDblClick;
		protected internal TContextPopupEvent FOnContextPopup;
		protected internal TDragDropEvent FOnDragDrop;
		protected internal TDragOverEvent FOnDragOver;
		protected internal TEndDragEvent FOnEndDock;
		protected internal TStartDockEvent FOnStartDock;
		protected internal TEndDragEvent FOnEndDrag;
		protected internal TMouseEvent FOnMouseDown;
		protected internal TMouseEvent FOnMouseUp;
		protected internal TMouseMoveEvent FOnMouseMove;
		protected internal TStartDragEvent FOnStartDrag;
		protected internal TNotifyEvent FOnEnter;
		protected internal TNotifyEvent FOnExit;
		protected internal TKeyEvent FOnKeyDown;
		protected internal TKeyPressEvent FOnKeyPress;
		protected internal TKeyEvent FOnKeyUp;
		int FLeft, FTop, FWidth, FHeight;
		TFont FFont = new TFont();
		TWinControl FParent;
		/// <summary>The control that shows this one; a windowed parent's window takes this control's window.</summary>
		public TWinControl Parent
		{
			get { return FParent; }
			set
			{
				if (FParent == value) return;
				FParent?.FControls.Remove(this);
				FParent = value;
				if (value == null) return;
				value.FControls.Add(this);
				if (value.HandleAllocated()) value.InsertWindow(this);
				Invalidate();
			}
		}
		public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
		public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
		public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
		public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }
		public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			bool sized = AWidth != FWidth || AHeight != FHeight;
			FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight;
			UpdateWindowBounds();
			if (sized) BoundsChanged();
		}
		internal virtual void UpdateWindowBounds() { FParent?.Invalidate(); }
		protected virtual void BoundsChanged() { }
		public TRect ClientRect { get { return GetClientRect(); } }
		public int ClientWidth { get { return GetClientRect().Right; } }
		public virtual TRect GetClientRect() { return new TRect(0, 0, FWidth, FHeight); }
		public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
		TColor FColor = TColor.clBtnFace;
		bool FEnabled = true, FVisible = true;
		TCursor FCursor;
		/// <summary>
		/// This stub only stores the colour and repaints. VCL's setter also performs
		/// CM_COLORCHANGED and clears ParentColor, so any handler that relies on that message is
		/// never reached here.
		/// </summary>
		public TColor Color { get { return FColor; } set { FColor = value; Invalidate(); } }
		/// <summary>A change is announced with CM_ENABLEDCHANGED.</summary>
		public bool Enabled { get { return FEnabled; } set { if (FEnabled == value) return; FEnabled = value; WindowChanged(); Perform(Units.Messages.CM_ENABLEDCHANGED, 0, 0); } }
		/// <summary>
		/// This stub never performs CM_VISIBLECHANGED. VCL's setter sends it with the new value,
		/// and it also returns early when the value is unchanged; this stub does neither.
		/// </summary>
		public bool Visible { get { return FVisible; } set { FVisible = value; WindowChanged(); Invalidate(); } }
		public TCursor Cursor { get { return FCursor; } set { FCursor = value; WindowChanged(); } }
		internal virtual void WindowChanged() { }
		/// <summary>
		/// Here Caption is a plain string. In VCL, setting it updates the window text and performs
		/// CM_TEXTCHANGED. In this stub a form's window takes the caption only when the window is
		/// created or the form is shown.
		/// </summary>
		public string Caption { get; set; } = "";
		public string Hint { get; set; } = "";
		public bool ShowHint { get; set; }
		public bool ParentShowHint { get; set; } = true;
		public bool ParentColor { get; set; }
		public bool ParentFont { get; set; } = true;
		public bool ParentBiDiMode { get; set; } = true;
		public TBiDiMode BiDiMode { get; set; }
		public TCursor DragCursor { get; set; } = TCursor.crDrag;
		public TDragMode DragMode { get; set; }
		public TDragKind DragKind { get; set; }
		TAlign FAlign;
		public TAlign Align { get { return FAlign; } set { FAlign = value; WindowChanged(); } }
		public TAnchors Anchors { get; set; } = TAnchors.akLeft | TAnchors.akTop;
		public TSizeConstraints Constraints { get; set; } = new TSizeConstraints();
		public TPopupMenu PopupMenu { get; set; }
		public bool AutoSize { get; set; }
		/// <summary>
		/// Each of these always returns true in this stub. In VCL, the stored specifiers for these
		/// properties depend on state such as ParentColor, ParentFont or Align, so inherited values
		/// are left out of the .dfm.
		/// </summary>
		public bool stored_Anchors() { return true; }
		public bool stored_BiDiMode() { return true; }
		public bool stored_Color() { return true; }
		public bool stored_Ctl3D() { return true; }
		public bool stored_Enabled() { return true; }
		public bool stored_Font() { return true; }
		public bool stored_Hint() { return true; }
		public bool stored_OnClick() { return true; }
		public bool stored_ShowHint() { return true; }
		public bool stored_Visible() { return true; }

		public virtual void Invalidate() { FParent?.InvalidateRect(new TRect(FLeft, FTop, FLeft + FWidth, FTop + FHeight)); }
		/// <summary>The top-left of this control's client area on the screen.</summary>
		internal virtual TPoint Origin()
		{
			if (FParent == null) return new TPoint(0, 0);
			TPoint o = FParent.Origin();
			return new TPoint(o.X + FLeft, o.Y + FTop);
		}
		public TPoint ScreenToClient(TPoint Point) { TPoint o = Origin(); return new TPoint(Point.X - o.X, Point.Y - o.Y); }
		public TPoint ClientToScreen(TPoint Point) { TPoint o = Origin(); return new TPoint(Point.X + o.X, Point.Y + o.Y); }

		protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) { FOnMouseDown?.Invoke(this, Button, Shift, X, Y); }
		protected internal virtual void MouseMove(TShiftState Shift, int X, int Y) { FOnMouseMove?.Invoke(this, Shift, X, Y); }
		protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) { FOnMouseUp?.Invoke(this, Button, Shift, X, Y); }
		protected internal virtual void Click() { FOnClick?.Invoke(this); }

		/// <summary>Sends the message to the most derived handler marked with its number, else DefaultHandler.</summary>
		protected internal virtual void WndProc(ref TMessage Message)
		{
			var m = TMessage.HandlerOf(GetType(), Message.Msg);
			object o = Message;
			if (m != null) TMessage.Invoke(this, m, ref o);
			else DefaultHandler(ref o);
		}
		public virtual void DefaultHandler(ref object Message) { }
		public int Perform(int Msg, int WParam, int LParam)
		{
			var m = new TMessage { Msg = Msg, WParam = WParam, LParam = LParam };
			WndProc(ref m);
			return m.Result;
		}
		public int Perform(int Msg, int WParam, ref object LParam)
		{
			var m = new TMessage { Msg = Msg, WParam = WParam, LParamObject = LParam };
			WndProc(ref m);
			LParam = m.LParamObject;
			return m.Result;
		}

		[Borland.Delphi.MessageMethod(Units.Messages.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref TMessage Message) { Invalidate(); }
		[Borland.Delphi.MessageMethod(Units.Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message) { }
		[Borland.Delphi.MessageMethod(Units.Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message) { }
	}

	/// <summary>TWinControl: a control with a window (Handle), focus and the keyboard.</summary>
	public class TWinControl : TControl
	{
		public TWinControl(Component AOwner) : base(AOwner) { }
		public TNotifyEvent OnClick { get { return FOnClick; } set { FOnClick = value; } }
		public TNotifyEvent OnDblClick { get { return FOnDblClick; } set { FOnDblClick = value; } }
		public TContextPopupEvent OnContextPopup { get { return FOnContextPopup; } set { FOnContextPopup = value; } }
		public TDragDropEvent OnDragDrop { get { return FOnDragDrop; } set { FOnDragDrop = value; } }
		public TDragOverEvent OnDragOver { get { return FOnDragOver; } set { FOnDragOver = value; } }
		public TEndDragEvent OnEndDock { get { return FOnEndDock; } set { FOnEndDock = value; } }
		public TStartDockEvent OnStartDock { get { return FOnStartDock; } set { FOnStartDock = value; } }
		public TEndDragEvent OnEndDrag { get { return FOnEndDrag; } set { FOnEndDrag = value; } }
		public TMouseEvent OnMouseDown { get { return FOnMouseDown; } set { FOnMouseDown = value; } }
		public TMouseEvent OnMouseUp { get { return FOnMouseUp; } set { FOnMouseUp = value; } }
		public TMouseMoveEvent OnMouseMove { get { return FOnMouseMove; } set { FOnMouseMove = value; } }
		public TStartDragEvent OnStartDrag { get { return FOnStartDrag; } set { FOnStartDrag = value; } }
		public TNotifyEvent OnEnter { get { return FOnEnter; } set { FOnEnter = value; } }
		public TNotifyEvent OnExit { get { return FOnExit; } set { FOnExit = value; } }
		public TKeyEvent OnKeyDown { get { return FOnKeyDown; } set { FOnKeyDown = value; } }
		public TKeyPressEvent OnKeyPress { get { return FOnKeyPress; } set { FOnKeyPress = value; } }
		public TKeyEvent OnKeyUp { get { return FOnKeyUp; } set { FOnKeyUp = value; } }
		public bool TabStop { get; set; }
		public TTabOrder TabOrder { get; set; }
		public bool DoubleBuffered { get; set; }
		public bool Ctl3D { get; set; } = true;
		public bool ParentCtl3D { get; set; } = true;
		public TImeMode ImeMode { get; set; } = TImeMode.imDontCare;
		public string ImeName { get; set; } = "";
		internal readonly System.Collections.Generic.List<TControl> FControls = new System.Collections.Generic.List<TControl>();
		static readonly System.Collections.Generic.Dictionary<uint, TWinControl> FWindows = new System.Collections.Generic.Dictionary<uint, TWinControl>();
		/// <summary>
		/// The handles in this stub are counted up from this number and are only keys into FWindows
		/// for FromHandle. Unlike a VCL Handle, they are not Windows window handles, so Windows API
		/// calls cannot use them.
		/// </summary>
		static uint FNextHandle = 0x10000;
		uint FHandle;
		internal System.Windows.Forms.Control FWindow;
		System.Drawing.Graphics FPaintGraphics;
		readonly System.Collections.Generic.Dictionary<uint, System.Windows.Forms.Timer> FTimers = new System.Collections.Generic.Dictionary<uint, System.Windows.Forms.Timer>();
		System.Windows.Forms.ToolTip FToolTip;
		string FShownHint = "";

		public static TWinControl FromHandle(uint Handle) { lock (FWindows) { TWinControl w; return FWindows.TryGetValue(Handle, out w) ? w : null; } }
		public static uint FocusedHandle()
		{
			lock (FWindows) foreach (var kv in FWindows) if (kv.Value.FWindow.Focused) return kv.Key;
			return 0;
		}
		/// <summary>The HWND: a number for this control's window, made when first read.</summary>
		public virtual uint Handle { get { if (FHandle == 0) CreateHandle(); return FHandle; } }
		public virtual bool HandleAllocated() { return FHandle != 0; }
		protected internal virtual System.Windows.Forms.Control CreateWindow() { return new VclWindow(); }
		void CreateHandle()
		{
			FWindow = CreateWindow();
			lock (FWindows) { FHandle = FNextHandle++; FWindows[FHandle] = this; }
			Hook(FWindow);
			UpdateWindowBounds();
			WindowChanged();
			if (Parent != null && Parent.HandleAllocated()) Parent.FWindow.Controls.Add(FWindow);
			foreach (TControl c in FControls.ToArray()) InsertWindow(c);
		}
		/// <summary>Puts c's window in this one; aligned windows go to the front, so Windows Forms docks them in the order they came.</summary>
		internal virtual void InsertWindow(TControl c)
		{
			if (c is TWinControl w) { uint h = w.Handle; if (w.FWindow.Parent != FWindow) FWindow.Controls.Add(w.FWindow); if (w.Align != TAlign.alNone) w.FWindow.BringToFront(); }
			else FWindow.Invalidate();
		}
		internal override void UpdateWindowBounds()
		{
			if (FWindow == null) return;
			if (FWindow is System.Windows.Forms.Form f) { f.ClientSize = new System.Drawing.Size(Width, Height); f.Location = new System.Drawing.Point(Left, Top); }
			else FWindow.Bounds = new System.Drawing.Rectangle(Left, Top, Width, Height);
		}
		internal override void WindowChanged()
		{
			if (FWindow == null) return;
			FWindow.Visible = Visible && !(FWindow is System.Windows.Forms.Form);
			if (!(FWindow is System.Windows.Forms.Form)) FWindow.Dock = new[] { System.Windows.Forms.DockStyle.None, System.Windows.Forms.DockStyle.Top, System.Windows.Forms.DockStyle.Bottom,
				System.Windows.Forms.DockStyle.Left, System.Windows.Forms.DockStyle.Right, System.Windows.Forms.DockStyle.Fill, System.Windows.Forms.DockStyle.None }[(int)Align];
			FWindow.Enabled = Enabled;
			FWindow.Cursor = Cursor == TCursor.crHandPoint ? System.Windows.Forms.Cursors.Hand : Cursor == TCursor.crIBeam ? System.Windows.Forms.Cursors.IBeam : System.Windows.Forms.Cursors.Default;
		}
		internal override TPoint Origin()
		{
			if (FWindow == null) return base.Origin();
			var p = FWindow.PointToScreen(System.Drawing.Point.Empty);
			return new TPoint(p.X, p.Y);
		}
		public override void Invalidate() { FWindow?.Invalidate(); }
		internal void InvalidateRect(TRect r) { FWindow?.Invalidate(Gdi.ToRectangle(r)); }
		public void Update() { FWindow?.Update(); }
		public void Repaint() { Invalidate(); Update(); }
		/// <summary>A DC over the window (GetDC).</summary>
		internal uint WindowDC() { var g = FWindow.CreateGraphics(); return Gdi.CreateDC(g, g.Dispose); }
		/// <summary>The DC of the paint under way (BeginPaint), else one over the window.</summary>
		internal uint PaintDC() { return FPaintGraphics != null ? Gdi.CreateDC(FPaintGraphics, null) : WindowDC(); }
		/// <summary>Freeing a control frees its window (a closed modal form is only hidden).</summary>
		public override void Destroy() { FWindow?.Dispose(); base.Destroy(); }
		internal void SetTimer(uint ID, uint Elapse)
		{
			KillTimer(ID);
			var t = new System.Windows.Forms.Timer { Interval = (int)Math.Max(1, Elapse) };
			t.Tick += (s, e) => Perform(Units.Messages.WM_TIMER, (int)ID, 0);
			FTimers[ID] = t;
			t.Start();
		}
		internal void KillTimer(uint ID)
		{
			System.Windows.Forms.Timer t;
			if (FTimers.TryGetValue(ID, out t)) { t.Stop(); t.Dispose(); FTimers.Remove(ID); }
		}
		internal virtual int GetScrollPos(int Bar) { return 0; }
		internal virtual void ShowScrollBar(int Bar, bool Show) { }
		public virtual void SetFocus() { uint h = Handle; FWindow.Focus(); }
		public bool Focused() { return FWindow != null && FWindow.Focused; }
		internal void CancelHint() { FToolTip?.Hide(FWindow); FShownHint = ""; }

		static TShiftState Shift(System.Windows.Forms.Keys mods, System.Windows.Forms.MouseButtons buttons)
		{
			TShiftState s = 0;
			if ((mods & System.Windows.Forms.Keys.Shift) != 0) s |= TShiftState.ssShift;
			if ((mods & System.Windows.Forms.Keys.Control) != 0) s |= TShiftState.ssCtrl;
			if ((mods & System.Windows.Forms.Keys.Alt) != 0) s |= TShiftState.ssAlt;
			if ((buttons & System.Windows.Forms.MouseButtons.Left) != 0) s |= TShiftState.ssLeft;
			if ((buttons & System.Windows.Forms.MouseButtons.Right) != 0) s |= TShiftState.ssRight;
			return s;
		}
		static TMouseButton Button(System.Windows.Forms.MouseButtons b)
		{
			return b == System.Windows.Forms.MouseButtons.Right ? TMouseButton.mbRight : b == System.Windows.Forms.MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft;
		}

		/// <summary>Turns the window's Windows Forms input into VCL's messages and calls.</summary>
		void Hook(System.Windows.Forms.Control w)
		{
			if (w is VclWindow v) v.Owner = this;
			w.Disposed += (s, e) =>
			{
				// A window that goes sends WM_DESTROY and takes its timers with it.
				Perform(Units.Messages.WM_DESTROY, 0, 0);
				foreach (uint id in new System.Collections.Generic.List<uint>(FTimers.Keys)) KillTimer(id);
			};
			w.Paint += (s, e) =>
			{
				FPaintGraphics = e.Graphics;
				try
				{
					Perform(Units.Messages.WM_PAINT, 0, 0);
					foreach (TControl c in FControls.ToArray())
						if (c is TGraphicControl gc && gc.Visible) gc.PaintOn(e.Graphics);
				}
				finally { FPaintGraphics = null; }
			};
			w.MouseDown += (s, e) => { if (TabStop && w.CanFocus) w.Focus(); MouseDown(Button(e.Button), Shift(System.Windows.Forms.Control.ModifierKeys, e.Button), e.X, e.Y); };
			w.MouseUp += (s, e) => MouseUp(Button(e.Button), Shift(System.Windows.Forms.Control.ModifierKeys, e.Button), e.X, e.Y);
			w.MouseMove += (s, e) => { MouseMove(Shift(System.Windows.Forms.Control.ModifierKeys, e.Button), e.X, e.Y); ShowHintAt(e.X, e.Y); };
			w.MouseEnter += (s, e) => Perform(Units.Messages.CM_MOUSEENTER, 0, 0);
			w.MouseLeave += (s, e) => { Perform(Units.Messages.CM_MOUSELEAVE, 0, 0); CancelHint(); };
			w.Click += (s, e) => Click();
			w.PreviewKeyDown += (s, e) =>
			{
				var k = new TWMKey { Msg = Units.Messages.CM_WANTSPECIALKEY, CharCode = (ushort)e.KeyCode };
				TMessage m = k;
				WndProc(ref m);
				// Enter reaches the control as in a VCL form (no dialog manager takes it).
				if (m.Result != 0 || e.KeyCode == System.Windows.Forms.Keys.Return) e.IsInputKey = true;
			};
			w.KeyDown += (s, e) =>
			{
				TMessage m = new TWMKey { Msg = Units.Messages.WM_KEYDOWN, CharCode = (ushort)e.KeyCode };
				WndProc(ref m);
			};
			w.KeyUp += (s, e) => { ushort k = (ushort)e.KeyCode; FOnKeyUp?.Invoke(this, ref k, Shift(e.Modifiers, System.Windows.Forms.MouseButtons.None)); };
			w.KeyPress += (s, e) => { char c = e.KeyChar; KeyPress(ref c); e.KeyChar = c; };
			w.GotFocus += (s, e) => { Perform(Units.Messages.WM_SETFOCUS, 0, 0); DoEnter(); };
			w.LostFocus += (s, e) => { Perform(Units.Messages.WM_KILLFOCUS, 0, 0); DoExit(); };
			w.Resize += (s, e) =>
			{
				var size = w is System.Windows.Forms.Form f ? f.ClientSize : w.Size;
				if (size.Width == Width && size.Height == Height) return;
				base.SetBounds(Left, Top, size.Width, size.Height);
				Perform(Units.Messages.WM_SIZE, 0, size.Width | size.Height << 16);
			};
		}

		/// <summary>Asks CM_HINTSHOW what to show at the mouse and shows it beside the cursor.</summary>
		void ShowHintAt(int X, int Y)
		{
			if (!ShowHint) return;
			var info = new THintInfo { HintControl = this, CursorPos = new TPoint(X, Y), HintStr = Hint };
			TPoint sp = ClientToScreen(new TPoint(X, Y + 20));
			info.HintPos = sp;
			object o = info;
			if (Perform(Units.Messages.CM_HINTSHOW, 0, ref o) != 0 || string.IsNullOrEmpty(info.HintStr)) { CancelHint(); return; }
			if (info.HintStr == FShownHint) return;
			if (FToolTip == null) FToolTip = new System.Windows.Forms.ToolTip();
			TPoint cp = ScreenToClient(info.HintPos);
			FToolTip.Show(info.HintStr, FWindow, cp.X, cp.Y);
			FShownHint = info.HintStr;
			Units.Forms.Application.FHintControl = this;
		}
		protected internal virtual void KeyPress(ref char Key) { FOnKeyPress?.Invoke(this, ref Key); }
		protected internal virtual void DoEnter() { FOnEnter?.Invoke(this); }
		protected internal virtual void DoExit() { FOnExit?.Invoke(this); }

		[Borland.Delphi.MessageMethod(Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message) { }
		[Borland.Delphi.MessageMethod(Units.Messages.WM_KEYDOWN)]
		public virtual void WMKeyDown(ref TWMKey Message)
		{
			ushort key = Message.CharCode;
			// In this stub the shift state passed to OnKeyDown is always empty. VCL builds the
			// shift state from the key message, so Shift, Ctrl and Alt are reported there.
			FOnKeyDown?.Invoke(this, ref key, 0);
			Message.CharCode = key;
		}
	}

	/// <summary>TGraphicControl: a control without a window that paints on its parent's canvas.</summary>
	public class TGraphicControl : TControl
	{
		public class MetaTGraphicControl : Borland.Delphi.TClass
		{
			public static new MetaTGraphicControl Instance = new MetaTGraphicControl { FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle };
			public virtual object Create(Component AOwner) { return new TGraphicControl(AOwner); }
		}
		public TGraphicControl(Component AOwner) : base(AOwner) { }
		public TNotifyEvent get_OnClick() { return FOnClick; }
		public void set_OnClick(TNotifyEvent Value) { FOnClick = Value; }
		public TNotifyEvent get_OnDblClick() { return FOnDblClick; }
		public void set_OnDblClick(TNotifyEvent Value) { FOnDblClick = Value; }
		public TContextPopupEvent get_OnContextPopup() { return FOnContextPopup; }
		public void set_OnContextPopup(TContextPopupEvent Value) { FOnContextPopup = Value; }
		public TDragDropEvent get_OnDragDrop() { return FOnDragDrop; }
		public void set_OnDragDrop(TDragDropEvent Value) { FOnDragDrop = Value; }
		public TDragOverEvent get_OnDragOver() { return FOnDragOver; }
		public void set_OnDragOver(TDragOverEvent Value) { FOnDragOver = Value; }
		public TEndDragEvent get_OnEndDock() { return FOnEndDock; }
		public void set_OnEndDock(TEndDragEvent Value) { FOnEndDock = Value; }
		public TStartDockEvent get_OnStartDock() { return FOnStartDock; }
		public void set_OnStartDock(TStartDockEvent Value) { FOnStartDock = Value; }
		public TEndDragEvent get_OnEndDrag() { return FOnEndDrag; }
		public void set_OnEndDrag(TEndDragEvent Value) { FOnEndDrag = Value; }
		public TMouseEvent get_OnMouseDown() { return FOnMouseDown; }
		public void set_OnMouseDown(TMouseEvent Value) { FOnMouseDown = Value; }
		public TMouseEvent get_OnMouseUp() { return FOnMouseUp; }
		public void set_OnMouseUp(TMouseEvent Value) { FOnMouseUp = Value; }
		public TMouseMoveEvent get_OnMouseMove() { return FOnMouseMove; }
		public void set_OnMouseMove(TMouseMoveEvent Value) { FOnMouseMove = Value; }
		public TStartDragEvent get_OnStartDrag() { return FOnStartDrag; }
		public void set_OnStartDrag(TStartDragEvent Value) { FOnStartDrag = Value; }
		readonly TCanvas FCanvas = new TCanvas();
		/// <summary>During a paint the parent's paint DC moved to this control; otherwise a DC of the screen.</summary>
		public TCanvas Canvas { get { if (FCanvas.Handle == 0) FCanvas.Handle = Gdi.ScreenDC(); return FCanvas; } }
		protected internal virtual void Paint() { }
		internal void PaintOn(System.Drawing.Graphics g)
		{
			System.Drawing.Drawing2D.GraphicsState st = g.Save();
			uint old = FCanvas.Handle;
			try
			{
				g.TranslateTransform(Left, Top);
				g.IntersectClip(new System.Drawing.Rectangle(0, 0, Width, Height));
				FCanvas.Handle = Gdi.CreateDC(g, null);
				Paint();
			}
			finally
			{
				Gdi.ReleaseDC(FCanvas.Handle);
				FCanvas.Handle = old;
				g.Restore(st);
			}
		}
	}

	public class TCustomStaticText : TWinControl
	{
		public class MetaTCustomStaticText : Borland.Delphi.TClass
		{
			public static new MetaTCustomStaticText Instance = new MetaTCustomStaticText { FInstanceTypeHandle = typeof(TCustomStaticText).TypeHandle };
			public virtual object Create(Component AOwner) { return new TCustomStaticText(AOwner); }
		}
		public TCustomStaticText(Component AOwner) : base(AOwner) { }
		public TWinControl FocusControl { get; set; }
	}

	/// <summary>TCustomListBox: a list of strings in its own window, drawn by DrawItem when owner-drawn.</summary>
	public partial class TCustomListBox : TWinControl
	{
		public class MetaTCustomListBox : Borland.Delphi.TClass
		{
			public static new MetaTCustomListBox Instance = new MetaTCustomListBox { FInstanceTypeHandle = typeof(TCustomListBox).TypeHandle };
			public virtual object Create(Component AOwner) { return new TCustomListBox(AOwner); }
		}
		public TCustomListBox(Component AOwner) : base(AOwner) { Color = TColor.clWindow; TabStop = true; }
		public TListBoxStyle Style { get; set; }
		public bool MultiSelect { get; set; }
		public bool ExtendedSelect { get; set; } = true;
		public int Columns { get; set; }
		public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSingle;
		protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State) { }
		protected internal virtual void MeasureItem(int Index, ref int Height) { }
	}

	/// <summary>TForm: a top-level window; made with an owner it loads its view from its .dfm.</summary>
	public class TForm : TWinControl
	{
		public class MetaTForm : Borland.Delphi.TClass
		{
			public static new MetaTForm Instance = new MetaTForm { FInstanceTypeHandle = typeof(TForm).TypeHandle };
			public virtual object Create(Component AOwner) { return new TForm(AOwner); }
			public virtual object CreateNew(Component AOwner, int Dummy, TmssCreateMode AState) { return new TForm(AOwner, Dummy, AState); }
		}
		/// <summary>Reads the view from the resource ClassName.dfm of the form class's assembly, if there is one, then runs OnCreate.</summary>
		public TForm(Component AOwner) : base(AOwner)
		{
			using (var s = GetType().Assembly.GetManifestResourceStream(GetType().Name + ".dfm"))
				if (s != null) TDfmReader.Load(this, s);
			OnCreate?.Invoke(this);
		}
		public TForm(Component AOwner, int Dummy, TmssCreateMode AState) : base(AOwner) { }
		public TNotifyEvent OnCreate;
		TModalResult FModalResult;
		protected internal override System.Windows.Forms.Control CreateWindow()
		{
			var f = new System.Windows.Forms.Form { Text = Caption, StartPosition = System.Windows.Forms.FormStartPosition.Manual };
			f.FormClosed += (s, e) => { if (FModalResult == TModalResult.mrNone) FModalResult = TModalResult.mrCancel; Units.Forms.Screen.FShown.Remove(this); };
			return f;
		}
		System.Windows.Forms.Form Form { get { uint h = Handle; return (System.Windows.Forms.Form)FWindow; } }
		/// <summary>Setting a result other than mrNone closes a modal form.</summary>
		public TModalResult ModalResult
		{
			get { return FModalResult; }
			set { FModalResult = value; if (value != TModalResult.mrNone && HandleAllocated() && Form.Modal) Form.Close(); }
		}
		public void Show() { Form.Text = Caption; Units.Forms.Screen.FShown.Add(this); Form.Show(); }
		public virtual int ShowModal()
		{
			FModalResult = TModalResult.mrNone;
			Form.Text = Caption;
			Units.Forms.Screen.FShown.Add(this);
			Form.ShowDialog();
			return (int)FModalResult;
		}
		/// <summary>
		/// In this stub, Close only closes the Windows Forms form. VCL's Close first calls
		/// CloseQuery and OnClose, and the close action chosen there can hide, minimise or free the
		/// form, or stop the close.
		/// </summary>
		public void Close() { if (HandleAllocated()) Form.Close(); }
	}

	/// <summary>TMemo: a multi-line Windows Forms TextBox; Lines and the box's text follow each other.</summary>
	public class TMemo : TWinControl
	{
		public TMemo(Component AOwner) : base(AOwner)
		{
			Color = TColor.clWindow; TabStop = true;
			Lines.OnChange = s => { if (FSyncing) return; if (Box == null) OnChange?.Invoke(this); else Sync(() => Box.Text = Joined()); };
		}
		public readonly TStringList Lines = new TStringList();
		public TNotifyEvent OnChange;
		public TScrollStyle ScrollBars { get; set; }
		int FSelStart, FSelLength;
		bool FSyncing;
		void Sync(Action a) { FSyncing = true; try { a(); } finally { FSyncing = false; } }
		System.Windows.Forms.TextBox Box { get { return FWindow as System.Windows.Forms.TextBox; } }
		/// <summary>The lines as the window holds them: CRLF between lines, none after the last.</summary>
		string Joined() { string t = Lines.Text; return t.Length >= 2 ? t.Substring(0, t.Length - 2) : t; }
		protected internal override System.Windows.Forms.Control CreateWindow()
		{
			var t = new System.Windows.Forms.TextBox { Multiline = true, AcceptsReturn = true, HideSelection = false, ScrollBars = (System.Windows.Forms.ScrollBars)ScrollBars,
				Text = Joined() };
			t.TextChanged += (s, e) => { if (!FSyncing) Sync(() => Lines.Text = t.Text); OnChange?.Invoke(this); };
			t.Select(FSelStart, FSelLength);
			return t;
		}
		public int SelStart { get { return Box?.SelectionStart ?? FSelStart; } set { FSelStart = value; FSelLength = 0; Box?.Select(value, 0); } }
		public int SelLength { get { return Box?.SelectionLength ?? FSelLength; } set { FSelLength = value; if (Box != null) Box.SelectionLength = value; } }
	}

	/// <summary>TComboBox: a Windows Forms drop-down list; OnChange follows the user's choice.</summary>
	public class TComboBox : TWinControl
	{
		public TComboBox(Component AOwner) : base(AOwner) { Color = TColor.clWindow; TabStop = true; Items.OnChange = s => { if (Box != null) Fill(Box); }; }
		public readonly TStringList Items = new TStringList();
		public TNotifyEvent OnChange;
		int FItemIndex = -1;
		System.Windows.Forms.ComboBox Box { get { return FWindow as System.Windows.Forms.ComboBox; } }
		void Fill(System.Windows.Forms.ComboBox Box)
		{
			Box.Items.Clear();
			for (int i = 0; i < Items.Count; i++) Box.Items.Add(Items[i]);
			Box.SelectedIndex = FItemIndex < Items.Count ? FItemIndex : -1;
		}
		protected internal override System.Windows.Forms.Control CreateWindow()
		{
			// The box is always a drop-down list that cannot be edited. VCL's TComboBox defaults
			// to csDropDown, which has an editable text part, and this stub has no Style or Text
			// to change that.
			var c = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList };
			c.SelectionChangeCommitted += (s, e) => { FItemIndex = c.SelectedIndex; OnChange?.Invoke(this); };
			Fill(c);
			return c;
		}
		public int ItemIndex { get { return FItemIndex; } set { FItemIndex = value; if (Box != null) Box.SelectedIndex = value; } }
		public bool Sorted { get { return Items.Sorted; } set { Items.Sorted = value; } }
	}

	/// <summary>TToolBar: lays its controls out left to right in rows of ButtonHeight, growing to fit.</summary>
	public class TToolBar : TWinControl
	{
		public TToolBar(Component AOwner) : base(AOwner) { Align = TAlign.alTop; }
		public int ButtonHeight { get; set; } = 22;
		public bool ShowCaptions { get; set; }
		public TImageList Images { get; set; }
		bool FArranging;
		internal override void InsertWindow(TControl c) { base.InsertWindow(c); (c as TToolButton)?.MakeButton(this); Arrange(); }
		protected override void BoundsChanged() { Arrange(); }
		internal void Arrange()
		{
			if (FArranging || !HandleAllocated()) return;
			FArranging = true;
			int x = 0, y = 0;
			foreach (TControl c in FControls)
			{
				if (!c.Visible) continue;
				if (c is TToolButton b && b.Style != TToolButtonStyle.tbsSeparator) b.Width = ShowCaptions ? System.Windows.Forms.TextRenderer.MeasureText(b.Caption, System.Windows.Forms.Control.DefaultFont).Width + 12 : 23;
				if (x > 0 && x + c.Width > Width) { x = 0; y += ButtonHeight; }
				c.SetBounds(x, y, c.Width, c is TToolButton ? ButtonHeight : c.Height);
				x += c.Width;
			}
			Height = y + ButtonHeight + 2;
			FArranging = false;
		}
	}

	public enum TToolButtonStyle : byte { tbsButton, tbsCheck, tbsDropDown, tbsSeparator, tbsDivider }

	/// <summary>TToolButton: a Windows Forms push-like check box in its tool bar's window; a separator is a gap.</summary>
	public class TToolButton : TGraphicControl
	{
		public TToolButton(Component AOwner) : base(AOwner) { Width = 23; Height = 22; }
		public TToolButtonStyle Style { get { return FStyle; } set { FStyle = value; if (value == TToolButtonStyle.tbsSeparator) Width = 8; } }
		TToolButtonStyle FStyle;
		bool FDown;
		ButtonWindow FButton;
		class ButtonWindow : System.Windows.Forms.CheckBox { public ButtonWindow() { SetStyle(System.Windows.Forms.ControlStyles.Selectable, false); } }
		public bool Down { get { return FDown; } set { FDown = value; if (FButton != null) FButton.Checked = value; } }
		/// <summary>A check button changes Down before OnClick, as VCL's does.</summary>
		public new void Click() { if (Style == TToolButtonStyle.tbsCheck) Down = !Down; base.Click(); }
		internal void MakeButton(TToolBar Bar)
		{
			if (FButton != null || Style == TToolButtonStyle.tbsSeparator || Style == TToolButtonStyle.tbsDivider) return;
			FButton = new ButtonWindow { Appearance = System.Windows.Forms.Appearance.Button, AutoCheck = false, Checked = FDown, Text = Bar.ShowCaptions ? Caption : "",
				TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
			new System.Windows.Forms.ToolTip().SetToolTip(FButton, Hint);
			FButton.Click += (s, e) => Click();
			Bar.FWindow.Controls.Add(FButton);
			UpdateWindowBounds(); WindowChanged();
		}
		internal override void UpdateWindowBounds() { if (FButton != null) FButton.Bounds = new System.Drawing.Rectangle(Left, Top, Width, Height); }
		internal override void WindowChanged()
		{
			if (FButton != null) { FButton.Visible = Visible; FButton.Enabled = Enabled; }
			(Parent as TToolBar)?.Arrange();
		}
	}

	/// <summary>TSplitter: a Windows Forms Splitter, which resizes the control aligned before it.</summary>
	public class TSplitter : TWinControl
	{
		public TSplitter(Component AOwner) : base(AOwner) { Align = TAlign.alLeft; Width = 3; }
		protected internal override System.Windows.Forms.Control CreateWindow() { return new System.Windows.Forms.Splitter(); }
	}

	/// <summary>TStatusBar: a Windows Forms StatusBar showing SimpleText.</summary>
	public class TStatusBar : TWinControl
	{
		public TStatusBar(Component AOwner) : base(AOwner) { Align = TAlign.alBottom; Height = 19; }
		string FSimpleText = "";
		/// <summary>
		/// SimplePanel is ignored here, and SimpleText is always shown. VCL shows SimpleText only
		/// when SimplePanel is true and otherwise draws the Panels.
		/// </summary>
		public bool SimplePanel { get; set; }
		public string SimpleText { get { return FSimpleText; } set { FSimpleText = value; if (FWindow != null) FWindow.Text = value; } }
		protected internal override System.Windows.Forms.Control CreateWindow() { return new System.Windows.Forms.StatusBar { Text = FSimpleText }; }
	}

	public class TMenuItem : TComponent
	{
		readonly System.Collections.Generic.List<TMenuItem> FItems = new System.Collections.Generic.List<TMenuItem>();
		TMenuItem FParentItem;
		public TMenuItem(Component AOwner) : base(AOwner) { }
		public string Caption { get; set; } = "";
		public TNotifyEvent OnClick;
		public int Count { get { return FItems.Count; } }
		public TMenuItem get_Items(int Index) { return FItems[Index]; }
		/// <summary>
		/// In this stub, an item that already has a parent is moved to the new one. VCL raises an
		/// EMenuError for an item that is already inserted in a menu.
		/// </summary>
		public void Add(TMenuItem Item) { Item.FParentItem?.FItems.Remove(Item); FItems.Add(Item); Item.FParentItem = this; }
		public void Click() { OnClick?.Invoke(this); }
		public override void Destroy() { FParentItem?.FItems.Remove(this); FParentItem = null; base.Destroy(); }
		/// <summary>The items as Windows Forms menu items, each clicking its TMenuItem.</summary>
		internal void Fill(System.Windows.Forms.Menu.MenuItemCollection To)
		{
			foreach (TMenuItem i in FItems) { var m = new System.Windows.Forms.MenuItem(i.Caption, (s, e) => i.Click()); To.Add(m); i.Fill(m.MenuItems); }
		}
	}

	public class TPopupMenu : TComponent
	{
		public TPopupMenu(Component AOwner) : base(AOwner) { Items = new TMenuItem(null); }
		public readonly TMenuItem Items;
		/// <summary>Shows the items as a Windows Forms context menu at screen point (X, Y) over the owner's window.</summary>
		public virtual void Popup(int X, int Y)
		{
			var menu = new System.Windows.Forms.ContextMenu();
			Items.Fill(menu.MenuItems);
			// This stub requires the popup menu's Owner to be a TWinControl and fails otherwise.
			// VCL's Popup does not depend on the owner and shows the menu through its own popup
			// list window.
			var w = (TWinControl)Owner;
			uint h = w.Handle;
			menu.Show(w.FWindow, w.FWindow.PointToClient(new System.Drawing.Point(X, Y)));
		}
	}

	/// <summary>TColorDialog: the Windows Forms colour dialog.</summary>
	public class TColorDialog : TComponent
	{
		public TColorDialog(Component AOwner) : base(AOwner) { }
		public TColor Color { get; set; }
		public bool Execute()
		{
			// In this stub the dialog always opens with the custom colour part expanded. VCL's
			// dialog does that only when cdFullOpen is set in Options, which this stub lacks.
			using (var d = new System.Windows.Forms.ColorDialog { Color = Gdi.ToColor(Color), FullOpen = true })
			{
				if (d.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
				Color = (TColor)(d.Color.R | d.Color.G << 8 | d.Color.B << 16);
				return true;
			}
		}
	}

	/// <summary>The application: hints and the message loop.</summary>
	public class TApplication : TComponent
	{
		public TApplication() : base(null) { }
		internal TWinControl FHintControl;
		public TForm MainForm;
		public void CancelHint() { FHintControl?.CancelHint(); }
		/// <summary>
		/// In this stub CreateForm takes a form that already exists and only records the first one
		/// as MainForm. VCL's CreateForm takes a form class and a variable, then creates the
		/// instance and assigns it to the variable.
		/// </summary>
		public void CreateForm(TForm Form) { if (MainForm == null) MainForm = Form; }
		/// <summary>Shows the main form and runs the message loop until it closes.</summary>
		public void Run()
		{
			MainForm.Show();
			System.Windows.Forms.Application.Run((System.Windows.Forms.Form)MainForm.FWindow);
		}
		public void ProcessMessages() { System.Windows.Forms.Application.DoEvents(); }
	}

	/// <summary>The window of a windowed control: painted by the control, not by Windows Forms.</summary>
	internal class VclWindow : System.Windows.Forms.Control
	{
		internal TWinControl Owner;
		public VclWindow()
		{
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
				System.Windows.Forms.ControlStyles.Selectable | System.Windows.Forms.ControlStyles.ResizeRedraw, true);
		}
		/// <summary>WM_ERASEBKGND: a handler that sets Result says it erased the background itself.</summary>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			if (Owner != null && Owner.Perform(Units.Messages.WM_ERASEBKGND, 0, 0) != 0) return;
			using (var b = new System.Drawing.SolidBrush(Gdi.ToColor(Owner?.Color ?? TColor.clBtnFace))) e.Graphics.FillRectangle(b, ClientRectangle);
		}
	}

	public class TScreen : TComponent
	{
		public TScreen() : base(null) { }
		internal readonly System.Collections.Generic.List<TForm> FShown = new System.Collections.Generic.List<TForm>();
		/// <summary>The form shown last that is still on the screen (a modal dialog while it runs).</summary>
		public TForm ActiveForm { get { return FShown.FindLast(f => f.HandleAllocated() && f.FWindow.Visible); } }
		public TStrings Fonts
		{
			get
			{
				var l = new TStringList();
				foreach (var f in System.Drawing.FontFamily.Families) if (l.IndexOf(f.Name) < 0) l.Add(f.Name);
				return l;
			}
		}
	}

	public class TDataSet : TComponent
	{
		public TDataSet(Component AOwner) : base(AOwner) { }
		public readonly TStringList FieldNames = new TStringList();
		/// <summary>
		/// This stub copies a list that callers fill themselves. VCL's GetFieldNames takes the
		/// names from the dataset's field definitions or fields.
		/// </summary>
		public void GetFieldNames(TStrings List) { List.Assign(FieldNames); }
	}

	public class TDataSource : TComponent
	{
		public TDataSource(Component AOwner) : base(AOwner) { }
		public TDataSet DataSet { get; set; }
	}
}
