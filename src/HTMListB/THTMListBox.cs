/*
 * Hosts an owner-drawn list box with variable row heights, whose item strings carry HTML-like
 * markup that the unit's HTMLDrawEx both measures and paints. Row heights are computed in two
 * places: when the native control reports an added or inserted string (WndProc), and for all rows
 * by ReMeasure whenever the width or a size-affecting setting changes. MeasureItem only reads
 * those stored heights back. The horizontal extent follows the widest measured row through
 * FMaxExtent and UpdateHScrollExtent, and is held back while BeginUpdate calls are open. Mouse
 * events hit-test anchors through IsAnchor, and a 100 ms timer animates pictures and flips the
 * blink phase of visible items.
 */
namespace HTMListB {
  using System;
  using Borland.Vcl;
  using Borland.Delphi;
  using PictureContainer;
  using AdvGradient;
  using AdvStyleIF;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  [TUnitName("HTMListB")]
  public partial class THTMListBox : Borland.Vcl.TCustomListBox, AdvStyleIF.ITMSStyle
  {
    /// <summary>
    /// Blink phase passed to HTMLDrawEx when WMTimer redraws items containing a BLINK tag. It flips
    /// on every fifth tick and is reset to false when blinking is switched off.
    /// </summary>
    internal bool FBlinking;
    /// <summary>
    /// Cursor in effect before the pointer entered an anchor, restored when it leaves all anchors.
    /// Loaded also captures it.
    /// </summary>
    internal int FOldCursor;
    /// <summary>
    /// Anchor value found under the pointer on the previous MouseMove; "" means none. Comparing it
    /// with the current hit is what decides whether the enter and exit events fire.
    /// </summary>
    internal string FOldAnchor;
    internal TAnchorClick FOnAnchorClick;
    internal TAnchorClick FOnAnchorEnter;
    internal TAnchorClick FOnAnchorExit;
    internal TAnchorHintEvent FOnAnchorHint;
    internal TImageList FImages;
    internal bool FMultiLine;
    internal TColor FURLColor;
    internal TColor FSelectionFontColor;
    /// <summary>
    /// True while DoMeasureList runs, so a WM_SIZE arriving during measurement does not start a
    /// nested ReMeasure.
    /// </summary>
    internal bool FIsMeasuring;
    /// <summary>
    /// Id returned by SetTimer for timer 1 on the window handle; zero means no timer is running.
    /// </summary>
    internal int FTimerID;
    internal bool FEnableBlink;
    internal int FShadowOffset;
    internal TColor FShadowColor;
    internal bool FAnchorHint;
    internal bool FSortedEx;
    internal bool FIncrLookup;
    /// <summary>
    /// Prefix typed so far for incremental lookup. It grows with each printable key and is cleared
    /// only when the control gains focus.
    /// </summary>
    internal string FLookup;
    internal bool FScrollHorizontal;
    /// <summary>
    /// Widest measured row width plus 6 pixels, used as the horizontal scroll extent.
    /// MaxHorizontalExtent resets it and rebuilds it; DoMeasureList and WndProc only raise it.
    /// </summary>
    internal int FMaxExtent;
    /// <summary>
    /// Nesting depth of BeginUpdate. While it is above zero, UpdateHScrollExtent does nothing.
    /// UpdateHScrollExtent also raises it briefly around its own messages.
    /// </summary>
    internal int FUpdateCount;
    internal PictureContainer.THTMLPictureCache FImageCache;
    internal TPictureContainer FContainer;
    internal TGradientStyle FSelectionColors;
    /// <summary>
    /// Set once Destroy has run, so a second Destroy call frees nothing twice.
    /// </summary>
    internal bool Disposed_;
    /// <summary>
    /// Timer tick counter. Blinking items are redrawn when it is a multiple of 5, i.e. every 500 ms
    /// with the 100 ms timer.
    /// </summary>
    internal int FTimerCount;
    internal bool FEllipsis;
    /// <summary>
    /// Index of the item whose item hint is current; -1 when the pointer is over no item.
    /// </summary>
    internal int FLastHintPos;
    internal bool FItemHint;
    internal bool FHTMLHint;
    /// <summary>
    /// Passed with each item to DoStrip to build the sort key in QuickSortList.
    /// </summary>
    internal bool FSortWithHTML;
    internal int FLineSpacing;
    internal bool FShowSelection;
    internal bool FAutoItemHeight;
    internal bool FShowFocus;
    
    /// <summary>
    /// Does nothing while the component is still loading; Loaded calls it once afterwards. Sets
    /// FIsMeasuring around the per-row pass, then rebuilds FMaxExtent from scratch through
    /// MaxHorizontalExtent, whose return value is not needed here.
    /// </summary>
    internal void ReMeasure()
    {
      if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0)
      {
        FIsMeasuring = true;
        DoMeasureList();
        FIsMeasuring = false;
        MaxHorizontalExtent();
      }
    }
    
    /// <summary>
    /// Reassigns the height of every row and, with horizontal scrolling, may widen the scroll
    /// extent. Every row is measured against one template rectangle built from item 0.
    /// </summary>
    internal void DoMeasureList()
    {
      int index;
      int index_to;
      int h;
      TRect Rect = default(TRect);
      TRect outRect = default(TRect);
      int cx = 0;
      int cy = 0;
      int hyperLinks = 0;
      int mouseLink = 0;
      string anchorVal = null;
      string stripVal = null;
      string focusAnchor = null;
      if (Items.Count != 0)
      {
        object rectObj = Rect;
        // Item 0's rectangle supplies the left, top and right edges used to measure every row, not
        // just the first one.
        Perform(Borland.Vcl.Units.Messages.LB_GETITEMRECT, 0, ref rectObj);
        Rect = (TRect)rectObj;
        h = 0;
        // With horizontal scrolling, rows are measured in a 4096-pixel-wide area, so text is laid
        // out unwrapped by width. Otherwise rows are measured against the visible width.
        if (FScrollHorizontal)
        {
          Rect.Right = Rect.Left + 4096;
        }
        else
        {
          // Whether a vertical scroll bar will show is estimated from the fixed ItemHeight, not
          // from the variable heights. Example: 30 items × 16 = 480 > Height 400, so the scroll
          // bar width is subtracted; with 20 items (320) only 4 pixels are.
          if (Items.Count * ItemHeight > Height)
          {
            Rect.Right = Rect.Right - Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CXVSCROLL);
          }
          else
          {
            Rect.Right = Rect.Right - 4;
          }
        }
        
        Canvas.Font.Assign(Font);
        // Gives the measurement area the full control height.
        Rect.Bottom = Rect.Top + Height;
        
        index_to = Items.Count - 1;
        index = 0;
        if (index <= index_to)
          do
          {
            // In this branch HTMLDrawEx is used for its cx and cy outputs, the laid-out width and
            // height of the item.
            if (FAutoItemHeight)
            {
              HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, Items[index], Rect, FImages, 0, 0, -1, -1, FShadowOffset, true, true, false, true, true, false, !FEllipsis, 1, FURLColor, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref anchorVal, ref stripVal, ref focusAnchor, ref cx, ref cy, ref hyperLinks, ref mouseLink, ref outRect, FImageCache, FContainer, FLineSpacing);
              // The height is clamped first to the client height and then to 251. Example: cy =
              // 300 with a 200-pixel client area becomes 200; cy = 300 with a 400-pixel client
              // area becomes 251.
              if (cy > ClientRect.Bottom - ClientRect.Top)
              {
                cy = ClientRect.Bottom - ClientRect.Top;
              }
              
              if (cy > 251)
              {
                cy = 251;
              }
              
              // The stored row height is cy + 4. For example, a measured 18 becomes a 22-pixel
              // row.
              Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_SETITEMHEIGHT, index, cy + 4);
              
              // h keeps the widest row seen so far plus 6 pixels.
              if (cx + 6 > h)
              {
                h = cx + 6;
              }
              
            }
            else
            {
              Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_SETITEMHEIGHT, index, ItemHeight);
              h = ItemHeight;
            }
            
          } while (++index <= index_to);
        
        // Here the extent can only grow. Shrinking happens when MaxHorizontalExtent rebuilds
        // FMaxExtent from zero.
        if (FScrollHorizontal && h > FMaxExtent)
        {
          FMaxExtent = h;
          UpdateHScrollExtent(FMaxExtent);
        }
        
      }
      
    }
    
    /// <summary>
    /// Without horizontal scrolling, rows wrap to the width, so a resize remeasures every row;
    /// FIsMeasuring blocks re-entry while that runs. With horizontal scrolling, the heights stay
    /// and only the extent is recomputed (0 requests a full rescan).
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
    public virtual void WMSize(ref TWMSize Msg)
    {
      base.WMSize(ref Msg);
      if (!FScrollHorizontal && !FIsMeasuring)
      {
        ReMeasure();
      }
      
      if (FScrollHorizontal)
      {
        UpdateHScrollExtent(0);
      }
      
    }
    
    /// <summary>
    /// Runs on each tick of the 100 ms timer set up by SetEnableBlink or Loaded. Picture animation
    /// is checked on every tick; blinking items are repainted on every fifth.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.WM_TIMER)]
    public virtual void WMTimer(ref TWMTimer Msg)
    {
      int i;
      int index_to;
      bool selected;
      bool bSel;
      int firstVisible;
      int lastVisible;
      TRect Rect;
      string anchorVal = null;
      string stripVal = null;
      string focusAnchor = null;
      int cx = 0;
      int cy = 0;
      int hyperLinks = 0;
      int mouseLink = 0;
      TRect outRect = default(TRect);
      if (Items.Count != 0 && FEnableBlink)
      {
        bool repaint = false;
        // Animate advances animated pictures in the image cache and the picture container. If
        // either reports a change, the whole control is invalidated.
        if (FImageCache != null && FImageCache.Animate())
        {
          repaint = true;
        }
        
        if (FContainer != null && FContainer.Items.Animate())
        {
          repaint = true;
        }
        
        if (repaint)
        {
          Invalidate();
        }
        
        FTimerCount++;
        if ((FTimerCount % 5) == 0)
        {
          Rect = GetClientRect();
          // The first and last visible items are found by hit-testing x = 0 at the top and bottom
          // edges of the client area, then clamped into 0..Count-1.
          firstVisible = Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_ITEMFROMPOINT, 0, Borland.Vcl.Units.Windows.MakeLParam(0, (ushort)Rect.Top));
          lastVisible = Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_ITEMFROMPOINT, 0, Borland.Vcl.Units.Windows.MakeLParam(0, (ushort)Rect.Bottom));
          if (firstVisible < 0)
          {
            firstVisible = 0;
          }
          
          if (lastVisible > (Items.Count - 1))
          {
            lastVisible = Items.Count - 1;
          }
          
          index_to = lastVisible;
          i = firstVisible;
          if (i <= index_to)
            do
            {
              // Only items whose text contains "<BLINK", compared in upper case, are redrawn,
              // straight onto Canvas without going through WM_PAINT.
              if (Borland.Delphi.Units.System.Pos("<BLINK", Borland.Vcl.Units.SysUtils.UpperCase(Items[i])) > 0)
              {
                object rectObj = Rect;
                Perform(Borland.Vcl.Units.Messages.LB_GETITEMRECT, i, ref rectObj);
                Rect = (TRect)rectObj;
                // Selection state is read from LB_GETSEL. The 2-pixel left inset matches the text
                // inset DrawItem uses, so the redraw lands on the painted text.
                selected = Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_GETSEL, i, 0) > 0;
                Rect.Left = Rect.Left + 2;
                if (!selected)
                {
                  Canvas.Brush.Color = Color;
                  Canvas.Font.Color = Font.Color;
                }
                else
                {
                  // Selected items are painted with the gradient's starting color only, not the
                  // full gradient DrawItem uses.
                  Canvas.Brush.Color = FSelectionColors.ColorFrom;
                  Canvas.Font.Color = FSelectionFontColor;
                }
                
                // An item counts as selected for drawing if it is the current ItemIndex, or if it
                // is selected in a multi-select list.
                bSel = ((ItemIndex == i) || (MultiSelect && get_Selected(i)));
                HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, Items[i], Rect, FImages, 0, 0, -1, -1, FShadowOffset, false, false, false, bSel, FBlinking, false, !FEllipsis, 1, FURLColor, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref anchorVal, ref stripVal, ref focusAnchor, ref cx, ref cy, ref hyperLinks, ref mouseLink, ref outRect, FImageCache, FContainer, 0);
              }
              
            } while (++i <= index_to);
          
          // The phase flips after each pass, so the next pass draws the blinking parts in the
          // opposite state.
          FBlinking = !FBlinking;
        }
        
      }
      
    }
    
    /// <summary>
    /// Remeasures on every assignment, even when the same list is assigned again, since images
    /// change row sizes.
    /// </summary>
    internal void SetImages(TImageList value)
    {
      FImages = value;
      ReMeasure();
    }
    
    internal void SetMultiLine(bool value)
    {
      if (value != FMultiLine)
      {
        FMultiLine = value;
        ReMeasure();
      }
      
    }
    
    /// <summary>
    /// A URL color change does not alter sizes, so a repaint is enough.
    /// </summary>
    internal void SetURLColor([In]TColor Value)
    {
      if (Value != FURLColor)
      {
        FURLColor = Value;
        Invalidate();
      }
      
    }
    
    internal void SetSelectionFontColor([In]TColor Value)
    {
      if (Value != FSelectionFontColor)
      {
        FSelectionFontColor = Value;
        Invalidate();
      }
      
    }
    
    /// <summary>
    /// Returns the item with its markup removed by HTMLStrip. Indexes outside 0..Count-1 raise
    /// EHTMListBoxError. Used by the TextItems indexer, item hints and incremental lookup.
    /// </summary>
    internal string GetTextItem(int index)
    {
      string Result;
      if ((index >= 0) && (index < Items.Count))
      {
        Result = HTMListB.Units.HTMListB.HTMLStrip(Items[index]);
      }
      else
      {
        throw new EHTMListBoxError("Item index out of range");
      }
      
      return Result;
    }
    
    /// <summary>
    /// While loading, only the flag is stored and Loaded starts the timer later. Disabling kills
    /// the timer, clears the id and resets the blink phase, then repaints so items show their
    /// normal state.
    /// </summary>
    internal void SetEnableBlink([In]bool Value)
    {
      FEnableBlink = Value;
      if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0)
      {
        if ((FEnableBlink && (FTimerID == 0)))
        {
          FTimerID = (int)Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 100, null);
        }
        
        if ((!FEnableBlink && (FTimerID != 0)))
        {
          Borland.Vcl.Units.Windows.KillTimer(Handle, unchecked((uint)(FTimerID)));
          FTimerID = 0;
          FBlinking = false;
          Invalidate();
        }
        
      }
      
    }
    
    internal void SetShadowColor([In]TColor Value)
    {
      FShadowColor = Value;
      Invalidate();
    }
    
    internal void SetShadowOffset([In]int Value)
    {
      FShadowOffset = Value;
      Invalidate();
    }
    
    /// <summary>
    /// Returns the anchor value under client point (x, y), or "" when there is none. Idx receives
    /// the item index whenever the point maps to an item, even without an anchor, and -1 otherwise.
    /// </summary>
    internal string IsAnchor(int x, int y, ref int Idx)
    {
      string Result;
      int i;
      string sURL = null;
      string stripVal = null;
      string focusAnchor = null;
      int cx = 0;
      int cy = 0;
      int hyperLinks = 0;
      int mouseLink = 0;
      TRect Rect = default(TRect);
      TRect outRect = default(TRect);
      Result = "";
      Idx = -1;
      // Casting to ushort keeps the low word, which holds the item index, and drops the high word,
      // which LB_ITEMFROMPOINT sets for points outside the client area.
      i = (ushort)Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_ITEMFROMPOINT, 0, Borland.Vcl.Units.Windows.MakeLParam((ushort)x, (ushort)y));
      if ((i >= 0) && (i < Items.Count))
      {
        Idx = i;
        object rectObj = Rect;
        Perform(Borland.Vcl.Units.Messages.LB_GETITEMRECT, i, ref rectObj);
        Rect = (TRect)rectObj;
        // Here HTMLDrawEx is given the point as the mouse position. It returns true when the point
        // is on an anchor, and sURL then holds that anchor's value.
        if (HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, Items[i], Rect, FImages, x, y, -1, -1, FShadowOffset, true, false, false, true, true, false, !FEllipsis, 1, FURLColor, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref sURL, ref stripVal, ref focusAnchor, ref cx, ref cy, ref hyperLinks, ref mouseLink, ref outRect, FImageCache, FContainer, 0))
        {
          Result = sURL;
        }
        
      }
      
      return Result;
    }
    
    internal bool GetSortedEx()
    {
      return FSortedEx;
    }
    
    /// <summary>
    /// Sorting happens once, when the property is set to true. Items are copied into a TStringList,
    /// sorted by QuickSortList and assigned back. Setting false only clears the flag and keeps the
    /// current order.
    /// </summary>
    internal void SetSortedEx([In]bool Value)
    {
      TStringList List;
      FSortedEx = Value;
      if (Value)
      {
        List = new TStringList();
        List.Assign(Items);
        // Lists of zero or one item are already in order, so the sort is skipped.
        if (List.Count > 1)
        {
          QuickSortList(List, 0, List.Count - 1);
        }
        
        Items.Assign(List);
        List.Free();
      }
      
    }
    
    /// <summary>
    /// Switching on computes the extent from all rows; switching off clears the extent and scrolls
    /// back to the left edge.
    /// </summary>
    internal void SetScrollHorizontal([In]bool Value)
    {
      if (FScrollHorizontal != Value)
      {
        FScrollHorizontal = Value;
        UpdateHScrollExtent(0);
      }
      
    }
    
    internal void SetEllipsis([In]bool Value)
    {
      if (FEllipsis != Value)
      {
        FEllipsis = Value;
        Invalidate();
      }
      
    }
    
    /// <summary>
    /// Pictures from the container can change row sizes, so every row is remeasured.
    /// </summary>
    internal void SetContainer([In]TPictureContainer Value)
    {
      FContainer = Value;
      ReMeasure();
    }
    
    /// <summary>
    /// Copies the values into the owned FSelectionColors instead of keeping the caller's object, so
    /// Destroy frees only the control's own instance.
    /// </summary>
    internal void SetSelectionColors([In]TGradientStyle Value)
    {
      FSelectionColors.Assign(Value);
    }
    
    internal void SetLineSpacing([In]int Value)
    {
      if (FLineSpacing != Value)
      {
        FLineSpacing = Value;
        ReMeasure();
      }
      
    }
    
    internal void SetAutoItemHeight([In]bool Value)
    {
      if (Value != FAutoItemHeight)
      {
        FAutoItemHeight = Value;
        ReMeasure();
        Invalidate();
      }
      
    }
    
    internal string GetVersion()
    {
      int l;
      l = GetVersionNr();
      return Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.Windows.HiWord(unchecked((uint)(l))) >> 8) + "." + Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.Windows.HiWord(unchecked((uint)(l))) & 255) + "." + Borland.Vcl.Units.SysUtils.IntToStr((ushort)l >> 8) + "." + Borland.Vcl.Units.SysUtils.IntToStr(l & 255);
    }
    
    /// <summary>
    /// Assignments are ignored, so Version is read-only in effect while still being a writable
    /// property for the designer.
    /// </summary>
    internal void SetVersion([In]string Value)
    {
    }
    
    /// <summary>
    /// Packs four bytes with MakeWord (low byte, high byte) and MakeLong (low word, high word);
    /// GetVersion unpacks them in the reverse order.
    /// </summary>
    internal int GetVersionNr()
    {
      return Borland.Vcl.Units.Windows.MakeLong(Borland.Vcl.Units.Windows.MakeWord(0, 0), Borland.Vcl.Units.Windows.MakeWord(9, 1));
    }
    
    internal int GetItemHeight()
    {
      return base.ItemHeight;
    }
    
    /// <summary>
    /// With AutoItemHeight on, rows take measured heights and ItemHeight is not used for rows. The
    /// value is stored either way, but rows are reset only when the fixed height is in use.
    /// </summary>
    internal void SetItemHeight([In]int value)
    {
      base.ItemHeight = value;
      if (!FAutoItemHeight)
      {
        ReMeasure();
      }
      
    }
    
    /// <summary>
    /// The inherited handler runs first, so for LB_ADDSTRING and LB_INSERTSTRING Message.Result
    /// already holds the new item's index when it is measured below.
    /// </summary>
    protected internal override void WndProc(ref TMessage Message)
    {
      TRect Rect = default(TRect);
      TRect outRect = default(TRect);
      int cx = 0;
      int hh = 0;
      int hyperLinks = 0;
      int mouseLink = 0;
      string anchorVal = null;
      string stripVal = null;
      string focusAnchor = null;
      base.WndProc(ref Message);
      // The timer belongs to the window handle, so it is killed when the window is destroyed and
      // FTimerID is cleared. SetEnableBlink and Loaded can then create it again.
      if ((Message.Msg == Borland.Vcl.Units.Messages.WM_DESTROY && FEnableBlink && FTimerID != 0))
      {
        Borland.Vcl.Units.Windows.KillTimer(Handle, unchecked((uint)(FTimerID)));
        FTimerID = 0;
      }
      
      // A removed row may have been the widest, so the extent is rebuilt from all rows. Inside a
      // BeginUpdate block the rebuild waits for EndUpdate.
      if ((Message.Msg == Borland.Vcl.Units.Messages.LB_DELETESTRING) || (Message.Msg == Borland.Vcl.Units.Messages.LB_RESETCONTENT))
      {
        if ((FScrollHorizontal && FUpdateCount == 0))
        {
          UpdateHScrollExtent(0);
        }
        
      }
      
      // Each new row is measured as soon as it exists, using the same template rectangle as
      // DoMeasureList except for a 2-pixel rather than 4-pixel right margin.
      if ((Message.Msg == Borland.Vcl.Units.Messages.LB_ADDSTRING) || (Message.Msg == Borland.Vcl.Units.Messages.LB_INSERTSTRING))
      {
        object rectObj = Rect;
        Perform(Borland.Vcl.Units.Messages.LB_GETITEMRECT, Message.Result, ref rectObj);
        Rect = (TRect)rectObj;
        
        if (FScrollHorizontal)
        {
          Rect.Right = Rect.Left + 4096;
        }
        else
        {
          if (Items.Count * ItemHeight > Height)
          {
            Rect.Right = Rect.Right - Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CXVSCROLL);
          }
          else
          {
            Rect.Right = Rect.Right - 2;
          }
        }
        
        Canvas.Font.Assign(Font);
        Rect.Bottom = Rect.Top + Height;
        HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, Items[Message.Result], Rect, FImages, 0, 0, -1, -1, FShadowOffset, true, true, false, true, true, false, !FEllipsis, 1, FURLColor, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref anchorVal, ref stripVal, ref focusAnchor, ref cx, ref hh, ref hyperLinks, ref mouseLink, ref outRect, FImageCache, FContainer, FLineSpacing);
        
        // Same clamping as in DoMeasureList: first to the client height, then to 251.
        if (hh > ClientRect.Bottom - ClientRect.Top)
        {
          hh = ClientRect.Bottom - ClientRect.Top;
        }
        
        if (hh > 251)
        {
          hh = 251;
        }
        
        // With AutoItemHeight the row gets the measured height + 4; otherwise it gets the fixed
        // ItemHeight.
        Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_SETITEMHEIGHT, Message.Result, FAutoItemHeight ? hh + 4 : ItemHeight);
        
        // Only a wider new row changes the extent; no full rescan is made on insertion.
        if (FScrollHorizontal && cx + 6 > FMaxExtent)
        {
          FMaxExtent = cx + 6;
          UpdateHScrollExtent(FMaxExtent);
        }
        
      }
      
    }
    
    /// <summary>
    /// A click on an anchor is handled here and the inherited MouseDown is skipped. Values
    /// containing "://" or "mailto:" are opened with ShellExecute's "open" verb. Any other anchor
    /// goes to OnAnchorClick with the item index, and nothing happens if no handler is set.
    /// </summary>
    protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
    {
      string url;
      int idx = 0;
      url = IsAnchor(X, Y, ref idx);
      if ((Borland.Vcl.Units.SysUtils.CompareStr(url, "") != 0))
      {
        if (((Borland.Delphi.Units.System.Pos("://", url) > 0) || (Borland.Delphi.Units.System.Pos("mailto:", url) > 0)))
        {
          Borland.Vcl.Units.ShellAPI.ShellExecute(0, "open", url, "", "", Borland.Vcl.Units.Windows.SW_SHOWNORMAL);
        }
        else
        {
          if (FOnAnchorClick != null)
          {
            FOnAnchorClick(this, idx, url);
          }
          
        }
        
      }
      else
      {
        base.MouseDown(Button, Shift, X, Y);
      }
      
    }
    
    /// <summary>
    /// Runs two independent steps on every move: item-hint tracking when ItemHint is on, then
    /// anchor tracking for the cursor and the enter and exit events.
    /// </summary>
    protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y)
    {
      int Index = 0;
      TRect R = default(TRect);
      string url;
      base.MouseMove(Shift, X, Y);
      if (FItemHint)
      {
        Index = Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_ITEMFROMPOINT, 0, Borland.Vcl.Units.Windows.MakeLParam((ushort)X, (ushort)Y));
        object rectObj = R;
        Perform(Borland.Vcl.Units.Messages.LB_GETITEMRECT, Index, ref rectObj);
        R = (TRect)rectObj;
        // Moving onto a different item cancels the current hint, so CMHintShow is asked again and
        // supplies the new item's text. Leaving every item cancels it and resets FLastHintPos to
        // -1.
        if (Borland.Vcl.Units.Types.PtInRect(R, Borland.Vcl.Units.Types.Point(X, Y)))
        {
          if ((Index != FLastHintPos))
          {
            Borland.Vcl.Units.Forms.Application.CancelHint();
            FLastHintPos = Index;
          }
          
        }
        else
        {
          if ((FLastHintPos >= 0))
          {
            Borland.Vcl.Units.Forms.Application.CancelHint();
            FLastHintPos = -1;
          }
          
        }
        
      }
      
      url = IsAnchor(X, Y, ref Index);
      if ((Borland.Vcl.Units.SysUtils.CompareStr(url, "") != 0))
      {
        // Moving straight from one anchor to another fires exit for the old value before enter for
        // the new one. The index passed is the item now under the pointer.
        if (((Borland.Vcl.Units.SysUtils.CompareStr(FOldAnchor, url) != 0) && (Borland.Vcl.Units.SysUtils.CompareStr(FOldAnchor, "") != 0)))
        {
          Borland.Vcl.Units.Forms.Application.CancelHint();
          if (FOnAnchorExit != null)
          {
            FOnAnchorExit(this, Index, FOldAnchor);
          }
          
        }
        
        // The cursor is saved only if it is not already the hand, so restoring never brings back
        // the hand cursor itself.
        if ((Cursor != Borland.Vcl.Units.Controls.crHandPoint))
        {
          FOldCursor = (int)Cursor;
          Cursor = Borland.Vcl.Units.Controls.crHandPoint;
        }
        
        if (((Borland.Vcl.Units.SysUtils.CompareStr(FOldAnchor, url) != 0) && FOnAnchorEnter != null))
        {
          FOnAnchorEnter(this, Index, url);
        }
        
        FOldAnchor = url;
      }
      else
      {
        // When the pointer leaves all anchors, the hint is cancelled, the saved cursor restored
        // and exit fired. FOldAnchor is then cleared so the next anchor counts as a fresh enter.
        if ((Cursor == Borland.Vcl.Units.Controls.crHandPoint && Borland.Vcl.Units.SysUtils.CompareStr(FOldAnchor, "") != 0))
        {
          Borland.Vcl.Units.Forms.Application.CancelHint();
          Cursor = (TCursor)(short)FOldCursor;
          if (FOnAnchorExit != null)
          {
            FOnAnchorExit(this, Index, FOldAnchor);
          }
          
          FOldAnchor = "";
        }
        
      }
      
    }
    
    /// <summary>
    /// Anchor hints take precedence over item hints. OnAnchorHint receives the anchor value by
    /// reference and may rewrite it; setting it to "" lets the item hint apply instead. When no
    /// text results, HintStr is left as it was.
    /// </summary>
    [MessageMethod(Borland.Vcl.Units.Messages.CM_HINTSHOW)]
    public virtual void CMHintShow(ref TCMHintInfo Message)
    {
      THintInfo HintInfo;
      string s = "";
      int Index = 0;
      TRect R = default(TRect);
      HintInfo = Message.HintInfo;
      if (FAnchorHint)
      {
        s = IsAnchor(HintInfo.CursorPos.X, HintInfo.CursorPos.Y, ref Index);
        if ((s != "") && FOnAnchorHint != null)
        {
          FOnAnchorHint(this, Index, ref s);
        }
        
      }
      
      if ((s == "") && FItemHint)
      {
        // Same low-word cast as in IsAnchor. The point must also lie inside the item's rectangle,
        // so the empty area below the last item shows no item hint.
        Index = (ushort)Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_ITEMFROMPOINT, 0, Borland.Vcl.Units.Windows.MakeLParam((ushort)HintInfo.CursorPos.X, (ushort)HintInfo.CursorPos.Y));
        object rectObj = R;
        Perform(Borland.Vcl.Units.Messages.LB_GETITEMRECT, Index, ref rectObj);
        R = (TRect)rectObj;
        if ((Index >= 0) && (Index < Items.Count) && Borland.Vcl.Units.Types.PtInRect(R, HintInfo.CursorPos))
        {
          s = GetTextItem(Index);
        }
        
      }
      
      if (s != "")
      {
        HintInfo.HintStr = s;
      }
      
      // A zero result lets the hint be shown.
      Message.Result = 0;
    }
    
    /// <summary>
    /// Clears the references when the image list or picture container is removed, so later drawing
    /// and measuring do not use a removed component.
    /// </summary>
    protected internal override void Notification(Component AComponent, Borland.Vcl.TOperation AOperation)
    {
      if ((AOperation == Borland.Vcl.TOperation.opRemove && object.Equals(AComponent, FImages)))
      {
        FImages = null;
      }
      
      if ((AOperation == Borland.Vcl.TOperation.opRemove && object.Equals(AComponent, FContainer)))
      {
        FContainer = null;
      }
      
      base.Notification(AComponent, AOperation);
    }
    
    /// <summary>
    /// Paints one row: background or selection gradient, focus rectangle, then the markup text
    /// shifted by the horizontal scroll position.
    /// </summary>
    protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
    {
      TCanvas LocalCanvas;
      TRect outRect = default(TRect);
      int sw;
      int cx = 0;
      int cy = 0;
      int hyperLinks = 0;
      int mouseLink = 0;
      string anchorVal = null;
      string stripVal = null;
      string focusAnchor = null;
      TColor bcolor;
      TColor fcolor;
      TPoint p;
      TGradientDirection direction;
      TRect RectOrg;
      sw = 0;
      if (FScrollHorizontal)
      {
        // sw is the horizontal scroll position in pixels; 0 when horizontal scrolling is off.
        sw = Borland.Vcl.Units.Windows.GetScrollPos(Handle, Borland.Vcl.Units.Windows.SB_HORZ);
      }
      
      uint dc = Borland.Vcl.Units.Windows.GetDC(Handle);
      try
      {
        LocalCanvas = new TCanvas();
        try
        {
          // Unscrolled rows draw onto the control's own canvas handle. Scrolled rows draw onto a
          // window DC from GetDC, with the text moved left by sw below.
          if (sw == 0)
          {
            LocalCanvas.Handle = Canvas.Handle;
          }
          else
          {
            LocalCanvas.Handle = dc;
          }
          
          LocalCanvas.Font.Assign(Font);
          RectOrg = Rect;
          // For the last item, the area from its top down to the control's height is filled with
          // the background color so nothing stale shows under the list. The rectangle is then
          // restored from RectOrg.
          if (((Index == (Items.Count - 1)) && (Rect.Bottom < Height)))
          {
            Rect.Bottom = Height;
            LocalCanvas.Brush.Color = Color;
            LocalCanvas.Pen.Color = Color;
            LocalCanvas.Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
          }
          
          Rect = RectOrg;
          // With a selection shown, ColorFrom fills the row and ColorTo decides the style. Without
          // a ColorTo, a plain rectangle is drawn with the pen in the fill color, so there is no
          // visible border. The selection font color also becomes the anchor color passed as
          // fcolor.
          if ((((int)State & (int)TOwnerDrawState.odSelected) != 0) && ShowSelection)
          {
            LocalCanvas.Brush.Color = FSelectionColors.ColorFrom;
            LocalCanvas.Font.Color = FSelectionFontColor;
            bcolor = FSelectionColors.ColorTo;
            if (bcolor != Borland.Vcl.Units.Graphics.clNone)
            {
              LocalCanvas.Pen.Color = FSelectionColors.BorderColor;
            }
            else
            {
              LocalCanvas.Pen.Color = LocalCanvas.Brush.Color;
            }
            
            fcolor = FSelectionFontColor;
          }
          else
          {
            LocalCanvas.Brush.Color = Color;
            LocalCanvas.Pen.Color = Color;
            LocalCanvas.Font.Color = Font.Color;
            bcolor = Borland.Vcl.Units.Graphics.clNone;
            fcolor = FURLColor;
          }
          
          // A true Direction gives a horizontal gradient, false a vertical one.
          if (SelectionColors.Direction)
          {
            direction = TGradientDirection.gdHorizontal;
          }
          else
          {
            direction = TGradientDirection.gdVertical;
          }
          
          if (bcolor != Borland.Vcl.Units.Graphics.clNone)
          {
            HTMListB.Units.HTMListB.DrawVistaGradient(LocalCanvas, Rect, LocalCanvas.Brush.Color, bcolor, FSelectionColors.ColorMirrorFrom, FSelectionColors.ColorMirrorTo, direction, FSelectionColors.BorderColor, true);
          }
          else
          {
            LocalCanvas.Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
          }
          
          // The focus rectangle is drawn only when both ShowFocus and ShowSelection are on. On a
          // selected row, pen and brush are cleared first so it does not fill over the gradient.
          if ((((int)State & (int)TOwnerDrawState.odFocused) != 0) && ShowFocus && ShowSelection)
          {
            if ((((int)State & (int)TOwnerDrawState.odSelected) != 0))
            {
              LocalCanvas.Pen.Style = TPenStyle.psClear;
              LocalCanvas.Brush.Style = TBrushStyle.bsClear;
            }
            
            LocalCanvas.DrawFocusRect(Rect);
          }
          
          // The cursor position is converted to client coordinates and shifted by 2, matching the
          // text inset, so HTMLDrawEx can tell which anchor the mouse is over.
          Borland.Vcl.Units.Windows.GetCursorPos(out p);
          p = ScreenToClient(p);
          Rect.Left = Rect.Left + 2 - sw;
          p.X = p.X + 2;
          if (FScrollHorizontal)
          {
            Rect.Right = Rect.Left + 4096;
          }
          
          HTMListB.Units.HTMListB.HTMLDrawEx(LocalCanvas, Items[Index], Rect, FImages, p.X, p.Y, -1, -1, FShadowOffset, false, false, false, (((int)State & (int)TOwnerDrawState.odSelected) != 0) && ShowSelection, true, false, !FEllipsis, 1, fcolor, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref anchorVal, ref stripVal, ref focusAnchor, ref cx, ref cy, ref hyperLinks, ref mouseLink, ref outRect, FImageCache, FContainer, FLineSpacing);
          if ((((int)State & (int)TOwnerDrawState.odFocused) != 0) && ShowSelection)
          {
            LocalCanvas.Brush.Style = TBrushStyle.bsClear;
          }
          
        }
        finally
        {
          LocalCanvas.Free();
        }
        
      }
      finally
      {
        // The DC is released whether or not it was used, since it is acquired for every row.
        Borland.Vcl.Units.Windows.ReleaseDC(Handle, dc);
      }
      
    }
    
    /// <summary>
    /// Measuring is done elsewhere; this returns the height already set with LB_SETITEMHEIGHT by
    /// WndProc or DoMeasureList.
    /// </summary>
    protected internal override void MeasureItem(int Index, ref int Height)
    {
      Height = Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_GETITEMHEIGHT, Index, 0);
    }
    
    /// <summary>
    /// Applies what SetEnableBlink skipped during loading: it starts or stops the timer, then
    /// measures all rows. The width is changed by one and back so WMSize runs for the final width.
    /// </summary>
    protected internal override void Loaded()
    {
      base.Loaded();
      FOldCursor = (int)Cursor;
      if ((FEnableBlink && FTimerID == 0))
      {
        FTimerID = (int)Borland.Vcl.Units.Windows.SetTimer(Handle, 1, 100, null);
      }
      
      if ((!FEnableBlink && FTimerID != 0))
      {
        Borland.Vcl.Units.Windows.KillTimer(Handle, unchecked((uint)(FTimerID)));
      }
      
      ReMeasure();
      Width -= 1;
      Width += 1;
    }
    
    /// <summary>
    /// Each focus entry starts a new lookup prefix.
    /// </summary>
    protected internal override void DoEnter()
    {
      base.DoEnter();
      FLookup = "";
    }
    
    /// <summary>
    /// Runs after the inherited handler, so OnKeyPress can change or cancel Key first. Each
    /// printable key (code ≥ space) extends the prefix, and the first item whose stripped text
    /// starts with it, ignoring case, becomes ItemIndex. Example: "b" then "r" looks for "BR" and
    /// matches "Brown" but not "Abr". Key is set to #0 so the list box does not run its own search.
    /// </summary>
    protected internal override void KeyPress(ref char Key)
    {
      int i;
      base.KeyPress(ref Key);
      if (FIncrLookup && (Key >= ' '))
      {
        FLookup = FLookup + Key;
        for (i = 0; i < Items.Count; i++)
        {
          if (Borland.Delphi.Units.System.Pos(Borland.Vcl.Units.SysUtils.UpperCase(FLookup), Borland.Vcl.Units.SysUtils.UpperCase(GetTextItem(i))) == 1)
          {
            ItemIndex = i;
            break;
          }
          
        }
        
        Key = '\0';
      }
      
    }
    
    /// <summary>
    /// Rebuilds FMaxExtent from zero by laying out every item in a 4096-pixel-wide area at the
    /// origin, and returns the widest cx plus 6. An empty list gives 0.
    /// </summary>
    protected internal int MaxHorizontalExtent()
    {
      TRect Rect = default(TRect);
      TRect outRect = default(TRect);
      int j;
      int index_to;
      int cx = 0;
      int cy = 0;
      int hyperLinks = 0;
      int mouseLink = 0;
      string anchorVal = null;
      string stripVal = null;
      string focusAnchor = null;
      FMaxExtent = 0;
      Rect.Right = Rect.Left + 4096;
      index_to = Items.Count;
      j = 1;
      if (j <= index_to)
        do
        {
          HTMListB.Units.HTMListB.HTMLDrawEx(Canvas, Items[j - 1], Rect, FImages, 0, 0, -1, -1, FShadowOffset, true, true, false, true, true, false, !FEllipsis, 1, FURLColor, Borland.Vcl.Units.Graphics.clNone, Borland.Vcl.Units.Graphics.clNone, FShadowColor, ref anchorVal, ref stripVal, ref focusAnchor, ref cx, ref cy, ref hyperLinks, ref mouseLink, ref outRect, FImageCache, FContainer, 0);
          if (cx + 6 > FMaxExtent)
          {
            FMaxExtent = cx + 6;
          }
          
        } while (++j <= index_to);
      return FMaxExtent;
    }
    
    /// <summary>
    /// A positive maxextent is used as the width as given; 0 requests a full rescan through
    /// MaxHorizontalExtent. Nothing happens while a BeginUpdate block is open.
    /// </summary>
    protected internal void UpdateHScrollExtent(int maxextent)
    {
      int w;
      int itemWidth;
      TRect Rect = default(TRect);
      if (FUpdateCount <= 0)
      {
        // With no items, or with horizontal scrolling off, the extent is cleared and the view
        // scrolled fully left.
        if (Items.Count <= 0 || !FScrollHorizontal)
        {
          Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_SETHORIZONTALEXTENT, 0, 0);
          Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.WM_HSCROLL, Borland.Vcl.Units.Messages.SB_LEFT, 0);
        }
        else
        {
          if (maxextent > 0)
          {
            w = maxextent;
          }
          else
          {
            w = MaxHorizontalExtent();
          }
          
          object rectObj = Rect;
          Perform(Borland.Vcl.Units.Messages.LB_GETITEMRECT, 0, ref rectObj);
          Rect = (TRect)rectObj;
          // The available width is the width of item 0's rectangle.
          itemWidth = Rect.Right - Rect.Left;
          // The counter is raised around these messages, so any nested call to this method made
          // while they are handled returns at once.
          FUpdateCount++;
          // A scroll bar is set only when content is wider than the row. Example: w = 500 and
          // itemWidth = 300 sets an extent of 500; w = 250 clears it, scrolls left and hides the
          // bar.
          if (w > itemWidth)
          {
            Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_SETHORIZONTALEXTENT, w, 0);
          }
          else
          {
            Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.LB_SETHORIZONTALEXTENT, 0, 0);
            Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Messages.WM_HSCROLL, Borland.Vcl.Units.Messages.SB_LEFT, 0);
            Borland.Vcl.Units.Windows.ShowScrollBar(Handle, Borland.Vcl.Units.Windows.SB_HORZ, false);
          }
          
          FUpdateCount--;
        }
        
      }
      
    }
    
    /// <summary>
    /// Recursive quicksort over List[Left..Right] by key DoStrip(item, FSortWithHTML), compared
    /// with AnsiCompareStr. The key is recomputed at every comparison. The pivot is the key of the
    /// middle element, so the order among equal keys is not kept.
    /// </summary>
    protected internal void QuickSortList(TStringList List, int Left, int Right)
    {
      int I;
      int J;
      string P;
      I = Left;
      J = Right;
      P = HTMListB.Units.HTMListB.DoStrip(((TStrings)List)[(Left + Right) >> 1], FSortWithHTML);
      do
      {
        while (((Borland.Vcl.Units.SysUtils.AnsiCompareStr(P, HTMListB.Units.HTMListB.DoStrip(((TStrings)List)[I], FSortWithHTML)) > 0)))
        {
          if (I < Right)
          {
            I++;
          }
          else
          {
            break;
          }
          
        }
        
        while (((Borland.Vcl.Units.SysUtils.AnsiCompareStr(P, HTMListB.Units.HTMListB.DoStrip(((TStrings)List)[J], FSortWithHTML)) < 0) && J > Left))
        {
          J--;
        }
        
        if (I <= J)
        {
          if (I != J)
          {
            // Items with equal keys are not swapped. Otherwise the string and its attached object
            // move together, so each object stays with its item.
            if ((Borland.Vcl.Units.SysUtils.AnsiCompareStr(HTMListB.Units.HTMListB.DoStrip(((TStrings)List)[I], FSortWithHTML), HTMListB.Units.HTMListB.DoStrip(((TStrings)List)[J], FSortWithHTML)) != 0))
            {
              string tmpString = ((TStrings)List)[I];
              object tmpObject = ((TStrings)List).get_Objects(I);
              ((TStrings)List)[I] = ((TStrings)List)[J];
              ((TStrings)List).set_Objects(I, ((TStrings)List).get_Objects(J));
              ((TStrings)List)[J] = tmpString;
              ((TStrings)List).set_Objects(J, tmpObject);
            }
            
          }
          
          ++I;
          --J;
        }
        
      } while (!((I > J)));
      // Recurses on the left part [Left..J] and the right part [I..Right] while each holds more
      // than one element.
      if (Left < J)
      {
        QuickSortList(List, Left, J);
      }
      
      if (I < Right)
      {
        QuickSortList(List, I, Right);
      }
      
    }
    
    /// <summary>
    /// lbOwnerDrawVariable is what makes DrawItem run and lets each row have its own height. The
    /// picture cache and the selection gradient style are created here, owned by the control and
    /// freed in Destroy.
    /// </summary>
    public THTMListBox(Component aOwner) : base(aOwner)
    {
      Style = TListBoxStyle.lbOwnerDrawVariable;
      FIsMeasuring = false;
      FURLColor = Borland.Vcl.Units.Graphics.clBlue;
      FSelectionFontColor = Borland.Vcl.Units.Graphics.clHighlightText;
      FTimerID = 0;
      FEnableBlink = false;
      FShadowColor = Borland.Vcl.Units.Graphics.clGray;
      FShadowOffset = 1;
      FOldAnchor = "";
      FScrollHorizontal = false;
      FImageCache = new PictureContainer.THTMLPictureCache();
      FLastHintPos = -1;
      DoubleBuffered = true;
      FSelectionColors = new TGradientStyle();
      FShowSelection = true;
      FAutoItemHeight = true;
      FShowFocus = true;
    }
    
    /// <summary>
    /// Frees the owned gradient style and picture cache before the inherited teardown.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        FSelectionColors.Free();
        FImageCache.Free();
        base.Destroy();
        Disposed_ = true;
      }
      
    }
    
    /// <summary>
    /// Read-only access to item text with markup removed. Out-of-range indexes raise
    /// EHTMListBoxError through GetTextItem.
    /// </summary>
    [IndexerName("TextItems")]
    [Browsable(false)]
    public string this[int index]
    {
      get
      {
        return GetTextItem(index);
      }
      
    }
    
    /// <summary>
    /// Calls nest. Only horizontal extent updates are held back; painting and row measuring go on
    /// as usual.
    /// </summary>
    public void BeginUpdate()
    {
      FUpdateCount++;
    }
    
    /// <summary>
    /// Extra calls past zero are ignored. The outermost call rebuilds the extent once.
    /// </summary>
    public void EndUpdate()
    {
      if (FUpdateCount > 0)
      {
        FUpdateCount--;
        if (FUpdateCount == 0)
        {
          UpdateHScrollExtent(0);
        }
        
      }
      
    }
    
    /// <summary>
    /// Wraps matches of HiText in every item using the "hi" tag via HiLight; DoCase is passed
    /// through. The update block makes the extent rebuild happen once at the end.
    /// </summary>
    public void HilightInList(string HiText, bool DoCase)
    {
      int i;
      BeginUpdate();
      
      {
        int index_to = Items.Count;
        i = 1;
        if (i <= index_to)
          do
          {
            Items[i - 1] = HTMListB.Units.HTMListB.HiLight(Items[i - 1], HiText, "hi", DoCase);
          } while (++i <= index_to);
      }
      
      EndUpdate();
    }
    
    /// <summary>
    /// Works on one item without an update block; Index is not range-checked here.
    /// </summary>
    public void HilightInItem(int Index, string HiText, bool DoCase)
    {
      Items[Index] = HTMListB.Units.HTMListB.HiLight(Items[Index], HiText, "hi", DoCase);
    }
    
    /// <summary>
    /// Removes "hi" tags from every item, with extent updates held until the end.
    /// </summary>
    public void UnHilightInList()
    {
      int i;
      BeginUpdate();
      
      {
        int index_to = Items.Count;
        i = 1;
        if (i <= index_to)
          do
          {
            Items[i - 1] = HTMListB.Units.HTMListB.UnHiLight(Items[i - 1], "hi");
          } while (++i <= index_to);
      }
      
      EndUpdate();
    }
    
    public void UnHilightInItem(int Index)
    {
      Items[Index] = HTMListB.Units.HTMListB.UnHiLight(Items[Index], "hi");
    }
    
    /// <summary>
    /// Same as HilightInList but with the "e" tag, so marks and highlights can be added and removed
    /// separately.
    /// </summary>
    public void MarkInList(string HiText, bool DoCase)
    {
      int i;
      BeginUpdate();
      
      {
        int index_to = Items.Count;
        i = 1;
        if (i <= index_to)
          do
          {
            Items[i - 1] = HTMListB.Units.HTMListB.HiLight(Items[i - 1], HiText, "e", DoCase);
          } while (++i <= index_to);
      }
      
      EndUpdate();
    }
    
    public void MarkInItem(int Index, string HiText, bool DoCase)
    {
      Items[Index] = HTMListB.Units.HTMListB.HiLight(Items[Index], HiText, "e", DoCase);
    }
    
    /// <summary>
    /// Removes "e" tags from every item, with extent updates held until the end.
    /// </summary>
    public void UnMarkInList()
    {
      int i;
      BeginUpdate();
      
      {
        int index_to = Items.Count;
        i = 1;
        if (i <= index_to)
          do
          {
            Items[i - 1] = HTMListB.Units.HTMListB.UnHiLight(Items[i - 1], "e");
          } while (++i <= index_to);
      }
      
      EndUpdate();
    }
    
    public void UnMarkInItem(int Index)
    {
      Items[Index] = HTMListB.Units.HTMListB.UnHiLight(Items[Index], "e");
    }
    
    /// <summary>
    /// Sets the selection colors and font color for three groups of styles; any other style leaves
    /// them unchanged. Colors go straight onto the owned gradient object, while the font color goes
    /// through its setter, which repaints.
    /// </summary>
    public void SetComponentStyle(TTMSStyle AStyle)
    {
      switch (AStyle)
      {
        case TTMSStyle.tsOffice2003Blue:
        case TTMSStyle.tsOffice2003Silver:
        case TTMSStyle.tsOffice2003Olive:
        case TTMSStyle.tsOffice2003Classic:
        {
          SelectionColors.BorderColor = Borland.Vcl.Units.Graphics.clNone;
          SelectionColors.ColorFrom = (TColor)12775167;
          SelectionColors.ColorTo = Borland.Vcl.Units.Graphics.clNone;
          SelectionColors.ColorMirrorFrom = Borland.Vcl.Units.Graphics.clNone;
          SelectionColors.ColorMirrorTo = Borland.Vcl.Units.Graphics.clNone;
          SelectionFontColor = Borland.Vcl.Units.Graphics.clBlack;
          break;
        }
        
        case TTMSStyle.tsOffice2007Luna:
        case TTMSStyle.tsOffice2007Obsidian:
        {
          SelectionColors.BorderColor = Borland.Vcl.Units.Graphics.clSilver;
          SelectionColors.ColorFrom = (TColor)15465983;
          SelectionColors.ColorTo = (TColor)11267071;
          SelectionColors.ColorMirrorFrom = (TColor)6936319;
          SelectionColors.ColorMirrorTo = (TColor)9889023;
          SelectionFontColor = Borland.Vcl.Units.Graphics.clBlack;
          break;
        }
        
        case TTMSStyle.tsWindowsXP:
        case TTMSStyle.tsWhidbey:
        {
          SelectionColors.BorderColor = Borland.Vcl.Units.Graphics.clNone;
          SelectionColors.ColorFrom = Borland.Vcl.Units.Graphics.clHighlight;
          SelectionColors.ColorTo = Borland.Vcl.Units.Graphics.clNone;
          SelectionColors.ColorMirrorFrom = Borland.Vcl.Units.Graphics.clNone;
          SelectionColors.ColorMirrorTo = Borland.Vcl.Units.Graphics.clNone;
          SelectionFontColor = Borland.Vcl.Units.Graphics.clHighlightText;
          break;
        }
      }
    }
    
    /// <summary>
    /// The properties from here on mostly re-expose inherited members unchanged, adding designer
    /// attributes. The stored_ methods forward the inherited checks that decide whether a value is
    /// saved.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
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
    
    public bool stored_Anchors()
    {
      return base.stored_Anchors();
    }
    
    public TBiDiMode BiDiMode
    {
      get
      {
        return base.BiDiMode;
      }
      
      set
      {
        base.BiDiMode = value;
      }
      
    }
    
    public bool stored_BiDiMode()
    {
      return base.stored_BiDiMode();
    }
    
    [Browsable(true)]
    public TSizeConstraints Constraints
    {
      get
      {
        return base.Constraints;
      }
      
      [param: In]
      set
      {
        base.Constraints = value;
      }
      
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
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
    
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ParentBiDiMode
    {
      get
      {
        return base.ParentBiDiMode;
      }
      
      set
      {
        base.ParentBiDiMode = value;
      }
      
    }
    
    /// <summary>
    /// Synchronized accessors lock on the control instance for each get and set.
    /// </summary>
    public TEndDragEvent OnEndDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnEndDock;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnEndDock = value;
      }
      
    }
    
    public TStartDockEvent OnStartDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnStartDock;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnStartDock = value;
      }
      
    }
    
    /// <summary>
    /// Only enables anchor lookup in CMHintShow; it has no effect on painting.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool AnchorHint
    {
      get
      {
        return FAnchorHint;
      }
      
      set
      {
        FAnchorHint = value;
      }
      
    }
    
    /// <summary>
    /// Changing it remeasures every row and repaints.
    /// </summary>
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool AutoItemHeight
    {
      get
      {
        return FAutoItemHeight;
      }
      
      [param: In]
      set
      {
        SetAutoItemHeight(value);
      }
      
    }
    
    [DefaultValue((short)1)]
    [Browsable(true)]
    public TBorderStyle BorderStyle
    {
      get
      {
        return base.BorderStyle;
      }
      
      set
      {
        base.BorderStyle = value;
      }
      
    }
    
    public TColor Color
    {
      get
      {
        return base.Color;
      }
      
      set
      {
        base.Color = value;
      }
      
    }
    
    public bool stored_Color()
    {
      return base.stored_Color();
    }
    
    [Browsable(true)]
    [DefaultValue(0)]
    public int Columns
    {
      get
      {
        return base.Columns;
      }
      
      set
      {
        base.Columns = value;
      }
      
    }
    
    public bool Ctl3D
    {
      get
      {
        return base.Ctl3D;
      }
      
      set
      {
        base.Ctl3D = value;
      }
      
    }
    
    public bool stored_Ctl3D()
    {
      return base.stored_Ctl3D();
    }
    
    [DefaultValue((short)(-12))]
    [Browsable(true)]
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
    
    [Browsable(true)]
    [DefaultValue((short)0)]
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
    
    [Browsable(true)]
    public bool Ellipsis
    {
      get
      {
        return FEllipsis;
      }
      
      [param: In]
      set
      {
        SetEllipsis(value);
      }
      
    }
    
    /// <summary>
    /// Goes through SetEnableBlink, which starts or stops the timer unless the component is
    /// loading.
    /// </summary>
    [DefaultValue((short)0)]
    [Browsable(true)]
    public bool EnableBlink
    {
      get
      {
        return FEnableBlink;
      }
      
      [param: In]
      set
      {
        SetEnableBlink(value);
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
    
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ExtendedSelect
    {
      get
      {
        return base.ExtendedSelect;
      }
      
      set
      {
        base.ExtendedSelect = value;
      }
      
    }
    
    public TFont Font
    {
      get
      {
        return base.Font;
      }
      
      set
      {
        base.Font = value;
      }
      
    }
    
    public bool stored_Font()
    {
      return base.stored_Font();
    }
    
    [DefaultValue((short)0)]
    [Browsable(true)]
    public bool HTMLHint
    {
      get
      {
        return FHTMLHint;
      }
      
      set
      {
        FHTMLHint = value;
      }
      
    }
    
    [Browsable(true)]
    public TImageList Images
    {
      get
      {
        return FImages;
      }
      
      set
      {
        SetImages(value);
      }
      
    }
    
    [DefaultValue((short)0)]
    [Browsable(true)]
    public bool IncrLookup
    {
      get
      {
        return FIncrLookup;
      }
      
      set
      {
        FIncrLookup = value;
      }
      
    }
    
    [Browsable(true)]
    [DefaultValue((short)3)]
    public TImeMode ImeMode
    {
      get
      {
        return base.ImeMode;
      }
      
      set
      {
        base.ImeMode = value;
      }
      
    }
    
    [TImeName]
    [Browsable(true)]
    public string ImeName
    {
      [return: TImeName]
      get
      {
        return base.ImeName;
      }
      
      [param: TImeName]
      set
      {
        base.ImeName = value;
      }
      
    }
    
    /// <summary>
    /// Hides the inherited ItemHeight so that setting it can remeasure rows when AutoItemHeight is
    /// off.
    /// </summary>
    [Browsable(true)]
    public int ItemHeight
    {
      get
      {
        return GetItemHeight();
      }
      
      [param: In]
      set
      {
        SetItemHeight(value);
      }
      
    }
    
    /// <summary>
    /// Enables the per-item hint tracking in MouseMove and CMHintShow.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool ItemHint
    {
      get
      {
        return FItemHint;
      }
      
      set
      {
        FItemHint = value;
      }
      
    }
    
    [Browsable(true)]
    public TStrings Items
    {
      get
      {
        return base.Items;
      }
      
      set
      {
        base.Items = value;
      }
      
    }
    
    /// <summary>
    /// Line spacing is passed to HTMLDrawEx when measuring rows and in DrawItem, so changes
    /// remeasure every row.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(0)]
    public int LineSpacing
    {
      get
      {
        return FLineSpacing;
      }
      
      [param: In]
      set
      {
        SetLineSpacing(value);
      }
      
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool MultiSelect
    {
      get
      {
        return base.MultiSelect;
      }
      
      set
      {
        base.MultiSelect = value;
      }
      
    }
    
    /// <summary>
    /// Changing it remeasures every row.
    /// </summary>
    [Browsable(true)]
    public bool Multiline
    {
      get
      {
        return FMultiLine;
      }
      
      set
      {
        SetMultiLine(value);
      }
      
    }
    
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ParentCtl3D
    {
      get
      {
        return base.ParentCtl3D;
      }
      
      set
      {
        base.ParentCtl3D = value;
      }
      
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool ParentColor
    {
      get
      {
        return base.ParentColor;
      }
      
      set
      {
        base.ParentColor = value;
      }
      
    }
    
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ParentShowHint
    {
      get
      {
        return base.ParentShowHint;
      }
      
      set
      {
        base.ParentShowHint = value;
      }
      
    }
    
    [Browsable(true)]
    public TPictureContainer PictureContainer
    {
      get
      {
        return FContainer;
      }
      
      [param: In]
      set
      {
        SetContainer(value);
      }
      
    }
    
    [Browsable(true)]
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
    
    /// <summary>
    /// Goes through SetScrollHorizontal, which recomputes or clears the extent.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool ScrollHorizontal
    {
      get
      {
        return FScrollHorizontal;
      }
      
      [param: In]
      set
      {
        SetScrollHorizontal(value);
      }
      
    }
    
    /// <summary>
    /// Only stores the flag; the change shows at the next repaint.
    /// </summary>
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ShowFocus
    {
      get
      {
        return FShowFocus;
      }
      
      set
      {
        FShowFocus = value;
      }
      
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
    
    /// <summary>
    /// The setter copies values into the owned instance rather than replacing it.
    /// </summary>
    [Browsable(true)]
    public TGradientStyle SelectionColors
    {
      get
      {
        return FSelectionColors;
      }
      
      [param: In]
      set
      {
        SetSelectionColors(value);
      }
      
    }
    
    [Browsable(true)]
    public TColor SelectionFontColor
    {
      get
      {
        return FSelectionFontColor;
      }
      
      [param: In]
      set
      {
        SetSelectionFontColor(value);
      }
      
    }
    
    [Browsable(true)]
    [DefaultValue(8421504)]
    public TColor ShadowColor
    {
      get
      {
        return FShadowColor;
      }
      
      [param: In]
      set
      {
        SetShadowColor(value);
      }
      
    }
    
    [Browsable(true)]
    public int ShadowOffset
    {
      get
      {
        return FShadowOffset;
      }
      
      [param: In]
      set
      {
        SetShadowOffset(value);
      }
      
    }
    
    /// <summary>
    /// Only stores the flag. DrawItem reads it to decide selection colors and the focus rectangle.
    /// </summary>
    [Browsable(true)]
    public bool ShowSelection
    {
      get
      {
        return FShowSelection;
      }
      
      set
      {
        FShowSelection = value;
      }
      
    }
    
    /// <summary>
    /// Hides the inherited Sorted. Setting true sorts the current items once through SetSortedEx.
    /// </summary>
    [Browsable(true)]
    public bool Sorted
    {
      get
      {
        return GetSortedEx();
      }
      
      [param: In]
      set
      {
        SetSortedEx(value);
      }
      
    }
    
    /// <summary>
    /// Only stores the flag; it takes effect at the next sort.
    /// </summary>
    [Browsable(true)]
    public bool SortWithHTML
    {
      get
      {
        return FSortWithHTML;
      }
      
      set
      {
        FSortWithHTML = value;
      }
      
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public TTabOrder TabOrder
    {
      get
      {
        return base.TabOrder;
      }
      
      set
      {
        base.TabOrder = value;
      }
      
    }
    
    [Browsable(true)]
    [DefaultValue(16711680)]
    public TColor URLColor
    {
      get
      {
        return FURLColor;
      }
      
      [param: In]
      set
      {
        SetURLColor(value);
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
    /// Event properties below forward to the inherited handlers, with the accessors locked on the
    /// instance.
    /// </summary>
    public TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnClick;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnClick = value;
      }
      
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
      return base.stored_OnClick();
    }
    
    public TNotifyEvent OnDblClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnDblClick;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnDblClick = value;
      }
      
    }
    
    public TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnDragDrop;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnDragDrop = value;
      }
      
    }
    
    public TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnDragOver;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnDragOver = value;
      }
      
    }
    
    public TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnEndDrag;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnEndDrag = value;
      }
      
    }
    
    public TNotifyEvent OnEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnEnter;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnEnter = value;
      }
      
    }
    
    public TNotifyEvent OnExit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnExit;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnExit = value;
      }
      
    }
    
    public TKeyEvent OnKeyDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnKeyDown;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnKeyDown = value;
      }
      
    }
    
    public TKeyPressEvent OnKeyPress
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnKeyPress;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnKeyPress = value;
      }
      
    }
    
    public TKeyEvent OnKeyUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnKeyUp;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnKeyUp = value;
      }
      
    }
    
    public TMouseEvent OnMouseDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnMouseDown;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnMouseDown = value;
      }
      
    }
    
    public TMouseMoveEvent OnMouseMove
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnMouseMove;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnMouseMove = value;
      }
      
    }
    
    public TMouseEvent OnMouseUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnMouseUp;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnMouseUp = value;
      }
      
    }
    
    public TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return base.OnStartDrag;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        base.OnStartDrag = value;
      }
      
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAnchorClick get_OnAnchorClick()
    {
      return FOnAnchorClick;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAnchorClick(TAnchorClick Value)
    {
      FOnAnchorClick = Value;
    }
    
    /// <summary>
    /// The control holds a single handler: adding replaces any previous one, and removing clears it
    /// only when the same delegate is passed. The same applies to the three anchor events below.
    /// </summary>
    public event TAnchorClick OnAnchorClick {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnAnchorClick(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnAnchorClick() == (object)value)
          set_OnAnchorClick(null);
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAnchorClick get_OnAnchorEnter()
    {
      return FOnAnchorEnter;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAnchorEnter(TAnchorClick Value)
    {
      FOnAnchorEnter = Value;
    }
    
    public event TAnchorClick OnAnchorEnter {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnAnchorEnter(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnAnchorEnter() == (object)value)
          set_OnAnchorEnter(null);
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAnchorClick get_OnAnchorExit()
    {
      return FOnAnchorExit;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAnchorExit(TAnchorClick Value)
    {
      FOnAnchorExit = Value;
    }
    
    public event TAnchorClick OnAnchorExit {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnAnchorExit(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnAnchorExit() == (object)value)
          set_OnAnchorExit(null);
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAnchorHintEvent get_OnAnchorHint()
    {
      return FOnAnchorHint;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAnchorHint(TAnchorHintEvent Value)
    {
      FOnAnchorHint = Value;
    }
    
    /// <summary>
    /// The handler may rewrite the hint text through its by-reference string, as CMHintShow shows.
    /// </summary>
    public event TAnchorHintEvent OnAnchorHint {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnAnchorHint(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnAnchorHint() == (object)value)
          set_OnAnchorHint(null);
      }
    }
    
    /// <summary>
    /// Always reports the packed number from GetVersionNr; values written are discarded.
    /// </summary>
    [Browsable(true)]
    public string Version
    {
      get
      {
        return GetVersion();
      }
      
      [param: In]
      set
      {
        SetVersion(value);
      }
      
    }
    
    /// <summary>
    /// Forces the static constructor of the unit class to run before this type is used, so that
    /// class's static state is ready when its drawing and markup helpers are called.
    /// </summary>
    static THTMListBox()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.HTMListB).TypeHandle);
    }
  }
}
