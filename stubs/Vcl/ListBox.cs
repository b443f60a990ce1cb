// Stand-in for VCL.NET's list box: TCustomListBox over the stand-in's own owner-drawn list window
// (per-item heights, top index, single and multiple selection, scroll bars), answering the LB_*
// messages; Items go through WndProc as LB_ADDSTRING/LB_INSERTSTRING/LB_DELETESTRING/LB_RESETCONTENT.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>A list box's Items: each change is a message to the list box.</summary>
	internal class TListBoxStrings : TStrings
	{
		readonly TCustomListBox FListBox;
		public TListBoxStrings(TCustomListBox ListBox) { FListBox = ListBox; }
		public override int Count { get { return FListBox.FItems.Count; } }
		protected internal override string Get(int Index) { return FListBox.FItems[Index]; }
		protected internal override object GetObject(int Index) { return FListBox.FObjects[Index]; }
		protected internal override void PutObject(int Index, object AObject) { FListBox.FObjects[Index] = AObject; }
		protected internal override void Put(int Index, string S)
		{
			int sel = FListBox.FItemIndex; bool on = FListBox.get_Selected(Index); object o = FListBox.FObjects[Index];
			Delete(Index);
			Insert(Index, S);
			FListBox.FObjects[Index] = o;
			FListBox.FItemIndex = sel;
			if (on) FListBox.set_Selected(Index, true);
		}
		public override int Add(string S) { object o = S; return FListBox.Perform(Messages.LB_ADDSTRING, 0, ref o); }
		public override void Insert(int Index, string S) { object o = S; FListBox.Perform(Messages.LB_INSERTSTRING, Index, ref o); }
		public override void Delete(int Index) { FListBox.Perform(Messages.LB_DELETESTRING, Index, 0); }
		public override void Clear() { FListBox.Perform(Messages.LB_RESETCONTENT, 0, 0); }
	}

	/// <summary>The canvas of a list box: the paint DC while painting, else one over its window.</summary>
	internal class TListBoxCanvas : TCanvas
	{
		internal uint FDC, FOwnDC;
		internal TCustomListBox FListBox;
		public override uint Handle
		{
			get
			{
				if (FDC != 0) return Sync(FDC);
				if (FOwnDC == 0) FOwnDC = FListBox.HandleAllocated() ? FListBox.WindowDC() : Gdi.ScreenDC();
				return Sync(FOwnDC);
			}
			set { FDC = value; }
		}
	}

	public partial class TCustomListBox
	{
		internal readonly List<string> FItems = new List<string>();
		internal readonly List<object> FObjects = new List<object>();
		readonly List<int> FHeights = new List<int>();
		readonly HashSet<int> FSelected = new HashSet<int>();
		internal int FItemIndex = -1;
		int FTopIndex, FHorzExtent, FHorzPos, FItemHeight = 13;
		TListBoxStrings FStrings;
		TListBoxCanvas FCanvas;
		ListWindow FList;

		public TStrings Items { get { return FStrings ?? (FStrings = new TListBoxStrings(this)); } set { Items.Assign(value); } }
		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TListBoxCanvas { FListBox = this }); } }
		public int ItemHeight { get { return FItemHeight; } set { FItemHeight = value; if (Style != TListBoxStyle.lbOwnerDrawVariable) for (int i = 0; i < FHeights.Count; i++) FHeights[i] = value; Changed(); } }
		public int TopIndex { get { return FTopIndex; } set { FTopIndex = Math.Max(0, Math.Min(value, FItems.Count - 1)); Changed(); } }
		/// <summary>The selected item (with MultiSelect, the one with the focus).</summary>
		public int ItemIndex
		{
			get { return FItemIndex; }
			set
			{
				FItemIndex = value < FItems.Count ? value : -1;
				if (!MultiSelect) { FSelected.Clear(); if (FItemIndex >= 0) FSelected.Add(FItemIndex); }
				if (FItemIndex >= 0) MakeVisible(FItemIndex);
				Changed();
			}
		}
		public bool get_Selected(int Index) { return FSelected.Contains(Index); }
		public void set_Selected(int Index, bool Value) { if (Value) FSelected.Add(Index); else FSelected.Remove(Index); Changed(); }
		public int SelCount { get { return FSelected.Count; } }

		int Height(int i) { return i < FHeights.Count ? FHeights[i] : FItemHeight; }
		int ClientHeight { get { return GetClientRect().Bottom; } }
		void MakeVisible(int i)
		{
			if (i < FTopIndex) FTopIndex = i;
			while (FTopIndex < i && ItemTop(i) + Height(i) > ClientHeight) FTopIndex++;
		}
		int ItemTop(int i)
		{
			int y = 0;
			if (i >= FTopIndex) for (int k = FTopIndex; k < i; k++) y += Height(k);
			else for (int k = i; k < FTopIndex; k++) y -= Height(k);
			return y;
		}
		void Changed() { FList?.UpdateScrollBars(); Invalidate(); }
		public override TRect GetClientRect()
		{
			TRect r = base.GetClientRect();
			if (FList != null) { r.Right -= FList.VBarWidth; r.Bottom -= FList.HBarHeight; }
			return r;
		}

		/// <summary>The LB_* messages the list window answers.</summary>
		public override void DefaultHandler(ref object Message)
		{
			var m = (TMessage)Message;
			switch (m.Msg)
			{
				case Messages.LB_ADDSTRING:
				case Messages.LB_INSERTSTRING:
					{
						// LB_ADDSTRING always appends here. A Windows list box with the sorted
						// style puts the string at its sorted place, so a sorted list box does not
						// keep its order in this stub.
						int i = m.Msg == Messages.LB_ADDSTRING || m.WParam < 0 || m.WParam > FItems.Count ? FItems.Count : m.WParam;
						FItems.Insert(i, (string)m.LParamObject ?? ""); FObjects.Insert(i, null); FHeights.Insert(i, FItemHeight);
						ShiftSelection(i, 1);
						if (Style == TListBoxStyle.lbOwnerDrawVariable) { int h = FItemHeight; MeasureItem(i, ref h); FHeights[i] = h; }
						m.Result = i; Changed(); break;
					}
				case Messages.LB_DELETESTRING:
					if (m.WParam >= 0 && m.WParam < FItems.Count)
					{
						FItems.RemoveAt(m.WParam); FObjects.RemoveAt(m.WParam); FHeights.RemoveAt(m.WParam);
						FSelected.Remove(m.WParam); ShiftSelection(m.WParam, -1);
						if (FItemIndex == m.WParam) FItemIndex = -1; else if (FItemIndex > m.WParam) FItemIndex--;
						if (FTopIndex >= FItems.Count) FTopIndex = Math.Max(0, FItems.Count - 1);
						m.Result = FItems.Count;
					}
					else m.Result = -1;
					Changed(); break;
				case Messages.LB_RESETCONTENT:
					FItems.Clear(); FObjects.Clear(); FHeights.Clear(); FSelected.Clear(); FItemIndex = -1; FTopIndex = 0; Changed(); break;
				case Messages.LB_GETCOUNT: m.Result = FItems.Count; break;
				case Messages.LB_GETITEMRECT:
					if (m.WParam >= 0 && (m.WParam < FItems.Count || m.WParam == 0))
					{
						int top = ItemTop(m.WParam);
						m.LParamObject = new TRect(0, top, GetClientRect().Right, top + Height(m.WParam));
						m.Result = 0;
					}
					else m.Result = -1;
					break;
				case Messages.LB_SETITEMHEIGHT:
					if (Style == TListBoxStyle.lbOwnerDrawVariable) { if (m.WParam >= 0 && m.WParam < FHeights.Count) FHeights[m.WParam] = m.LParam & 0xFFFF; }
					else FItemHeight = m.LParam & 0xFFFF;
					Changed(); break;
				case Messages.LB_GETITEMHEIGHT: m.Result = m.WParam >= 0 && m.WParam < FItems.Count ? Height(m.WParam) : FItemHeight; break;
				case Messages.LB_ITEMFROMPOINT:
					{
						int y = (short)(m.LParam >> 16), x = (short)(m.LParam & 0xFFFF), i = FTopIndex, top = 0;
						while (i < FItems.Count && top + Height(i) <= y) { top += Height(i); i++; }
						bool outside = i >= FItems.Count || x < 0 || x >= GetClientRect().Right || y < 0;
						if (i >= FItems.Count) i = Math.Max(0, FItems.Count - 1);
						m.Result = i | (outside ? 1 << 16 : 0); break;
					}
				// An index outside the list gives 0 here, where Windows answers LB_ERR and VCL's
				// Selected getter then raises a list index error. get_Selected above likewise
				// gives false instead of raising.
				case Messages.LB_GETSEL: m.Result = FSelected.Contains(m.WParam) ? 1 : 0; break;
				case Messages.LB_GETCURSEL: m.Result = FItemIndex; break;
				case Messages.LB_SETCURSEL: ItemIndex = m.WParam; break;
				case Messages.LB_GETTOPINDEX: m.Result = FTopIndex; break;
				case Messages.LB_SETTOPINDEX: TopIndex = m.WParam; break;
				case Messages.LB_SETHORIZONTALEXTENT: FHorzExtent = m.WParam; Changed(); break;
				case Messages.LB_GETHORIZONTALEXTENT: m.Result = FHorzExtent; break;
				// Of the horizontal scroll codes only SB_LEFT is handled; a Windows list box also
				// handles the line, page and thumb codes.
				case Messages.WM_HSCROLL: if ((m.WParam & 0xFFFF) == Messages.SB_LEFT) { FHorzPos = 0; Changed(); } break;
			}
		}
		void ShiftSelection(int from, int by)
		{
			var moved = new List<int>();
			foreach (int s in FSelected) moved.Add(s >= from ? s + by : s);
			FSelected.Clear();
			foreach (int s in moved) if (s >= 0) FSelected.Add(s);
			if (by > 0 && FItemIndex >= from) FItemIndex += by;
		}

		internal override int GetScrollPos(int Bar) { return Bar == 0 ? FHorzPos : FTopIndex; }
		internal override void ShowScrollBar(int Bar, bool Show) { if (Bar == 0 && !Show) { FHorzExtent = 0; Changed(); } }
		protected internal override System.Windows.Forms.Control CreateWindow() { return FList = new ListWindow(this); }

		/// <summary>Paints each visible item through DrawItem (owner-drawn) or as text, then the empty rest.</summary>
		internal void PaintItems(System.Drawing.Graphics g)
		{
			TListBoxCanvas c = (TListBoxCanvas)Canvas;
			uint dc = Gdi.CreateDC(g, null);
			c.FDC = dc;
			try
			{
				int y = 0, w = GetClientRect().Right, h = ClientHeight;
				for (int i = FTopIndex; i < FItems.Count && y < h; i++)
				{
					var r = new TRect(0, y, w, y + Height(i));
					TOwnerDrawState st = 0;
					if (FSelected.Contains(i)) st |= TOwnerDrawState.odSelected;
					if (i == FItemIndex && Focused()) st |= TOwnerDrawState.odFocused;
					c.Font.Assign(Font);
					if (Style == TListBoxStyle.lbStandard)
					{
						bool sel = (st & TOwnerDrawState.odSelected) != 0;
						c.Brush.Color = sel ? TColor.clHighlight : Color;
						c.Font.Color = sel ? TColor.clHighlightText : Font.Color;
						c.FillRect(r);
						c.TextOut(r.Left + 2 - FHorzPos, r.Top, FItems[i]);
					}
					else DrawItem(i, r, st);
					y = r.Bottom;
				}
				if (y < h) using (var b = new System.Drawing.SolidBrush(Gdi.ToColor(Color))) g.FillRectangle(b, 0, y, w, h - y);
			}
			finally { c.FDC = 0; Gdi.ReleaseDC(dc); }
		}

		internal void ClickAt(int X, int Y, bool Ctrl)
		{
			int r = Perform(Messages.LB_ITEMFROMPOINT, 0, (X & 0xFFFF) | (Y << 16));
			if ((r >> 16) != 0) return;
			int i = r & 0xFFFF;
			// Ctrl toggles one item. Shift, which selects a range in a Windows extended-selection
			// list box, is not handled.
			if (MultiSelect && Ctrl) { if (!FSelected.Remove(i)) FSelected.Add(i); FItemIndex = i; Changed(); }
			else { if (MultiSelect) FSelected.Clear(); FSelected.Add(i); ItemIndex = i; }
		}

		/// <summary>The list window: items painted by the list box, a vertical and a horizontal scroll bar.</summary>
		internal class ListWindow : VclWindow
		{
			readonly TCustomListBox FBox;
			readonly System.Windows.Forms.VScrollBar FV = new System.Windows.Forms.VScrollBar();
			readonly System.Windows.Forms.HScrollBar FH = new System.Windows.Forms.HScrollBar();
			public ListWindow(TCustomListBox Box)
			{
				FBox = Box;
				FV.Visible = FH.Visible = false;
				FV.Scroll += (s, e) => { FBox.FTopIndex = e.NewValue; Invalidate(); };
				FH.Scroll += (s, e) => { FBox.FHorzPos = e.NewValue; Invalidate(); };
				Controls.Add(FV); Controls.Add(FH);
				Paint += (s, e) => FBox.PaintItems(e.Graphics);
				MouseDown += (s, e) => { if (e.Button == System.Windows.Forms.MouseButtons.Left) FBox.ClickAt(e.X, e.Y, (ModifierKeys & System.Windows.Forms.Keys.Control) != 0); };
				MouseWheel += (s, e) => { FBox.TopIndex = FBox.FTopIndex - Math.Sign(e.Delta) * 3; };
				KeyDown += (s, e) =>
				{
					// Only Up and Down move the selection; a Windows list box also handles Page
					// Up, Page Down, Home, End and typing an item's first letter.
					if (e.KeyCode == System.Windows.Forms.Keys.Down && FBox.FItemIndex < FBox.FItems.Count - 1) FBox.ItemIndex = FBox.FItemIndex + 1;
					else if (e.KeyCode == System.Windows.Forms.Keys.Up && FBox.FItemIndex > 0) FBox.ItemIndex = FBox.FItemIndex - 1;
				};
				PreviewKeyDown += (s, e) => { if (e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down) e.IsInputKey = true; };
				Resize += (s, e) => UpdateScrollBars();
				// The caret item is drawn again with its new focus state, as a Windows list box does.
				GotFocus += (s, e) => Invalidate();
				LostFocus += (s, e) => Invalidate();
			}
			public int VBarWidth { get { return FV.Visible ? FV.Width : 0; } }
			public int HBarHeight { get { return FH.Visible ? FH.Height : 0; } }
			/// <summary>Bars show when the items are taller, or the extent wider, than the client area.</summary>
			public void UpdateScrollBars()
			{
				int total = 0;
				for (int i = 0; i < FBox.FItems.Count; i++) total += FBox.Height(i);
				FH.Visible = FBox.FHorzExtent > Width;
				FV.Visible = total > Height - HBarHeight;
				FV.SetBounds(Width - FV.Width, 0, FV.Width, Height - HBarHeight);
				FH.SetBounds(0, Height - FH.Height, Width - VBarWidth, FH.Height);
				FV.Maximum = Math.Max(0, FBox.FItems.Count - 1); FV.LargeChange = 1; FV.Value = Math.Min(FBox.FTopIndex, FV.Maximum);
				FH.Maximum = Math.Max(0, FBox.FHorzExtent); FH.LargeChange = Math.Max(1, Width - VBarWidth); FH.Value = Math.Min(FBox.FHorzPos, FH.Maximum);
			}
		}
	}
}
