/*
 * Exercises THTMListBox on a shown form: items are given as HTML, and the tests read item heights
 * through LB_GETITEMHEIGHT, pixels from snapshots of the list window, and the results of mouse,
 * key and hint messages and of the markup helpers. OnForm builds the form, fills the items, shows
 * it, pumps messages so the window exists and has painted, then runs the body and closes and frees
 * the form even when an assertion fails. Snap depends on that form being the last one opened. Near
 * compares a pixel with a colour that keeps red in its low byte, as TColor does.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Borland.Vcl;
using HTMListB;
using Xunit;
using Msg = Borland.Vcl.Units.Messages;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>THTMListBox on a shown form over the stand-in's list window.</summary>
	public class ListBoxTests
	{
		/// <summary>
		/// Runs the message loop in 10 ms sleeps until ms milliseconds have passed or until returns
		/// true; with no until it always waits the full time.
		/// </summary>
		static void Pump(int ms, Func<bool> until = null)
		{
			var sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms && (until == null || !until())) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
		}

		/// <summary>Runs body on a list box at (0, 0) of a shown form, holding items.</summary>
		static void OnForm(Action<THTMListBox> body, params string[] items)
		{
			var form = new TForm(null) { Width = 240, Height = 160 };
			var lb = new THTMListBox(form) { Parent = form, Width = 220, Height = 140 };
			lb.Font.Name = "Tahoma";
			// Items are added before Show, so the first paint already covers them.
			foreach (string s in items) lb.Items.Add(s);
			form.Show();
			// Gives the window time to be created and painted before the body asks for heights or
			// pixels.
			Pump(300);
			try { body(lb); }
			finally { form.Close(); form.Free(); }
		}

		/// <summary>What the list window paints (its Paint: each item through DrawItem).</summary>
		static Bitmap Snap()
		{
			// Takes the most recently opened form, which is OnForm's form, and its first control,
			// the list window.
			var f = System.Windows.Forms.Application.OpenForms[System.Windows.Forms.Application.OpenForms.Count - 1];
			var c = f.Controls[0];
			var b = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
			return b;
		}

		static bool Near(Color c, int rgb)
		{
			// rgb keeps red in bits 0-7, green in 8-15 and blue in 16-23, so 0x0000FF is red and
			// 0xFF0000 is blue; each channel may be off by up to 39.
			return Math.Abs(c.R - (rgb & 0xFF)) < 40 && Math.Abs(c.G - ((rgb >> 8) & 0xFF)) < 40 && Math.Abs(c.B - (rgb >> 16 & 0xFF)) < 40;
		}

		/// <summary>
		/// Items.Text ends in a line break, so trimming it and turning each CRLF into '|' gives a
		/// form like "one|band".
		/// </summary>
		static string All(THTMListBox lb) { return lb.Items.Text.TrimEnd().Replace("\r\n", "|"); }

		static int H(THTMListBox lb, int i) { return lb.Perform(Msg.LB_GETITEMHEIGHT, i, 0); }

		[Fact]
		public void ItemsAreDrawnAsHtmlAndSizedToTheirMarkup()
		{
			OnForm(lb =>
			{
				// The second item holds a <br>, so it is measured as two lines and must be more
				// than 8 px taller than the one-line first item.
				Assert.True(H(lb, 1) > H(lb, 0) + 8, "two lines: a taller item");
				Bitmap b = Snap();
				int red = 0;
				// Counts red pixels in the left 60 columns of the first item's rows, where its
				// <font color="clred"> text is drawn.
				for (int x = 0; x < 60; x++) for (int y = 0; y < H(lb, 0); y++) if (Near(b.GetPixel(x, y), 0x0000FF)) red++;
				Assert.True(red > 10, "the <font> colour is drawn");
				int h1 = H(lb, 1);
				lb.LineSpacing = 10;
				// LineSpacing is added to the measured height, so the two-line item grows by at
				// least 10.
				Assert.True(H(lb, 1) >= h1 + 10);
				// With AutoItemHeight off every item takes ItemHeight, even the three-line item
				// inserted below.
				lb.AutoItemHeight = false;
				lb.ItemHeight = 30;
				Assert.Equal(30, H(lb, 0));
				Assert.Equal(30, H(lb, 1));
				lb.Items.Insert(0, "one<br>two<br>three");
				Assert.Equal(30, H(lb, 0));
			}, "<font color=\"clred\"><b>Red</b></font>", "one<br>two");
		}

		[Fact]
		public void EllipsisKeepsALongItemOnOneLine()
		{
			string lng = "a rather long item that cannot fit on a single line of this list box";
			OnForm(lb =>
			{
				// Without Ellipsis the long item wraps over several lines in the 220 px box.
				int wrapped = H(lb, 0);
				lb.Ellipsis = true;
				lb.Items.Add(lng);
				// The same text added after Ellipsis is turned on is measured as one line, so it
				// is shorter.
				Assert.True(H(lb, 1) < wrapped);
			}, lng);
		}

		[Fact]
		public void PicturesFromTheImagesAndTheContainerSizeTheItem()
		{
			OnForm(lb =>
			{
				int plain = H(lb, 0);
				var il = new TImageList(null) { Width = 40, Height = 40 };
				// One blank 40x40 bitmap becomes image 0, which the first item's <img src="0">
				// names.
				il.Add(new TBitmap { Width = 40, Height = 40 }, null);
				lb.Images = il;
				// Assigning Images remeasures the item to at least 40; plain under 40 shows the
				// growth comes from the image.
				Assert.True(H(lb, 0) >= 40 && plain < 40);
				var pc = new PictureContainer.TPictureContainer(null);
				PictureContainer.TPictureItem it = pc.Items.Add();
				it.Name = "p";
				// GetTempFileName creates a file, and appending ".png" gives a fresh path for the
				// 50x50 picture.
				string f = System.IO.Path.GetTempFileName() + ".png";
				using (var bmp = new Bitmap(50, 50)) bmp.Save(f, System.Drawing.Imaging.ImageFormat.Png);
				it.Picture.LoadFromFile(f);
				lb.PictureContainer = pc;
				// The second item's <img src="p"> is sized from the container's 50x50 picture
				// named "p".
				Assert.True(H(lb, 1) >= 50);
			}, "<img src=\"0\"> a", "<img src=\"p\"> b");
		}

		[Fact]
		public void SelectionIsDrawnInTheGradientWithTheSelectionFontColor()
		{
			OnForm(lb =>
			{
				lb.SelectionColors.ColorFrom = TColor.clRed;
				lb.SelectionColors.ColorTo = TColor.clBlue;
				// With no border, the pixel at x=1 shows the gradient itself.
				lb.SelectionColors.BorderColor = TColor.clNone;
				lb.ItemIndex = 0;
				Bitmap b = Snap();
				int y = H(lb, 0) / 2;
				Assert.True(Near(b.GetPixel(1, y), 0x0000FF), "ColorFrom at the start: " + b.GetPixel(1, y));
				// x=210 lies near the right end of the 220 px box, where the gradient has reached
				// ColorTo, blue.
				Assert.True(Near(b.GetPixel(210, y), 0xFF0000), "ColorTo at the end: " + b.GetPixel(210, y));
				lb.SetComponentStyle(AdvStyleIF.TTMSStyle.tsOffice2007Luna);
				b = Snap();
				// After the style change the selected item's top and bottom rows take two
				// different colours.
				Assert.True(Near(b.GetPixel(100, 2), 15465983) && Near(b.GetPixel(100, H(lb, 0) - 3), 9889023), "the mirror halves");
				int blue = 0;
				for (int x = 0; x < 100; x++) for (int row = 0; row < H(lb, 0); row++) if (Near(b.GetPixel(x, row), 0xFF0000)) blue++;
				// The first item's text is clblue; no blue pixels in its left half means the
				// selection font colour replaced the <font> colour.
				Assert.True(blue == 0, "a FONT color gives way to the selection font colour: " + blue);
				lb.ShowSelection = false;
				Assert.True(Near(Snap().GetPixel(100, 2), 0xFFFFFF), "ShowSelection off");
			}, "<font color=\"clblue\">first</font>", "second");
		}

		[Fact]
		public void MultiSelectDrawsEachSelectedItemAndShowFocusTheFocusRectangle()
		{
			OnForm(lb =>
			{
				lb.MultiSelect = true;
				lb.set_Selected(0, true);
				lb.set_Selected(2, true);
				Bitmap b = Snap();
				int sel = Borland.Vcl.Units.Graphics.ColorToRGB(TColor.clHighlight);
				// Row 2 of items 0, 1 and 2: only items 0 and 2, the selected ones, carry the
				// highlight colour.
				Assert.True(Near(b.GetPixel(100, 2), sel) && !Near(b.GetPixel(100, H(lb, 0) + 2), sel) && Near(b.GetPixel(100, H(lb, 0) * 2 + 2), sel));
				lb.SetFocus();
				// Waits up to a second for focus, so the focus rectangle check runs with the
				// control focused.
				Pump(1000, () => lb.Focused());
				lb.ItemIndex = 1;
				// Counts non-white pixels along the first row of item 1 (y = H(lb, 0)), where the
				// top edge of a focus rectangle falls.
				Func<int> dots = () => { Bitmap f = Snap(); int n = 0; for (int x = 0; x < 200; x++) if (!Near(f.GetPixel(x, H(lb, 0)), 0xFFFFFF)) n++; return n; };
				Assert.True(dots() > 20, "the focus rectangle on the focused item");
				lb.ShowFocus = false;
				Assert.Equal(0, dots());
			}, "a", "b", "c");
		}

		[Fact]
		public void ClickingALinkCallsOnAnchorClickOrTheShell()
		{
			OnForm(lb =>
			{
				string got = null;
				lb.OnAnchorClick += (s, i, a) => got = i + ":" + a;
				// y = H(lb, 0) + 5 lands in item 1 and x=8 on its link, so the handler gets index
				// 1 and href "two".
				lb.MouseDown(TMouseButton.mbLeft, 0, 8, H(lb, 0) + 5);
				Assert.Equal("1:two", got);
				lb.MouseDown(TMouseButton.mbLeft, 0, 8, 5);
				// Item 0's http href ends in a shell open, read back from
				// Win32Api.LastShellExecute as verb and target.
				Assert.Equal("open http://x.org/", Win32Api.LastShellExecute);
			}, "<a href=\"http://x.org/\">web</a>", "<a href=\"two\">link</a> text");
		}

		[Fact]
		public void MovingOverALinkEntersShowsTheHandAndExits()
		{
			OnForm(lb =>
			{
				string log = "";
				lb.OnAnchorEnter += (s, i, a) => log += "enter " + a + ";";
				lb.OnAnchorExit += (s, i, a) => log += "exit " + a + ";";
				// x=8 is over the link text, so the anchor is entered and the cursor becomes the
				// hand.
				lb.MouseMove(0, 8, 5);
				Assert.Equal(TCursor.crHandPoint, lb.Cursor);
				// x=150 is past the link on the same row; the exit is logged once and the cursor
				// is restored.
				lb.MouseMove(0, 150, 5);
				Assert.Equal("enter a;exit a;", log);
				Assert.NotEqual(TCursor.crHandPoint, lb.Cursor);
			}, "<a href=\"a\">link</a> and then some text");
		}

		static string Hint(THTMListBox lb, int x, int y)
		{
			// HintStr starts as "own", so getting "own" back means the list box left the hint
			// alone.
			var info = new THintInfo { HintStr = "own", CursorPos = new TPoint(x, y) };
			object o = info;
			lb.Perform(Msg.CM_HINTSHOW, 0, ref o);
			return info.HintStr;
		}

		[Fact]
		public void HintsShowTheAnchorOrTheItemsText()
		{
			OnForm(lb =>
			{
				Assert.Equal("own", Hint(lb, 8, 5));
				lb.AnchorHint = true;
				// With AnchorHint on, a point over the link gives its href "a".
				Assert.Equal("a", Hint(lb, 8, 5));
				lb.OnAnchorHint += (object s, int i, ref string a) => a = i + "-" + a;
				// OnAnchorHint may rewrite the text: index 0 and href "a" give "0-a".
				Assert.Equal("0-a", Hint(lb, 8, 5));
				Assert.Equal("own", Hint(lb, 150, 5));
				lb.ItemHint = true;
				// ItemHint gives the item's plain text, tags dropped, when the point is not over a
				// link.
				Assert.Equal("link and text", Hint(lb, 150, 5));
				// y=130 is below the only item, so there is no item to hint.
				Assert.Equal("own", Hint(lb, 150, 130));
			}, "<a href=\"a\">link</a> and <b>text</b>");
		}

		[Fact]
		public void TypingWithIncrLookupSelectsTheFirstMatchingItem()
		{
			OnForm(lb =>
			{
				char c = 'b';
				lb.KeyPress(ref c);
				// Without IncrLookup a typed letter selects nothing.
				Assert.Equal(-1, lb.ItemIndex);
				lb.IncrLookup = true;
				foreach (char k in "BE") { c = k; lb.KeyPress(ref c); }
				// "BE" is matched case-insensitively against the plain text, tags ignored, so
				// "beta" at index 2 wins over "bravo".
				Assert.Equal(2, lb.ItemIndex);
				// DoEnter starts a new lookup, so a single 'b' selects the first match, "bravo" at
				// index 1.
				lb.DoEnter();
				c = 'b';
				lb.KeyPress(ref c);
				Assert.Equal(1, lb.ItemIndex);
			}, "<b>alpha</b>", "<i>bravo</i>", "<u>beta</u>");
		}

		[Fact]
		public void TextItemsGivesPlainTextAndRaisesOutOfRange()
		{
			OnForm(lb =>
			{
				// The indexer gives the item's text with its tags stripped.
				Assert.Equal("bold and link", lb[0]);
				// Index 1 is past the only item, so it throws EHTMListBoxError.
				Assert.Throws<EHTMListBoxError>(() => lb[1]);
			}, "<b>bold</b> and <a href=\"x\">link</a>");
		}

		[Fact]
		public void SortedOrdersByPlainTextOrByMarkup()
		{
			OnForm(lb =>
			{
				lb.Sorted = true;
				// Sorting by plain text gives a, b, c whatever the tags.
				Assert.Equal("<i>a</i>|<b>b</b>|<u>c</u>", All(lb));
				lb.SortWithHTML = true;
				lb.Sorted = true;
				// Setting Sorted again with SortWithHTML resorts by raw markup: "<b" before "<i"
				// before "<u".
				Assert.Equal("<b>b</b>|<i>a</i>|<u>c</u>", All(lb));
			}, "<u>c</u>", "<b>b</b>", "<i>a</i>");
		}

		[Fact]
		public void HilightAndMarkWrapTheTextAndUnDoIt()
		{
			OnForm(lb =>
			{
				lb.ItemIndex = 1;
				lb.HilightInList("an", false);
				Assert.True(lb.get_Selected(1), "the item stays selected");
				// "an" inside "band" is wrapped in <hi>.
				Assert.Equal("b<hi>an</hi>d", lb.Items[1]);
				lb.UnHilightInList();
				lb.MarkInItem(0, "ne", false);
				// MarkInItem wraps "ne" in item 0 with <e>.
				Assert.Equal("o<e>ne</e>|band", All(lb));
				lb.UnMarkInItem(0);
				lb.HilightInItem(1, "b", false);
				lb.MarkInList("d", false);
				lb.UnHilightInItem(1);
				lb.UnMarkInList();
				// Each Un call removes only its own tag, so the items are back to their plain
				// text.
				Assert.Equal("one|band", All(lb));
			}, "one", "band");
		}

		[Fact]
		public void ScrollHorizontalSetsTheExtentOfTheWidestItemAfterEndUpdate()
		{
			string wide = "<b>" + new string('W', 60) + "</b>";
			OnForm(lb =>
			{
				lb.ScrollHorizontal = true;
				int ext = lb.Perform(Msg.LB_GETHORIZONTALEXTENT, 0, 0);
				// Sixty bold 'W's give an extent wider than 300.
				Assert.True(ext > 300, "extent " + ext);
				lb.BeginUpdate();
				lb.Items.Clear();
				lb.Items.Add("short");
				// Inside BeginUpdate the extent is not recomputed, even with the wide item gone.
				Assert.Equal(ext, lb.Perform(Msg.LB_GETHORIZONTALEXTENT, 0, 0));
				lb.EndUpdate();
				// EndUpdate recomputes it, and with only "short" left it reads 0.
				Assert.Equal(0, lb.Perform(Msg.LB_GETHORIZONTALEXTENT, 0, 0));
			}, "short", wide);
		}

		[Fact]
		public void EnableBlinkRunsTheTimerAndVersionReads190()
		{
			OnForm(lb =>
			{
				lb.SetComponentStyle(AdvStyleIF.TTMSStyle.tsOffice2007Luna);
				lb.ItemIndex = 1;
				lb.EnableBlink = true;
				TPoint o = lb.ClientToScreen(new TPoint(0, 0));
				int on = 0, off = 0;
				using (var b = new Bitmap(60, 12))
				using (var g = Graphics.FromImage(b))
					for (int t = 0; t < 20; t++)
					{
						Pump(100);
						g.CopyFromScreen(o.X, o.Y, 0, 0, b.Size);
						int dark = 0;
						// A sample with more than 10 pixels whose green is under 100 counts as the
						// first item's blink text shown; one with none counts as hidden.
						for (int x = 0; x < 60; x++) for (int y = 0; y < 12; y++) if (b.GetPixel(x, y).G < 100) dark++;
						if (dark > 10) on++; else if (dark == 0) off++;
					}
				Assert.True(lb.FTimerCount >= 10 && on > 0 && off > 0, "on the timer the <BLINK> text shows and hides: " + on + "/" + off);
				using (var b = new Bitmap(1, 1))
				using (var g = Graphics.FromImage(b))
				{
					// A point 3 px above the bottom of item 1, the selected one, near its right
					// end.
					TPoint p = lb.ClientToScreen(new TPoint(200, H(lb, 0) + H(lb, 1) - 3));
					g.CopyFromScreen(p.X, p.Y, 0, 0, b.Size);
					Assert.True(Near(b.GetPixel(0, 0), 9889023), "a selected item keeps its gradient while it blinks: " + b.GetPixel(0, 0));
				}
				lb.EnableBlink = false;
				Assert.Equal("1.9.0.0", lb.Version);
			}, "<blink>blink</blink>", "x <blink>blinking</blink>");
		}
	}
}
