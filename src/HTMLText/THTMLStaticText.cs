/*
 * A static-text control that renders a list of HTML-formatted lines with HTMListB.HTMLDrawEx and
 * lets the user work with the hyperlinks in it. GetDisplText joins the lines in FHTMLText. DoPaint
 * lays them out into an off-screen bitmap inside the bevel and border insets, records the measured
 * size, link count and focused link, may resize the control, and copies the bitmap to the window.
 * IsAnchor repeats the same layout with a cursor position to find the link under it, and the
 * mouse, hint and keyboard handlers use that result to set the cursor, highlight links, fire
 * anchor events or open URLs. One 100 ms window timer, started once loading has finished, drives
 * blinking, picture animation and the small scroll arrows that shift the text by VOffset.
 */
using System.Runtime.InteropServices;
using HTMLText.Units;
using Borland.Delphi;
using Borland.Vcl;
namespace HTMLText
{
	[Borland.Delphi.TUnitName("HTMLText")]
	public partial class THTMLStaticText : Borland.Vcl.TCustomStaticText
	{
		/// <summary>
		/// Message sent while the window handle is being destroyed; WndProc checks for it so the
		/// timer is killed while the handle still exists.
		/// </summary>
		private const int WM_DESTROY = 0x0002;
		/// <summary>
		/// Bit masks tested against the component state: the loading bit holds back timer creation
		/// until Loaded runs, and the designing bit makes SetVOffset ignore offsets in the
		/// designer.
		/// </summary>
		private const int ComponentStateLoading = 1;
		private const int ComponentStateDesigning = 16;

		/// <summary>
		/// Flipped on every fifth timer tick while the text holds a BLINK tag, and passed to every
		/// drawing call, so blinking content alternates between paints.
		/// </summary>
		internal bool FBlinking;
		/// <summary>
		/// Anchor value last seen under the mouse; compared with each new hit so the enter handling
		/// and hand cursor are reapplied only when the link changes.
		/// </summary>
		internal string FAnchor;
		
		/// <summary>
		/// Rectangle of the link currently drawn as hovered; it is invalidated when the mouse
		/// leaves it so the hover colors are painted away.
		/// </summary>
		internal TRect FCurrHoverRect;
		
		internal bool FAutoSizing;
		/// <summary>
		/// Owned list of HTML lines; the constructor wires its OnChange to HTMLChanged, and Destroy
		/// frees it.
		/// </summary>
		internal Borland.Vcl.TStrings FHTMLText;
		internal bool FAnchorHint;
		internal TAnchorClick FAnchorClick;
		internal TAnchorClick FAnchorEnter;
		internal TAnchorClick FAnchorExit;
		internal TAnchorClick FAnchorKeypress;
		internal Borland.Vcl.TImageList FImages;
		/// <summary>
		/// Created by the constructor and freed in Destroy; its Animate result decides whether a
		/// timer tick repaints.
		/// </summary>
		internal global::PictureContainer.THTMLPictureCache FImageCache;
		internal global::PictureContainer.TPictureContainer FContainer;
		
		internal bool FHover;
		
		internal Borland.Vcl.TColor FHoverColor;
		
		internal Borland.Vcl.TColor FHoverFontColor;
		
		internal Borland.Vcl.TColor FShadowColor;
		
		internal int FShadowOffset;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; WM_PAINT skips drawing while it is above zero.
		/// </summary>
		internal int Fupdatecount;
		/// <summary>
		/// Handle of the window timer, zero when no timer runs; every start path checks it first so
		/// a second timer is not requested.
		/// </summary>
		internal int FTimerID;
		
		internal Borland.Vcl.TColor FURLColor;
		
		internal Borland.Vcl.TBevelCut FBevelInner;
		internal Borland.Vcl.TBevelCut FBevelOuter;
		internal Borland.Vcl.TBevelWidth FBevelWidth;
		internal Borland.Vcl.TBorderWidth FBorderWidth;
		
		internal Borland.Vcl.TBorderStyle FBorderStyle;
		/// <summary>
		/// Index of the link that has keyboard focus, -1 for none; DoPaint uses it only while this
		/// control owns the window focus.
		/// </summary>
		internal int FFocusHyperLink;
		/// <summary>
		/// Index of the hovered link, -1 for none; IsAnchor writes it through a ref argument and
		/// DoPaint reads it.
		/// </summary>
		internal int FHoverHyperLink;
		/// <summary>
		/// Hover index from the last time MouseMove took over a link, compared to catch a move
		/// between two links with the same anchor text.
		/// </summary>
		internal int FOldHoverHyperlink;
		/// <summary>
		/// URL of the focused link as reported by the last DoPaint; Enter or space in KeyPress acts
		/// on it.
		/// </summary>
		internal string FFocusAnchor;
		/// <summary>
		/// Link count from the last DoPaint, used by WMKeyDown to wrap the focus index at either
		/// end.
		/// </summary>
		internal int FNumHyperLinks;
		internal bool FEnableBlink;
		internal Borland.Vcl.TNotifyEvent FOnMouseLeave;
		internal Borland.Vcl.TNotifyEvent FOnMouseEnter;
		internal TVAlignment FVAlignment;
		/// <summary>
		/// Timer ticks counted so far; the blink check runs when it is a multiple of five.
		/// </summary>
		internal int FTimerCount;
		internal TAutoSizeType FAutoSizeType;
		internal bool FEllipsis;
		/// <summary>
		/// Pixels the text is shifted upward in mini-scroll mode; SetVOffset keeps it at zero or
		/// above.
		/// </summary>
		internal int FVOffset;
		
		internal bool FMiniScroll;
		/// <summary>
		/// Reset and then set by each mini-scroll DoPaint when an up or down arrow was drawn, so
		/// the timer and MouseDown only react to arrows that are visible.
		/// </summary>
		internal bool FUpScroll;
		internal bool FDownScroll;
		/// <summary>
		/// True between MouseDown and MouseUp; lets a held button keep scrolling from the timer.
		/// </summary>
		internal bool FMouseDown;
		internal bool FAutoScroll;
		/// <summary>
		/// Width and height of the laid-out HTML from the last DoPaint, without the 6-pixel
		/// autosize margin.
		/// </summary>
		internal int FHTMLWidth;
		internal int FHTMLHeight;
		internal TOnNewSize FOnNewSize;
		/// <summary>
		/// A null value leaves the current lines as they are; otherwise Assign copies into the
		/// owned list, which fires OnChange and so HTMLChanged.
		/// </summary>
		internal void SetHTMLText(Borland.Vcl.TStrings value)
		{
			if (value != null)
				FHTMLText.Assign(value);
			Invalidate();
		}

		internal void SetImages(Borland.Vcl.TImageList value)
		{
			FImages = value;
			Invalidate();
		}

		internal void SetURLColor(Borland.Vcl.TColor value)
		{
			if (value != FURLColor)
			{
				FURLColor = value;
				Invalidate();
			}
		}

		internal void SetAutoSizeP(bool value)
		{
			FAutoSizing = value;
			Invalidate();
		}

		/// <summary>
		/// Hooked to the list's OnChange; old link indexes may point past the end of the new text,
		/// so hover and focus go back to -1 before the repaint.
		/// </summary>
		internal void HTMLChanged(object sender)
		{
			FHoverHyperLink = -1;
			FFocusHyperLink = -1;
			Invalidate();
		}

		internal void SetBevelInner(Borland.Vcl.TBevelCut Value)
		{
			FBevelInner = Value;
			Invalidate();
		}

		internal void SetBevelOuter(Borland.Vcl.TBevelCut Value)
		{
			FBevelOuter = Value;
			Invalidate();
		}

		internal void SetBevelWidth(Borland.Vcl.TBevelWidth Value)
		{
			FBevelWidth = Value;
			Invalidate();
		}

		internal void SetBorderWidth(Borland.Vcl.TBorderWidth Value)
		{
			FBorderWidth = Value;
			Invalidate();
		}

		internal void
			SetBorderStyle
			(Borland.Vcl.TBorderStyle
				Value
			)
		{
			FBorderStyle = Value;
			Invalidate();
		}

		internal void SetHover(bool Value)
		{
			if (Value != FHover)
			{
				FHover = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Hit test that returns the anchor value of the link at client point (x, y), or an empty
		/// string when there is none. It rebuilds the text rectangle that DoPaint uses (mini-scroll
		/// shift and right strip, bevel and border insets, vertical alignment), so any change to
		/// DoPaint's geometry has to be mirrored here or hits land on the wrong link. As side
		/// effects hoverrect gets the link's rectangle and FHoverHyperLink the link index, or -1 on
		/// a miss.
		/// </summary>
		internal string IsAnchor(int x, int y, ref TRect hoverrect)
		{
			TRect r = default(TRect), ClRect = default(TRect);
			int XSize = 0, YSize = 0, HyperLinks = 0;
			string StripVal = "", UrlStr = "";
			int MouseLink = 0;
			TPoint P = new TPoint();
			TCanvas C;
			string result = "";
			ClRect = ClientRect;
			// In mini-scroll mode the text starts VOffset pixels higher and loses 10 pixels on the
			// right, where the scroll arrows are drawn.
			if (FMiniScroll)
			{
				ClRect.Top = ClRect.Top - VOffset;
				ClRect.Right = ClRect.Right - 10;
			}
			// Preset to -1 in every field so callers can test Left == -1 to see that no link
			// rectangle was reported.
			hoverrect = Borland.Vcl.Units.Types.Rect(-1, -1, -1, -1);
			if (BevelInner != 0 || BevelOuter != 0)
				Borland.Vcl.Units.Windows.InflateRect(ref ClRect, -(int)BevelWidth, -(int)BevelWidth);
			if (FBorderStyle == TBorderStyle.bsSingle)
				Borland.Vcl.Units.Windows.InflateRect(ref ClRect, -(int)BorderWidth, -(int)BorderWidth);
			string s = GetDisplText();
			string AnchorVal = "";
			// Temporary canvas on the window DC carrying the control font, so text measures the
			// same as in DoPaint; the DC is released and the canvas freed before returning.
			C = new TCanvas();
			C.Handle = Borland.Vcl.Units.Windows.GetDC(Handle);
			if (Font != null)
				C.Font.Assign(Font);
			switch (FVAlignment)
			{
				case TVAlignment.tvaCenter:
				case TVAlignment.tvaBottom:
					// This pass only measures: it fills YSize with the text height so the top edge
					// can be moved for centering or bottom alignment.
					global::HTMListB.Units.HTMListB.HTMLDrawEx(C, s, ClRect, FImages, P.X, P.Y, -1, -1, FShadowOffset, true, false, false, false, false, FHover, !FEllipsis, 1.0, FURLColor, FHoverColor, FHoverFontColor, FShadowColor, ref AnchorVal, ref StripVal, ref UrlStr, ref XSize, ref YSize, ref HyperLinks, ref MouseLink, ref r, FImageCache, FContainer, 0);

					if (YSize < this.Height)


						switch (FVAlignment)
						{
							case TVAlignment.tvaTop:
								break;
							case TVAlignment.tvaCenter:
								// The free space is halved with a shift. Example: Top 2, Bottom 42
								// and YSize 20 give Top 2 + (40 - 20) / 2 = 12.
								ClRect.Top = ClRect.Top + (int)((uint)(ClRect.Bottom - ClRect.Top - YSize) >> 1);
								break;
							case TVAlignment.tvaBottom:
								// Example: Bottom 42 and YSize 20 put the top at 22, so the last
								// line ends on the bottom edge.
								ClRect.Top = ClRect.Bottom - YSize;
								break;
						}

					break;
			}

			// Pass with the cursor coordinates; only the hit result, anchor value, link index and
			// rectangle are used, so the colors given here do not show.
			if (global::HTMListB.Units.HTMListB.HTMLDrawEx(C, s, ClRect, FImages, x, y, -1, -1, FShadowOffset, true, false, false, false, false, FHover, !FEllipsis, 1.0, Borland.Vcl.Units.Graphics.clWhite, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, ref AnchorVal, ref StripVal, ref UrlStr, ref XSize, ref YSize, ref HyperLinks, ref FHoverHyperLink, ref hoverrect, FImageCache, FContainer, 0))
				result = AnchorVal;
			else
				FHoverHyperLink = -1;
			Borland.Vcl.Units.Windows.ReleaseDC(Handle, C.Handle);
			C.Free();
			return result;
		}

		/// <summary>
		/// When AnchorHint is on and the cursor is over a link, the hint text becomes the anchor
		/// value and it is placed 10 pixels right of and 10 pixels above the cursor in screen
		/// coordinates. Otherwise the hint info is left as it came.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_HINTSHOW)]
		public virtual void CMHintShow(ref Borland.Vcl.TCMHintInfo Message)
		{
			bool CanShow = true;
			THintInfo HintInfo;
			string s;
			TRect T = default(TRect);
			HintInfo = Message.HintInfo;
			if (FAnchorHint)
			{
				s = IsAnchor(HintInfo.CursorPos.X, HintInfo.CursorPos.Y, ref T);
				if (s != "")
				{
					HintInfo.HintPos = ClientToScreen(HintInfo.CursorPos);
					HintInfo.HintPos.Y = HintInfo.HintPos.Y - 10;
					HintInfo.HintPos.X = HintInfo.HintPos.X + 10;
					HintInfo.HintStr = s;
				}

			}

			// CanShow is never cleared, so the result is always 0.
			Message.Result = (!CanShow) ? 1 : 0;
		}

		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref Borland.Vcl.TMessage Message)
		{
			base.CMEnabledChanged(ref Message);
			Invalidate();
		}


		/// <summary>
		/// BeginPaint and EndPaint are always paired so the update region is validated even when
		/// drawing is skipped during BeginUpdate; DoPaint reaches the window through its own DC.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_PAINT)]
		public virtual void WMPaint(ref Borland.Vcl.TWMPaint Message)
		{
			Borland.Vcl.tagPAINTSTRUCT ps = new Borland.Vcl.tagPAINTSTRUCT();

			Borland.Vcl.Units.Windows.BeginPaint(this.Handle, out ps);
			if (Fupdatecount <= 0)
			{
				DoPaint(true);
			}
			Borland.Vcl.Units.Windows.EndPaint(this.Handle, ref ps);
		}


		/// <summary>
		/// On each tick of the 100 ms timer it repaints when an animated picture advanced, and it
		/// scrolls the text by 4 pixels while the cursor sits on a visible 10-pixel arrow zone. On
		/// every fifth tick, about every 500 ms, it redraws and flips FBlinking if the text holds a
		/// BLINK tag in any letter case.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_TIMER)]
		public virtual void WMTimer(ref Borland.Vcl.TWMTimer Msg)
		{
			string s;
			if (FEnableBlink || FAutoScroll || MiniScroll)
			{
				FTimerCount++;
				bool NeedRepaint = false;

				if (FImageCache != null && FImageCache.Animate())
					NeedRepaint = true;
				if (FContainer != null && FContainer.Items.Animate())
					NeedRepaint = true;
				if (NeedRepaint)
					DoPaint(false);
				if (FMiniScroll)
					if (FUpScroll || FDownScroll)

						if (FMouseDown || FAutoScroll || FMiniScroll)

						{
							// Scrolling from the timer needs either AutoScroll, which scrolls on
							// hover alone, or a held mouse button.
							if (!AutoScroll && !FMouseDown)
								return;
							TPoint P;
							TRect ClRect;
							Borland.Vcl.Units.Windows.GetCursorPos(out P);
							P = ScreenToClient(P);

							ClRect = this.GetClientRect();
							// The arrow zones are measured inside the bevel and border insets, the
							// same rectangle MouseDown uses. Example: an inner right edge of 98
							// makes x from 89 to 97 the arrow column.
							if (Borland.Vcl.Units.Types.PtInRect(ClRect, P))
							{
								if (BevelInner != 0 || BevelOuter != 0)
									Borland.Vcl.Units.Windows.InflateRect(ref ClRect, -(int)BevelWidth, -(int)BevelWidth);
								if (FBorderStyle == TBorderStyle.bsSingle)
									Borland.Vcl.Units.Windows.InflateRect(ref ClRect, -(int)BorderWidth, -(int)BorderWidth);
								if (FUpScroll && P.X > ClRect.Right - 10 && P.Y < ClRect.Top + 10)
									VOffset = VOffset - 4;
								if (FDownScroll && P.X > ClRect.Right - 10 && P.Y > ClRect.Bottom - 10)
									VOffset = VOffset + 4;
							}
						}
				// The blink test runs on every fifth tick whatever mode started the timer, but
				// only text with a BLINK tag is redrawn.
				if (FTimerCount % 5 == 0)
				{
					s = GetDisplText();
					if (Borland.Delphi.Units.System.Pos("<BLINK", Borland.Vcl.Units.SysUtils.UpperCase(s)) != 0)
					{
						DoPaint(true);

						FBlinking = (!FBlinking);
					}
				}
			}
		}


		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref Borland.Vcl.TWMSize Msg)
		{
			base.WMSize(ref Msg);
			Invalidate();
		}

		/// <summary>
		/// Focus starts on the first link (index 0) if none was focused, so the keyboard has
		/// somewhere to begin.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_SETFOCUS)]
		public virtual void WMSetFocus(ref Borland.Vcl.TWMSetFocus Msg)
		{
			if (FFocusHyperLink < 0)
				FFocusHyperLink = 0;
			Invalidate();
		}

		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_KILLFOCUS)]
		public virtual void WMKillFocus(ref Borland.Vcl.TWMKillFocus Msg)
		{
			Invalidate();
		}

		/// <summary>
		/// Key codes 37 and 38 move link focus back and 39 and 40 move it forward, wrapping at both
		/// ends. Example with 3 links: back from 0 gives 2, forward from 2 gives 0. CharCode is
		/// zeroed so the inherited handler does not act on the key as well.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_KEYDOWN)]
		public virtual void WMKeyDown(ref Borland.Vcl.TWMKey Msg)
		{
			if ((Msg.CharCode >= 37) && (Msg.CharCode < 39))
			{
				// Painted before and after the index change, so both the old and the new focused
				// link are redrawn without the frames.
				DoPaint(false);
				if (FFocusHyperLink > 0)
					FFocusHyperLink--;
				else
					FFocusHyperLink = FNumHyperLinks - 1;
				Msg.CharCode = 0;
				DoPaint(false);
			}
			
			
			if ((Msg.CharCode >= 39) && (Msg.CharCode < 41))
			{
				DoPaint(false);
				if (FFocusHyperLink < FNumHyperLinks - 1)
					FFocusHyperLink++;
				else
					FFocusHyperLink = 0;
				Msg.CharCode = 0;
				DoPaint(false);
			}
			
			base.WMKeyDown(ref Msg);
		}


		/// <summary>
		/// Reports the background as erased so Windows does not clear it first; DoPaint covers the
		/// client area from its bitmap, which avoids flicker.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
		public virtual void WMEraseBkgnd(ref Borland.Vcl.TWMEraseBkgnd Message)
		{
			Message.Result = 1;
		}

		/// <summary>
		/// The default handler answers first, then key codes 37 through 40 are claimed so they
		/// reach WMKeyDown instead of moving focus to another control.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_WANTSPECIALKEY)]
		public virtual void CMWantSpecialKey(ref Borland.Vcl.TWMKey Msg)
		{
			object MsgObj = Msg;
			DefaultHandler(ref MsgObj);
			Msg = MsgObj as Borland.Vcl.TWMKey;
			if ((Msg.CharCode >= 37) && (Msg.CharCode < 41))
				Msg.Result = 1;
		}

		/// <summary>
		/// Clears the hover link and invalidates its last rectangle so hover colors vanish when the
		/// mouse leaves, then calls the inherited handler and OnMouseLeave.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref Borland.Vcl.TMessage Message)
		{
			if (FHoverHyperLink >= 0)
			{
				FHoverHyperLink = -1;
				if (FHover)
				{
					Borland.Vcl.Units.Windows.InvalidateRect(Handle, ref FCurrHoverRect, unchecked((LongBool)(-1)));
				}
			}
			base.CMMouseLeave(ref Message);
			if (FOnMouseLeave != null)
				FOnMouseLeave(this);
		}

		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref Borland.Vcl.TMessage Message)
		{
			// Runs the same hit test as MouseMove on entry, so a link already under the cursor
			// gets the hand cursor and the enter event at once.
			TPoint P = default(TPoint);
			TRect r = default(TRect);
			string anchorstr;
			Borland.Vcl.Units.Windows.GetCursorPos(out P);
			P = ScreenToClient(P);
			anchorstr = IsAnchor(P.X, P.Y, ref r);
			if ((Cursor == Borland.Vcl.Units.Controls.crDefault)
				 || (anchorstr != FAnchor))
			{
				if (anchorstr != "")
				{
					FAnchor = anchorstr;
					if (FAnchorHint)
						Borland.Vcl.Units.Forms.Application.CancelHint();
					Cursor = Borland.Vcl.Units.Controls.crHandPoint;
					if (FAnchorEnter != null)
						FAnchorEnter(this, anchorstr);

					if (FHover) DoPaint(false);
					FCurrHoverRect = r;
				}
			}

			base.CMMouseEnter(ref Message);
			if (FOnMouseEnter != null)
				FOnMouseEnter(this);
		}

		/// <summary>
		/// Renders the control. With bkg true it also draws the bevels and border; false redraws
		/// without them and is used by keys, hover and picture animation. Drawing goes to a bitmap
		/// of the control's size that is copied to the window at the end. The pass also records
		/// FHTMLWidth, FHTMLHeight, FNumHyperLinks and FFocusAnchor, and resizes the control when
		/// AutoSizing is on.
		/// </summary>
		internal void DoPaint(bool bkg)
		{
			TBevelColors BevelColors = default(TBevelColors);
			TRect ActualRect = default(TRect), ClRect = default(TRect), HoverRect = default(TRect);
			int X = 0, Y = 0, LinkNr = 0, HyperLinks = 0, I;
			string StripVal = "", AnchorVal = "", UrlStr = "";
			TPoint P;
			TCanvas Canvas;
			int HRGN;
			TBitmap _BmpMemBuffer = new TBitmap();
			_BmpMemBuffer.Width = Width;
			_BmpMemBuffer.Height = Height;
			Canvas = _BmpMemBuffer.Canvas;
			if (Font != null)
				Canvas.Font.Assign(Font);

			ClRect = this.GetClientRect();
			if (bkg)
			{
				// Each Frame3D call draws a frame of the given width and shrinks ClRect by it, so
				// the outer bevel, the band in Color and the inner bevel nest inward in that
				// order.
				if (BevelOuter != 0)
				{
					AdjustColors(ref BevelColors, BevelOuter);
					Borland.Vcl.Units.ExtCtrls.Frame3D(Canvas, ref ClRect, BevelColors.TopColor, BevelColors.BottomColor, (int)BevelWidth);
				}

				Borland.Vcl.Units.ExtCtrls.Frame3D(Canvas, ref ClRect, Color, Color, (int)BorderWidth);
				if (BevelInner != 0)
				{
					AdjustColors(ref BevelColors, BevelInner);
					Borland.Vcl.Units.ExtCtrls.Frame3D(Canvas, ref ClRect, BevelColors.TopColor, BevelColors.BottomColor, (int)BevelWidth);
				}


				Canvas.Pen.Color = Color;
				Canvas.Pen.Width = 0;
				Canvas.Brush.Color = Color;
				// A single border style with a width above zero is drawn as a black rectangle
				// around what remains inside the bevels.
				if ((FBorderStyle == TBorderStyle.bsSingle) && ((int)(FBorderWidth) > 0))
				{
					Canvas.Pen.Width = (int)FBorderWidth;
					Canvas.Pen.Color = Borland.Vcl.Units.Graphics.clBlack;
					Canvas.Rectangle(ClRect.Left, ClRect.Top, ClRect.Right, ClRect.Bottom);
				}

			}
			// Rebuilt from the full client area, because the frames above shrank ClRect.
			ClRect = this.GetClientRect();
			if ((BevelOuter != 0) || (BevelInner != 0) || (BorderStyle != 0))
				Borland.Vcl.Units.Windows.InflateRect(ref ClRect, -(int)BevelWidth, -(int)BevelWidth);


			// Fills the text area with the current brush before the text is drawn over it.
			Canvas.Rectangle(ClRect.Left, ClRect.Top, ClRect.Right, ClRect.Bottom);
			if ((BevelInner != 0) || (BevelOuter != 0))
				Borland.Vcl.Units.Windows.InflateRect(ref ClRect, -(int)BevelWidth, -(int)BevelWidth);
			if (FBorderStyle == TBorderStyle.bsSingle)
				Borland.Vcl.Units.Windows.InflateRect(ref ClRect, -(int)BorderWidth, -(int)BorderWidth);
			// ActualRect keeps the visible text area before autosize or mini-scroll change ClRect;
			// the arrows and the clip region are based on it.
			ActualRect = ClRect;
			string s = GetDisplText();
			// For autosizing, the free dimension is widened by 0xffff pixels so the layout is not
			// wrapped or cut and X and Y report the natural size. Width is freed only when Align
			// is left, right or none, height only when Align is top, bottom or none.
			if (FAutoSizing)
			{
				if ((Align == TAlign.alLeft) || (Align == TAlign.alRight) || (Align == TAlign.alNone))

				{
					switch (FAutoSizeType)
					{
						case TAutoSizeType.asHorizontal:
						case TAutoSizeType.asBoth:
							ClRect.Right = ClRect.Right + 0xffff; // unlimited width
							break;
					}
				}

				if ((Align == TAlign.alTop) || (Align == TAlign.alBottom) || (Align == TAlign.alNone))
				{
					switch (FAutoSizeType)
					{
						case TAutoSizeType.asVertical:
						case TAutoSizeType.asBoth:
							ClRect.Bottom = ClRect.Bottom + 0xffff; // unlimited height
							break;
					}
				}
			}

			// The focused link is drawn as focused only while this control holds the window focus;
			// -1 means no focused link.
			if (Borland.Vcl.Units.Windows.GetFocus() != Handle)
				I = -1;
			else
				I = FFocusHyperLink;
			Borland.Vcl.Units.Windows.GetCursorPos(out P);
			P = ScreenToClient(P);
			if (FMiniScroll)
			{
				ClRect.Top = ClRect.Top - VOffset;
				ClRect.Right = ClRect.Right - 10;
			}
			if (FMiniScroll)
			{
				FDownScroll = false;
				FUpScroll = false;
				// Layout pass that fills Y with the text height so the arrows can be decided.
				global::HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, s, ClRect, FImages, P.X, P.Y, I, FHoverHyperLink, FShadowOffset, true, true, false, false, FBlinking, FHover, !FEllipsis, 1.0, FURLColor, FHoverColor, FHoverFontColor, FShadowColor, ref AnchorVal, ref StripVal, ref UrlStr, ref X, ref Y, ref HyperLinks, ref LinkNr, ref HoverRect, FImageCache, FContainer, 0);
				// Text reaches below the visible height plus the current offset, so there is more
				// to scroll down to; a down arrow goes in the 10 by 10 bottom-right corner of
				// ActualRect.
				if (Y >= Height + FVOffset)
				{
					HoverRect = ActualRect;
					HoverRect.Top = ActualRect.Bottom - 10;
					HoverRect.Left = HoverRect.Right - 10;
					Borland.Vcl.Units.Windows.DrawFrameControl(Canvas.Handle, ref HoverRect, 3, 0x4001);
					FDownScroll = true;
				}
				// Any positive offset means text is hidden above, so an up arrow goes in the
				// top-right corner.
				if (FVOffset > 0)
				{
					HoverRect = ActualRect;
					HoverRect.Bottom = ActualRect.Top + 10;
					HoverRect.Left = HoverRect.Right - 10;
					Borland.Vcl.Units.Windows.DrawFrameControl(Canvas.Handle, ref HoverRect, 3, 0x4000);
					FUpScroll = true;
				}

			}

			switch (FVAlignment)
			{
				case TVAlignment.tvaCenter:
				case TVAlignment.tvaBottom:
					// Measuring pass for vertical alignment, as in IsAnchor; the top edge moves
					// only when the text is shorter than the control.
					global::HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, s, ClRect, FImages, P.X, P.Y, I, FHoverHyperLink, FShadowOffset, true, false, false, false, FBlinking, FHover, !FEllipsis, 1.0, FURLColor, FHoverColor, FHoverFontColor, FShadowColor, ref AnchorVal, ref StripVal, ref UrlStr, ref X, ref Y, ref HyperLinks, ref LinkNr, ref HoverRect, FImageCache, FContainer, 0);

					if (Y < this.Height)


						switch (FVAlignment)
						{
							case TVAlignment.tvaTop:
								break;
							case TVAlignment.tvaCenter:
								ClRect.Top = ClRect.Top + (int)((uint)(ClRect.Bottom - ClRect.Top - Y) >> 1);

								break;
							case TVAlignment.tvaBottom:
								ClRect.Top = ClRect.Bottom - Y;
								break;
						}
					break;
			}



			// Clips to the text area with its top never above ActualRect.Top, so text scrolled up
			// in mini-scroll mode does not draw over the bevel or border. Example: ActualRect.Top
			// 2 and VOffset 8 give ClRect.Top -6, but clipping starts at 2.
			HRGN = (int)Borland.Vcl.Units.Windows.CreateRectRgn(ClRect.Left, System.Math.Max(ClRect.Top, ActualRect.Top), ClRect.Right, ClRect.Bottom);
			Borland.Vcl.Units.Windows.SelectClipRgn(Canvas.Handle, (uint)HRGN);

			// Disabled text is drawn twice: white, without images and shifted one pixel right and
			// down, then gray at the normal position, which gives an embossed look. Both passes
			// give 0, 0 instead of the cursor position.
			if (!Enabled)
			{
				Borland.Vcl.Units.Types.OffsetRect(ref ClRect, 1, 1);
				Canvas.Font.Color = Borland.Vcl.Units.Graphics.clWhite;
				global::HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, s, ClRect, null, 0, 0, I, FHoverHyperLink, FShadowOffset, false, false, false, false, FBlinking, FHover, !FEllipsis, 1.0, Borland.Vcl.Units.Graphics.clWhite, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref AnchorVal, ref StripVal, ref UrlStr, ref X, ref Y, ref HyperLinks, ref LinkNr, ref HoverRect, FImageCache, FContainer, 0);
				Canvas.Font.Color = Borland.Vcl.Units.Graphics.clGray;
				Borland.Vcl.Units.Types.OffsetRect(ref ClRect, -1, -1);
				global::HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, s, ClRect, FImages, 0, 0, I, FHoverHyperLink, FShadowOffset, false, false, false, false, FBlinking, FHover, !FEllipsis, 1.0, Borland.Vcl.Units.Graphics.clGray, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref AnchorVal, ref StripVal, ref UrlStr, ref X, ref Y, ref HyperLinks, ref LinkNr, ref HoverRect, FImageCache, FContainer, 0);
			}

			else
				global::HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, s, ClRect, FImages, P.X, P.Y, I, FHoverHyperLink, FShadowOffset, false, false, false, false, FBlinking, FHover, !FEllipsis, 1.0, FURLColor, FHoverColor, FHoverFontColor, FShadowColor, ref AnchorVal, ref StripVal, ref UrlStr, ref X, ref Y, ref HyperLinks, ref LinkNr, ref HoverRect, FImageCache, FContainer, 0);
			FHTMLHeight = Y;
			FHTMLWidth = X;
			// Removes the clip and deletes the region created above, so each paint leaves no
			// region object behind.
			Borland.Vcl.Units.Windows.SelectClipRgn(Canvas.Handle, 0);
			Borland.Vcl.Units.Windows.DeleteObject((uint)HRGN);
			FNumHyperLinks = HyperLinks;
			FFocusAnchor = UrlStr;

			// AutoSizeDone records whether a dimension really changed, so OnNewSize fires only on
			// a change. The new size is the text size plus 6 pixels; example: Y 30 sets Height 36.
			// Setting Width or Height resizes the control, which leads through WMSize to another
			// paint that finds the size already equal.
			bool AutoSizeDone = false;

			if (FAutoSizing)
			{
				if ((Align == TAlign.alTop) || (Align == TAlign.alBottom) || (Align == TAlign.alNone))
				{
					switch (FAutoSizeType)
					{
						case TAutoSizeType.asVertical:
						case TAutoSizeType.asBoth:
							if (Y + 6 != this.Height)
							{
								this.Height = Y + 6;
								AutoSizeDone = true;
							}
							break;
					}
				}


				if ((Align == TAlign.alLeft) || (Align == TAlign.alRight) || (Align == TAlign.alNone))
				{
					switch (FAutoSizeType)
					{
						case TAutoSizeType.asHorizontal:
						case TAutoSizeType.asBoth:
							if (X + 6 != this.Width)
							{
								this.Width = X + 6;
								AutoSizeDone = true;

							}
							break;
					}
				}
			}


			// Copies the finished bitmap to the window in one draw through a fresh DC, which is
			// released, and frees the canvas and bitmap.
			Canvas = new TCanvas();
			Canvas.Handle = Borland.Vcl.Units.Windows.GetDC(this.Handle);
			Canvas.Draw(0, 0, _BmpMemBuffer);
			Borland.Vcl.Units.Windows.ReleaseDC(this.Handle, Canvas.Handle);
			Canvas.Free();
			_BmpMemBuffer.Free();
			if (FAutoSizing)
				if (FOnNewSize != null)
					if (AutoSizeDone)
						FOnNewSize(this, Width, Height);
		}

		internal void SetShadowColor([In] Borland.Vcl.TColor Value)
		{
			FShadowColor = Value;
			Invalidate();
		}

		internal void SetShadowOffset([In] int Value)
		{
			FShadowOffset = Value;
			Invalidate();
		}

		/// <summary>
		/// Starts the shared timer when blinking or AutoScroll is on and none runs, and stops it
		/// when both are off. During loading nothing is started, and Loaded does it instead.
		/// Stopping also repaints and leaves FBlinking true.
		/// </summary>
		internal void SetEnableBlink([In] bool Value)
		{
			FEnableBlink = Value;
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
			{
				if (FEnableBlink || FAutoScroll)
				{
					if (FTimerID == 0)
						FTimerID = (int)Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 100, null);
				}


				if (!FEnableBlink && !FAutoScroll)
					if (FTimerID != 0)
					{
						Borland.Vcl.Units.Windows.KillTimer(Handle, (uint)FTimerID);
						FTimerID = 0;
						Invalidate();
						FBlinking = true;
					}
			}
		}

		/// <summary>
		/// Plain text of the control: the joined HTML with its tags removed by HTMLStrip.
		/// </summary>
		internal string GetText()
		{
			return global::HTMListB.Units.HTMListB.HTMLStrip(GetDisplText());
		}

		/// <summary>
		/// Any alignment other than top turns mini-scroll off; SetMiniScroll enforces the reverse,
		/// so the two never hold together.
		/// </summary>
		internal void SetVAlignment([In] TVAlignment Value)
		{
			if (FVAlignment != Value)
			{
				FVAlignment = Value;
				if (FVAlignment != TVAlignment.tvaTop)
					FMiniScroll = false;
				Invalidate();
			}
		}

		internal void SetAutoSizeType([In] TAutoSizeType Value)
		{
			FAutoSizeType = Value;
		}

		internal void SetEllipsis([In] bool Value)
		{
			if (FEllipsis != Value)
			{
				FEllipsis = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Offsets are taken only in mini-scroll mode at run time. A negative value is stored as 0,
		/// and in that case no repaint is requested.
		/// </summary>
		internal void SetVOffset([In] int Value)
		{
			if (FMiniScroll && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0)
			{
				FVOffset = Value;
				if (FVOffset < 0)
					FVOffset = 0;
				else
					Invalidate();
			}
		}

		/// <summary>
		/// Turning mini-scroll off returns the text to offset 0; turning it on forces top
		/// alignment. The timer is not started here but in Loaded.
		/// </summary>
		internal void SetMiniScroll([In] bool Value)
		{
			if (FMiniScroll != Value)
			{
				if (!Value)
					FVOffset = 0;
				if (Value)
					FVAlignment = TVAlignment.tvaTop;
				FMiniScroll = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Same timer rule as SetEnableBlink, one timer serving both blinking and auto scroll, but
		/// stopping does not repaint.
		/// </summary>
		internal void SetAutoScroll([In] bool Value)
		{
			FAutoScroll = Value;
			// clear and use same timer as for blink
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
			{
				if (FEnableBlink || FAutoScroll)
				{
					if (FTimerID == 0)
						FTimerID = (int)Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 100, null);
				}


				if (!FEnableBlink && !FAutoScroll)
					if (FTimerID != 0)
					{
						Borland.Vcl.Units.Windows.KillTimer(Handle, (uint)FTimerID);
						FTimerID = 0;
					}
			}
		}

		/// <summary>
		/// Unpacks the 32-bit number into four dotted fields: high and low byte of the high word,
		/// then high and low byte of the low word. GetVersionNr puts MakeWord(2, 1), which holds 1
		/// in its high byte and 2 in its low byte, in the high word and zero in the low word, so
		/// the string reads 1.2.0.0.
		/// </summary>
		internal string GetVersion()
		{
			int ver;
			ver = GetVersionNr();
			return Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.Windows.HiWord((uint)ver) >> 8) + "." + Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.Windows.HiWord((uint)ver) & 0xff) + "." + Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.Windows.LoWord((uint)ver) >> 8) + "." + Borland.Vcl.Units.SysUtils.IntToStr(ver & 0xff);
		}

		/// <summary>
		/// The version is read-only; any assigned value is ignored.
		/// </summary>
		internal void SetVersion([In] string Value)
		{
		}

		internal int GetVersionNr()
		{
			return Borland.Vcl.Units.Windows.MakeLong(Borland.Vcl.Units.Windows.MakeWord(0, 0), Borland.Vcl.Units.Windows.MakeWord(2, 1));
		}

		/// <summary>
		/// Drops references to an image list or picture container that is being removed, so later
		/// paints do not use a freed component.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation AOperation)
		{
			if ((AOperation == TOperation.opRemove) && (AComponent == FImages))
				FImages = null;
			if ((AOperation == TOperation.opRemove) && (AComponent == FContainer))
				FContainer = null;

			base.Notification(AComponent, AOperation);

		}


		/// <summary>
		/// The timer belongs to the window handle, so it is killed on WM_DESTROY while the handle
		/// is still valid, and FTimerID returns to 0 so a setter can start a new one later.
		/// </summary>
		protected internal override void WndProc(ref Borland.Vcl.TMessage Message)
		{
			if (Message.Msg == WM_DESTROY)
				if (FEnableBlink || FAutoScroll)
					if (FTimerID != 0)
					{
						Borland.Vcl.Units.Windows.KillTimer(Handle, (uint)FTimerID);
						FTimerID = 0;
					}

			base.WndProc(ref Message);


		}

		/// <summary>
		/// After streaming, clears the inherited Caption so the base text is empty, then starts the
		/// 100 ms timer if blinking, auto scroll or mini-scroll needs it. The setters skip the
		/// timer while loading, so this is where a streamed control gets it.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			base.Caption = "";
			if (FEnableBlink || FAutoScroll || MiniScroll)
				if (FTimerID == 0)
					FTimerID = (int)Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 100, null);
			if (!FEnableBlink && !FAutoScroll && !MiniScroll)
				if (FTimerID != 0)
					Borland.Vcl.Units.Windows.KillTimer(Handle, (uint)FTimerID);
		}

		/// <summary>
		/// Sets FMouseDown so the timer keeps scrolling and scrolls 4 pixels when the press is on a
		/// visible arrow zone. It then acts on a link under the press: values containing :// or
		/// mailto: are opened by the shell, and any other value goes to OnAnchorClick.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			FMouseDown = true;
			string LStr;
			TRect R = default(TRect);
			if (FMiniScroll)
				if (FUpScroll || FDownScroll)
				{
					R = this.GetClientRect();
					if (BevelInner != 0 || BevelOuter != 0)
						Borland.Vcl.Units.Windows.InflateRect(ref R, -(int)BevelWidth, -(int)BevelWidth);
					if (FBorderStyle == TBorderStyle.bsSingle)
						Borland.Vcl.Units.Windows.InflateRect(ref R, -(int)BorderWidth, -(int)BorderWidth);
					if (FUpScroll && X > R.Right - 10 && Y < R.Top + 10)
						VOffset = VOffset - 4;
					if (FDownScroll && X > R.Right - 10 && Y > R.Bottom - 10)
						VOffset = VOffset + 4;
				}
			// IsAnchor overwrites R with the link rectangle; the inset value it held above was
			// only for the arrow test.
			LStr = IsAnchor(X, Y, ref R);
			if (LStr != "")
			{
				if ((Borland.Delphi.Units.System.Pos("://", LStr) > 0) || (Borland.Delphi.Units.System.Pos("mailto:", LStr) > 0))
					Borland.Vcl.Units.ShellAPI.ShellExecute(0, "open", LStr, "", "", Borland.Vcl.Units.Windows.SW_SHOWNORMAL);
				else if (FAnchorClick != null)
					FAnchorClick(this, LStr);
			}

		}

		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			FMouseDown = false;
		}

		/// <summary>
		/// Tracks hovering. On a link it clears keyboard focus and invalidates the old hover
		/// rectangle when the link text, rectangle or index changed; for a new link it also sets
		/// the hand cursor, cancels an open hint, fires OnAnchorEnter and invalidates the new
		/// rectangle. Moving off links while the hand cursor shows restores the default cursor,
		/// clears the hover and fires OnAnchorExit with an empty string.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			TRect r = default(TRect);
			string s;
			s = IsAnchor(X, Y, ref r);
			if (s != "")
			{
				// The hit test returned no rectangle, so the text area is redrawn directly instead
				// of by invalidating a rectangle.
				if (r.Left == -1)
					DoPaint(false);
				FFocusHyperLink = -1;
				if (FAnchor != s || !Borland.Vcl.Units.Types.EqualRect(FCurrHoverRect, r) || FHoverHyperLink == -1 || FOldHoverHyperlink != FHoverHyperLink)
				{
					if (FHover)
					{
						Borland.Vcl.Units.Windows.InvalidateRect(Handle, ref FCurrHoverRect, unchecked((LongBool)(-1)));
					}
				}

				if ((Cursor == Borland.Vcl.Units.Controls.crDefault)
					 || (s != FAnchor))
				{
					FAnchor = s;
					if (FAnchorHint)
						Borland.Vcl.Units.Forms.Application.CancelHint();
					Cursor = Borland.Vcl.Units.Controls.crHandPoint;
					if (FAnchorEnter != null)
						FAnchorEnter(this, s);

					if (FHover && r.Left != -1) Borland.Vcl.Units.Windows.InvalidateRect(Handle, ref r, unchecked((LongBool)(-1)));


					FOldHoverHyperlink = FHoverHyperLink;
					FCurrHoverRect = r;
				}
			}
			else if (Cursor == Borland.Vcl.Units.Controls.crHandPoint)
			{
				Cursor = Borland.Vcl.Units.Controls.crDefault;
				FFocusHyperLink = -1;
				if (FHover)
				{
					Borland.Vcl.Units.Windows.InvalidateRect(Handle, ref FCurrHoverRect, unchecked((LongBool)(-1)));
					FHoverHyperLink = -1;
				}
				if (FAnchorExit != null)
					FAnchorExit(this, s);
			}

			base.MouseMove(Shift, X, Y);
		}

		/// <summary>
		/// Enter or space acts on the focused link's URL from the last paint: shell open for :// or
		/// mailto: values, otherwise OnAnchorKeypress.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			switch (Key)
			{
				case '\r':
				case ' ':
					if ((Borland.Delphi.Units.System.Pos("://", FFocusAnchor) > 0) || (Borland.Delphi.Units.System.Pos("mailto:", FFocusAnchor) > 0))
						Borland.Vcl.Units.ShellAPI.ShellExecute(0, "open", FFocusAnchor, "", "", Borland.Vcl.Units.Windows.SW_SHOWNORMAL);
					else if (FAnchorKeypress != null)
						FAnchorKeypress(this, FFocusAnchor);
					break;
			}
		}

		/// <summary>
		/// Joins the lines with no separator. Example: lines "&lt;b&gt;one" and "two&lt;/b&gt;"
		/// give "&lt;b&gt;onetwo&lt;/b&gt;", so a tag may span lines, and an empty list gives "".
		/// </summary>
		protected internal virtual string GetDisplText()
		{
			string result;
			int I;
			result = "";
			for (I = 1; I <= FHTMLText.Count; I++)
				result = result + FHTMLText[I - 1];
			return result;
		}

		/// <summary>
		/// Sets defaults: empty caption with the inherited AutoSize off, blue link color, bevel
		/// width 1, no border, no hover or focus link, gray shadow one pixel off, 100 by 20 pixels
		/// and no timer yet.
		/// </summary>
		public THTMLStaticText(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FAutoSizing = false;
			// Any edit of the lines resets link indexes through HTMLChanged, hooked up on the next
			// line.
			FHTMLText = new TStringList();
			FImageCache = new global::PictureContainer.THTMLPictureCache();
			((TStringList)(FHTMLText)).OnChange = HTMLChanged;
			base.Caption = "";
			base.AutoSize = false;
			Fupdatecount = 0;
			FURLColor = Borland.Vcl.Units.Graphics.clBlue;
			BevelWidth = (TBevelWidth)1;
			FBorderStyle = TBorderStyle.bsNone;
			FHoverHyperLink = -1;
			FFocusHyperLink = -1;
			FHoverColor = Borland.Vcl.Units.Graphics.clNone;
			FHoverFontColor = Borland.Vcl.Units.Graphics.clNone;
			FShadowColor = Borland.Vcl.Units.Graphics.clGray;
			FShadowOffset = 1;
			FTimerID = 0;
			FEnableBlink = false;
			Width = 100;
			Height = 20;
			FTimerCount = 0;
			DoubleBuffered = true;
			FMiniScroll = false;
			FUpScroll = false;
			FDownScroll = false;
			FBlinking			= true;
		}

		/// <summary>
		/// Frees the pictures, the picture cache and the line list that the constructor created,
		/// then the inherited part.
		/// </summary>
		public override void Destroy()
		{
			FImageCache.ClearPictures();
			FImageCache.Free();
			FHTMLText.Free();
			base.Destroy();
		}

		/// <summary>
		/// Calls nest: each BeginUpdate needs its own EndUpdate, and painting resumes with one
		/// Invalidate when the count returns to 0. An EndUpdate at 0 does nothing.
		/// </summary>
		public void BeginUpdate()
		{
			Fupdatecount++;
		}

		public void EndUpdate()
		{
			if (Fupdatecount > 0)
			{
				Fupdatecount--;
				if (Fupdatecount == 0) Invalidate();
			}
		}

		/// <summary>
		/// Redraws the text area at once, without the frames and without waiting for WM_PAINT.
		/// </summary>
		public void Doit()
		{
			DoPaint(false);
		}

		[System.ComponentModel.Browsable(false)]
		public string Text
		{
			get
			{
				return GetText();
			}
		}

		/// <summary>
		/// Assignments go through SetVOffset, so they take effect only in mini-scroll mode at run
		/// time.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int VOffset
		{
			get
			{
				return FVOffset;
			}

			[param: In]
			set
			{
				SetVOffset(value);
			}
		}

		/// <summary>
		/// Wraps each match of HiText in a "hi" tag through HiLight, with DoCase passed on, and
		/// stores the result back; writing Text fires OnChange, which resets link indexes and
		/// repaints.
		/// </summary>
		public void HilightText(string HiText, bool DoCase)
		{
			HTMLText.Text = global::HTMListB.Units.HTMListB.HiLight(HTMLText.Text, HiText, "hi", DoCase);
		}

		public void UnHilightText()
		{
			HTMLText.Text = global::HTMListB.Units.HTMListB.UnHiLight(HTMLText.Text, "hi");
		}

		/// <summary>
		/// Works like HilightText with the "e" tag, so marks and highlights are added and removed
		/// separately.
		/// </summary>
		public void MarkText(string HiText, bool DoCase)
		{
			HTMLText.Text = global::HTMListB.Units.HTMListB.HiLight(HTMLText.Text, HiText, "e", DoCase);
		}

		public void UnMarkText()
		{
			HTMLText.Text = global::HTMListB.Units.HTMListB.UnHiLight(HTMLText.Text, "e");
		}

		/// <summary>
		/// Sizes measured by the last DoPaint; zero before the first paint.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int HTMLWidth
		{
			get
			{
				return FHTMLWidth;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int HTMLHeight
		{
			get
			{
				return FHTMLHeight;
			}
		}

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TAlign Align { get { return base.Align; } set { base.Align = value; } }

		[System.ComponentModel.Browsable(true)]
		public bool AutoScroll { get { return FAutoScroll; } [param: In] set { SetAutoScroll(value); } }

		[System.ComponentModel.Browsable(true)]
		public TAutoSizeType AutoSizeType { get { return FAutoSizeType; } [param: In] set { SetAutoSizeType(value); } }

		public Borland.Vcl.TAnchors Anchors { get { return base.Anchors; } set { base.Anchors = value; } }

		public bool stored_Anchors() { return base.stored_Anchors(); }

		public Borland.Vcl.TBiDiMode BiDiMode { get { return base.BiDiMode; } set { base.BiDiMode = value; } }

		public bool stored_BiDiMode() { return base.stored_BiDiMode(); }

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TSizeConstraints Constraints { get { return base.Constraints; } [param: In] set { base.Constraints = value; } }

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TDragKind DragKind { get { return base.DragKind; } set { base.DragKind = value; } }

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentBiDiMode { get { return base.ParentBiDiMode; } set { base.ParentBiDiMode = value; } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool AnchorHint { get { return FAnchorHint; } set { FAnchorHint = value; } }

		[System.ComponentModel.Browsable(true)]
		public bool AutoSizing { get { return FAutoSizing; } set { SetAutoSizeP(value); } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public Borland.Vcl.TBevelCut BevelInner { get { return FBevelInner; } set { SetBevelInner(value); } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public Borland.Vcl.TBevelCut BevelOuter { get { return FBevelOuter; } set { SetBevelOuter(value); } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(1)]
		public Borland.Vcl.TBevelWidth BevelWidth { get { return FBevelWidth; } set { SetBevelWidth(value); } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public Borland.Vcl.TBorderWidth BorderWidth { get { return FBorderWidth; } set { SetBorderWidth(value); } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public Borland.Vcl.TBorderStyle BorderStyle { get { return FBorderStyle; } set { SetBorderStyle(value); } }

		public Borland.Vcl.TColor Color { get { return base.Color; } set { base.Color = value; } }

		public bool stored_Color() { return base.stored_Color(); }

		[System.ComponentModel.DefaultValue((short)(-12))]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TCursor DragCursor { get { return base.DragCursor; } set { base.DragCursor = value; } }

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }

		public bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }

		public bool stored_Enabled() { return base.stored_Enabled(); }

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool EnableBlink { get { return FEnableBlink; } [param: In] set { SetEnableBlink(value); } }

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool Ellipsis { get { return FEllipsis; } [param: In] set { SetEllipsis(value); } }

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TWinControl FocusControl { get { return base.FocusControl; } set { base.FocusControl = value; } }

		public Borland.Vcl.TFont Font { get { return base.Font; } set { base.Font = value; } }

		public bool stored_Font() { return base.stored_Font(); }

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool Hover { get { return FHover; } set { SetHover(value); } }

		/// <summary>
		/// Stored without an Invalidate, so a new hover color shows from the next paint.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(536870911)]
		public Borland.Vcl.TColor HoverColor { get { return FHoverColor; } set { FHoverColor = value; } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(536870911)]
		public Borland.Vcl.TColor HoverFontColor { get { return FHoverFontColor; } set { FHoverFontColor = value; } }

		public System.String Hint { get { return base.Hint; } set { base.Hint = value; } }

		public bool stored_Hint() { return base.stored_Hint(); }

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TStrings HTMLText { get { return FHTMLText; } set { SetHTMLText(value); } }

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TImageList Images { get { return FImages; } set { SetImages(value); } }

		[System.ComponentModel.Browsable(true)]
		public bool MiniScroll { get { return FMiniScroll; } [param: In] set { SetMiniScroll(value); } }

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentShowHint { get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentColor { get { return base.ParentColor; } set { base.ParentColor = value; } }

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentFont { get { return base.ParentFont; } set { base.ParentFont = value; } }

		/// <summary>
		/// Assigned directly with no repaint; Notification clears it when the container is removed.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public global::PictureContainer.TPictureContainer PictureContainer { get { return FContainer; } set { FContainer = value; } }

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TPopupMenu PopupMenu { get { return base.PopupMenu; } set { base.PopupMenu = value; } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0x808080)]
		public Borland.Vcl.TColor ShadowColor { get { return FShadowColor; } [param: In] set { SetShadowColor(value); } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(1)]
		public int ShadowOffset { get { return FShadowOffset; } [param: In] set { SetShadowOffset(value); } }

		public bool ShowHint { get { return base.ShowHint; } set { base.ShowHint = value; } }

		public bool stored_ShowHint() { return base.stored_ShowHint(); }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public Borland.Vcl.TTabOrder TabOrder { get { return base.TabOrder; } set { base.TabOrder = value; } }

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0xFF0000)]
		public Borland.Vcl.TColor URLColor { get { return FURLColor; } set { SetURLColor(value); } }

		[System.ComponentModel.Browsable(true)]
		public TVAlignment VAlignment { get { return FVAlignment; } [param: In] set { SetVAlignment(value); } }

		public bool Visible { get { return base.Visible; } set { base.Visible = value; } }

		public bool stored_Visible() { return base.stored_Visible(); }

		public Borland.Vcl.TNotifyEvent OnClick { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnClick; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnClick = value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick() { return base.stored_OnClick(); }

		public Borland.Vcl.TNotifyEvent OnDblClick { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnDblClick; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnDblClick = value; } }

		public Borland.Vcl.TDragDropEvent OnDragDrop { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnDragDrop; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnDragDrop = value; } }

		public Borland.Vcl.TDragOverEvent OnDragOver { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnDragOver; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnDragOver = value; } }

		public Borland.Vcl.TEndDragEvent OnEndDrag { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnEndDrag; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnEndDrag = value; } }

		public Borland.Vcl.TMouseEvent OnMouseDown { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnMouseDown; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnMouseDown = value; } }

		public Borland.Vcl.TMouseMoveEvent OnMouseMove { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnMouseMove; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnMouseMove = value; } }

		public Borland.Vcl.TMouseEvent OnMouseUp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnMouseUp; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnMouseUp = value; } }

		public Borland.Vcl.TStartDragEvent OnStartDrag { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get { return base.OnStartDrag; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { base.OnStartDrag = value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAnchorClick get_OnAnchorClick() { return FAnchorClick; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAnchorClick(TAnchorClick Value) { FAnchorClick = Value; }

		/// <summary>
		/// Each event holds a single handler: add replaces any earlier one, and remove clears it
		/// only when the same delegate is given.
		/// </summary>
		public event TAnchorClick OnAnchorClick {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnAnchorClick(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (get_OnAnchorClick() == value) { set_OnAnchorClick(null); } } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAnchorClick get_OnAnchorEnter() { return FAnchorEnter; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAnchorEnter(TAnchorClick Value) { FAnchorEnter = Value; }

		public event TAnchorClick OnAnchorEnter {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnAnchorEnter(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (get_OnAnchorEnter() == value) { set_OnAnchorEnter(null); } } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAnchorClick get_OnAnchorExit() { return FAnchorExit; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAnchorExit(TAnchorClick Value) { FAnchorExit = Value; }

		public event TAnchorClick OnAnchorExit {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnAnchorExit(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (get_OnAnchorExit() == value) { set_OnAnchorExit(null); } } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAnchorClick get_OnAnchorKeypress() { return FAnchorKeypress; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAnchorKeypress(TAnchorClick Value) { FAnchorKeypress = Value; }

		public event TAnchorClick OnAnchorKeypress {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnAnchorKeypress(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (get_OnAnchorKeypress() == value) { set_OnAnchorKeypress(null); } } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnMouseLeave() { return FOnMouseLeave; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(Borland.Vcl.TNotifyEvent Value) { FOnMouseLeave = Value; }

		public event Borland.Vcl.TNotifyEvent OnMouseLeave {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnMouseLeave(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (get_OnMouseLeave() == value) { set_OnMouseLeave(null); } } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnMouseEnter() { return FOnMouseEnter; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(Borland.Vcl.TNotifyEvent Value) { FOnMouseEnter = Value; }

		public event Borland.Vcl.TNotifyEvent OnMouseEnter {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnMouseEnter(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (get_OnMouseEnter() == value) { set_OnMouseEnter(null); } } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TOnNewSize get_OnNewSize() { return FOnNewSize; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnNewSize(TOnNewSize Value) { FOnNewSize = Value; }

		public event TOnNewSize OnNewSize {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnNewSize(value); } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if (get_OnNewSize() == value) { set_OnNewSize(null); } } }

		[System.ComponentModel.Browsable(true)]
		public string Version { get { return GetVersion(); } [param: In] set { SetVersion(value); } }

		/// <summary>
		/// Picks frame colors for a bevel: a lowered bevel gets shadow as its top color and
		/// highlight as its bottom color, and any other value gets the reverse.
		/// </summary>
		private static void AdjustColors(ref TBevelColors Colors, TBevelCut Bevel)
		{
			Colors.TopColor = Borland.Vcl.Units.Graphics.clBtnHighlight;
			if (Bevel == TBevelCut.bvLowered)
				Colors.TopColor = Borland.Vcl.Units.Graphics.clBtnShadow;
			Colors.BottomColor = Borland.Vcl.Units.Graphics.clBtnShadow;
			if (Bevel == TBevelCut.bvLowered)
				Colors.BottomColor = Borland.Vcl.Units.Graphics.clBtnHighlight;
		}
	}

}
