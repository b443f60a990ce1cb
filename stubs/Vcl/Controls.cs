// Stand-in for VCL.NET's Controls, StdCtrls, Forms and the other control units: controls and
// their message handling, the list box, forms, menus, dialogs, the application and the screen.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	public class TSizeConstraints : TPersistent
	{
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
		public TWinControl Parent { get { return FParent; } set { FParent = value; } }
		public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
		public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
		public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
		public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }
		public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			bool sized = AWidth != FWidth || AHeight != FHeight;
			FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight;
			if (sized) BoundsChanged();
		}
		protected virtual void BoundsChanged() { }
		public TRect ClientRect { get { return GetClientRect(); } }
		public virtual TRect GetClientRect() { return new TRect(0, 0, FWidth, FHeight); }
		public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
		public TColor Color { get; set; } = TColor.clBtnFace;
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public string Caption { get; set; } = "";
		public string Hint { get; set; } = "";
		public bool ShowHint { get; set; }
		public bool ParentShowHint { get; set; } = true;
		public bool ParentColor { get; set; }
		public bool ParentFont { get; set; } = true;
		public bool ParentBiDiMode { get; set; } = true;
		public TBiDiMode BiDiMode { get; set; }
		public TCursor Cursor { get; set; }
		public TCursor DragCursor { get; set; } = TCursor.crDrag;
		public TDragMode DragMode { get; set; }
		public TDragKind DragKind { get; set; }
		public TAlign Align { get; set; }
		public TAnchors Anchors { get; set; } = TAnchors.akLeft | TAnchors.akTop;
		public TSizeConstraints Constraints { get; set; } = new TSizeConstraints();
		public TPopupMenu PopupMenu { get; set; }
		public bool AutoSize { get; set; }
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

		public virtual void Invalidate() { }
		public TPoint ScreenToClient(TPoint Point) { throw new NotImplementedException("[runtime] issue 3: ScreenToClient"); }
		public TPoint ClientToScreen(TPoint Point) { throw new NotImplementedException("[runtime] issue 3: ClientToScreen"); }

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
		public virtual uint Handle { get { throw new NotImplementedException("[runtime] issue 3: TWinControl.Handle"); } }
		public virtual bool HandleAllocated() { return false; }
		public virtual void SetFocus() { throw new NotImplementedException("[runtime] issue 3: SetFocus"); }
		protected internal virtual void KeyPress(ref char Key) { FOnKeyPress?.Invoke(this, ref Key); }
		protected internal virtual void DoEnter() { FOnEnter?.Invoke(this); }
		protected internal virtual void DoExit() { FOnExit?.Invoke(this); }

		[Borland.Delphi.MessageMethod(Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message) { }
		[Borland.Delphi.MessageMethod(Units.Messages.WM_KEYDOWN)]
		public virtual void WMKeyDown(ref TWMKey Message)
		{
			ushort key = Message.CharCode;
			FOnKeyDown?.Invoke(this, ref key, 0);
			Message.CharCode = key;
		}
	}

	/// <summary>TGraphicControl: a control without a window that paints on its parent's canvas.</summary>
	public class TGraphicControl : TControl
	{
		public class __n1c5ec5da141d933a6ea26611 : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static new __n1c5ec5da141d933a6ea26611 __nb235c1e93c71e7796b98d39c = new __n1c5ec5da141d933a6ea26611 { FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle };
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TGraphicControl(AOwner); }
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
		public TCanvas Canvas { get { throw new NotImplementedException("[runtime] issue 3: TGraphicControl.Canvas"); } }
		protected internal virtual void Paint() { }
	}

	public class TCustomStaticText : TWinControl
	{
		public class __n099ba22332f3e4659fffb8bf : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static new __n099ba22332f3e4659fffb8bf __nb235c1e93c71e7796b98d39c = new __n099ba22332f3e4659fffb8bf { FInstanceTypeHandle = typeof(TCustomStaticText).TypeHandle };
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomStaticText(AOwner); }
		}
		public TCustomStaticText(Component AOwner) : base(AOwner) { }
		public TWinControl FocusControl { get; set; }
	}

	/// <summary>TCustomListBox: a list of strings in its own window, drawn by DrawItem when owner-drawn.</summary>
	public class TCustomListBox : TWinControl
	{
		public class __n5afdc34f78a814b0e2751639 : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static new __n5afdc34f78a814b0e2751639 __nb235c1e93c71e7796b98d39c = new __n5afdc34f78a814b0e2751639 { FInstanceTypeHandle = typeof(TCustomListBox).TypeHandle };
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomListBox(AOwner); }
		}
		public TCustomListBox(Component AOwner) : base(AOwner) { }
		public TListBoxStyle Style { get; set; }
		public int ItemHeight { get; set; } = 13;
		public bool MultiSelect { get; set; }
		public bool ExtendedSelect { get; set; } = true;
		public int Columns { get; set; }
		public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSingle;
		public TStrings Items { get { throw new NotImplementedException("[runtime] issue 3: TCustomListBox.Items"); } set { Items.Assign(value); } }
		public int ItemIndex { get { throw new NotImplementedException("[runtime] issue 3: ItemIndex"); } set { throw new NotImplementedException("[runtime] issue 3: ItemIndex"); } }
		public bool get_Selected(int Index) { throw new NotImplementedException("[runtime] issue 3: Selected"); }
		public TCanvas Canvas { get { throw new NotImplementedException("[runtime] issue 3: TCustomListBox.Canvas"); } }
		protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State) { }
		protected internal virtual void MeasureItem(int Index, ref int Height) { }
	}

	/// <summary>TForm: a top-level window; made with an owner it loads its view from its .dfm.</summary>
	public class TForm : TWinControl
	{
		public class __n5b1e0a34e8ae09a62a0eb5a3 : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static new __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new __n5b1e0a34e8ae09a62a0eb5a3 { FInstanceTypeHandle = typeof(TForm).TypeHandle };
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TForm(AOwner); }
			public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy, TmssCreateMode AState) { return new TForm(AOwner, Dummy, AState); }
		}
		public TForm(Component AOwner) : base(AOwner) { }
		public TForm(Component AOwner, int Dummy, TmssCreateMode AState) : base(AOwner) { }
		public TModalResult ModalResult { get; set; }
		public virtual int ShowModal() { throw new NotImplementedException("[runtime] issue 3: TForm.ShowModal"); }
	}

	public class TMemo : TWinControl
	{
		public TMemo(Component AOwner) : base(AOwner) { }
		public readonly TStringList Lines = new TStringList();
		public int SelStart { get; set; }
		public int SelLength { get; set; }
	}

	public class TComboBox : TWinControl
	{
		public TComboBox(Component AOwner) : base(AOwner) { }
		public readonly TStringList Items = new TStringList();
		public int ItemIndex { get; set; } = -1;
		public bool Sorted { get { return Items.Sorted; } set { Items.Sorted = value; } }
	}

	public class TToolBar : TWinControl { public TToolBar(Component AOwner) : base(AOwner) { } }
	public class TToolButton : TGraphicControl
	{
		public TToolButton(Component AOwner) : base(AOwner) { }
		public bool Down { get; set; }
	}
	public class TSplitter : TGraphicControl { public TSplitter(Component AOwner) : base(AOwner) { } }
	public class TStatusBar : TWinControl
	{
		public TStatusBar(Component AOwner) : base(AOwner) { }
		public string SimpleText { get; set; } = "";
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
		public void Add(TMenuItem Item) { Item.FParentItem?.FItems.Remove(Item); FItems.Add(Item); Item.FParentItem = this; }
		public void Click() { OnClick?.Invoke(this); }
		public override void Destroy() { FParentItem?.FItems.Remove(this); FParentItem = null; base.Destroy(); }
	}

	public class TPopupMenu : TComponent
	{
		public TPopupMenu(Component AOwner) : base(AOwner) { Items = new TMenuItem(null); }
		public readonly TMenuItem Items;
		public virtual void Popup(int X, int Y) { throw new NotImplementedException("[design] issue 8: TPopupMenu.Popup"); }
	}

	public class TColorDialog : TComponent
	{
		public TColorDialog(Component AOwner) : base(AOwner) { }
		public TColor Color { get; set; }
		public bool Execute() { throw new NotImplementedException("[design] issue 8: TColorDialog.Execute"); }
	}

	/// <summary>The application: hints and the message loop.</summary>
	public class TApplication : TComponent
	{
		public TApplication() : base(null) { }
		public void CancelHint() { }
	}

	public class TScreen : TComponent
	{
		public TScreen() : base(null) { }
		public TStrings Fonts
		{
			get
			{
				var l = new TStringList();
				foreach (var f in System.Drawing.FontFamily.Families) l.Add(f.Name);
				return l;
			}
		}
	}

	public class TDataSet : TComponent
	{
		public TDataSet(Component AOwner) : base(AOwner) { }
		public readonly TStringList FieldNames = new TStringList();
		public void GetFieldNames(TStrings List) { List.Assign(FieldNames); }
	}

	public class TDataSource : TComponent
	{
		public TDataSource(Component AOwner) : base(AOwner) { }
		public TDataSet DataSet { get; set; }
	}
}
