/*
 * Runs THTMLStaticText on a shown form, in a 300x120 control with a 20-point font, and checks
 * painting, links, keyboard link focus, anchor hints, auto-sizing, vertical alignment, mini scroll
 * arrows, markup helpers, update batching and the clearing of freed linked components. OnForm
 * waits for the first paint (HTMLHeight above 0) before the test and always closes and frees the
 * form. Shot asks the window to draw itself into a bitmap, while OnScreen reads what is really on
 * screen. Count counts the pixels that match a predicate.
 */
using System;
using System.Drawing;
using Borland.Vcl;
using HTMLText;
using PictureContainer;
using Xunit;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>THTMLStaticText's jobs in a window on a shown form.</summary>
	public class StaticTextTests
	{
		/// <summary>Two links on two lines in a 20 point font: "one" near (10, 12), "http://x.org" near (10, 45).</summary>
		const string Links = "<a href=\"one\">one</a><br><a href=\"http://x.org\">two</a>";

		static void OnForm(string html, Action<TForm, THTMLStaticText> test)
		{
			var form = new TForm(null) { Width = 400, Height = 300 };
			var text = new THTMLStaticText(form) { Parent = form, Width = 300, Height = 120 };
			text.Font.Size = 20;
			text.HTMLText.Text = html;
			form.Show();
			try
			{
				RuntimeTests.Pump(2000, () => text.HTMLHeight > 0);
				test(form, text);
			}
			finally { form.Close(); form.Free(); }
		}

		static Bitmap Shot(TWinControl c)
		{
			var b = new Bitmap(c.Width, c.Height);
			c.FWindow.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
			return b;
		}

		/// <summary>What the screen shows of c: only the parts its paints have reached.</summary>
		static Bitmap OnScreen(TWinControl c)
		{
			RuntimeTests.Pump(300, () => false);
			TPoint o = c.ClientToScreen(new TPoint(0, 0));
			var b = new Bitmap(c.Width, c.Height);
			using (var g = Graphics.FromImage(b)) g.CopyFromScreen(o.X, o.Y, 0, 0, b.Size);
			return b;
		}

		static int Count(Bitmap b, Func<Color, bool> which)
		{
			int n = 0;
			for (int x = 0; x < b.Width; x++)
				for (int y = 0; y < b.Height; y++)
					if (which(b.GetPixel(x, y))) n++;
			return n;
		}

		[Fact]
		public void RendersBevelColourAndTextGreysItWhenDisabledAndCutsItWithEllipsis()
		{
			OnForm("<b>Hello</b>", (form, text) =>
			{
				text.Color = TColor.clWhite;
				text.BevelOuter = TBevelCut.bvRaised;
				text.BevelWidth = (TBevelWidth)2;
				Bitmap b = Shot(text);
				// (150, 100) is inside the control away from the text, so it shows the white
				// Color.
				Assert.Equal(Color.White.ToArgb(), b.GetPixel(150, 100).ToArgb());
				// The bottom-right corner belongs to the raised bevel, not the white fill.
				Assert.NotEqual(Color.White.ToArgb(), b.GetPixel(299, 119).ToArgb());
				Assert.True(Count(b, c => c.R < 0x40 && c.G < 0x40 && c.B < 0x40) > 20, "black text");
				text.Enabled = false;
				b = Shot(text);
				// When disabled no near-black text is left, only 0x808080 grey.
				Assert.Equal(0, Count(b, c => c.R < 0x40 && c.G < 0x40 && c.B < 0x40));
				Assert.True(Count(b, c => c.ToArgb() == Color.FromArgb(0x80, 0x80, 0x80).ToArgb()) > 20, "grey text");
				text.HTMLText.Text = "one two three four five six seven eight nine ten";
				// Waits until the longer text has wrapped past 40 px.
				RuntimeTests.Pump(2000, () => text.HTMLHeight > 40);
				int wrapped = text.HTMLHeight;
				text.Ellipsis = true;
				RuntimeTests.Pump(2000, () => text.HTMLHeight < wrapped);
				Assert.True(text.HTMLHeight < wrapped, "one line cut with an ellipsis");
			});
		}

		[Fact]
		public void LinksRaiseClickEnterAndExitOrGoToTheShellAndHoverIsDrawn()
		{
			OnForm(Links, (form, text) =>
			{
				string clicked = null, entered = null, exited = null;
				text.OnAnchorClick += (s, a) => clicked = a;
				text.OnAnchorEnter += (s, a) => entered = a;
				text.OnAnchorExit += (s, a) => exited = a;
				text.Hover = true;
				text.HoverColor = TColor.clLime;
				text.MouseMove(0, 10, 12);
				Assert.Equal("one", entered);
				Assert.Equal(Borland.Vcl.Units.Controls.crHandPoint, text.Cursor);
				// With Hover on, the entered link is redrawn in HoverColor lime.
				Assert.True(Count(OnScreen(text), c => c.ToArgb() == Color.Lime.ToArgb()) > 20, "hover colour");
				text.MouseMove(0, 10, 45);
				Bitmap b = OnScreen(text);
				Assert.True(Count(b.Clone(new Rectangle(0, 36, 300, 24), b.PixelFormat), c => c.ToArgb() == Color.Lime.ToArgb()) > 20, "the hover follows onto the next link");
				// Lime lies only in the second line's band, so hovering follows onto the new link
				// and leaves the first.
				Assert.Equal(0, Count(b.Clone(new Rectangle(0, 0, 300, 30), b.PixelFormat), c => c.ToArgb() == Color.Lime.ToArgb()));
				text.MouseMove(0, 10, 90);
				// Moving below both lines raises the exit with an empty anchor and restores the
				// default cursor.
				Assert.Equal("", exited);
				Assert.Equal(Borland.Vcl.Units.Controls.crDefault, text.Cursor);
				text.MouseDown(TMouseButton.mbLeft, 0, 10, 12);
				Assert.Equal("one", clicked);
				clicked = null;
				text.MouseDown(TMouseButton.mbLeft, 0, 10, 45);
				Assert.Null(clicked);
				// Clicking the http link does not raise OnAnchorClick; it is opened through the
				// shell instead.
				Assert.Equal("open http://x.org", Win32Api.LastShellExecute);
			});
		}

		[Fact]
		public void ArrowKeysMoveTheFocusedLinkAndEnterOrSpaceOpensIt()
		{
			OnForm(Links, (form, text) =>
			{
				string pressed = null;
				text.OnAnchorKeypress += (s, a) => pressed = a;
				text.SetFocus();
				RuntimeTests.Pump(2000, () => text.FFocusHyperLink == 0);
				// 0x100 is WM_KEYDOWN and 39 is VK_RIGHT: the right arrow moves the focus to the
				// next link.
				TMessage key = new TWMKey { Msg = 0x100, CharCode = 39 };
				text.WndProc(ref key);
				Assert.Equal(1, text.FFocusHyperLink);
				Win32Api.LastShellExecute = null;
				char c = '\r';
				text.KeyPress(ref c);
				// Enter on the focused http link opens it through the shell.
				Assert.Equal("open http://x.org", Win32Api.LastShellExecute);
				key = new TWMKey { Msg = 0x100, CharCode = 39 };
				text.WndProc(ref key);
				// Another right arrow, past the last link, goes back to link 0.
				Assert.Equal(0, text.FFocusHyperLink);
				c = ' ';
				text.KeyPress(ref c);
				// Space on the "one" link raises OnAnchorKeypress with its href.
				Assert.Equal("one", pressed);
			});
		}

		[Fact]
		public void AnchorHintShowsTheAnchorBesideTheCursorOnlyOverALink()
		{
			OnForm(Links, (form, text) =>
			{
				text.AnchorHint = true;
				foreach (var at in new[] { new TPoint(10, 12), new TPoint(10, 90) })
				{
					var info = new THintInfo { CursorPos = at, HintStr = "plain" };
					TMessage m = new TCMHintInfo { Msg = 0xB030, HintInfo = info };
					text.WndProc(ref m);
					TPoint screen = text.ClientToScreen(at);
					Assert.Equal(at.Y == 12 ? "one" : "plain", info.HintStr);
					// Over a link the hint shows the href 10 px right of and 10 px above the
					// cursor's screen point; off a link HintStr is left alone.
					if (at.Y == 12) Assert.Equal(new TPoint(screen.X + 10, screen.Y - 10), info.HintPos);
				}
			});
		}

		[Fact]
		public void AutoSizingFitsTheTextAndVAlignmentMovesIt()
		{
			OnForm(Links, (form, text) =>
			{
				int newSizes = 0;
				text.OnNewSize += (s, w, h) => newSizes++;
				text.AutoSizeType = TAutoSizeType.asVertical;
				text.AutoSizing = true;
				RuntimeTests.Pump(2000, () => newSizes > 0);
				// asVertical sets Height to HTMLHeight plus 6 and keeps Width at 300.
				Assert.Equal(text.HTMLHeight + 6, text.Height);
				Assert.Equal(300, text.Width);
				text.AutoSizeType = TAutoSizeType.asHorizontal;
				text.Invalidate();
				RuntimeTests.Pump(2000, () => newSizes > 1);
				// After asHorizontal and a repaint, Width becomes HTMLWidth plus 6.
				Assert.Equal(text.HTMLWidth + 6, text.Width);

				text.AutoSizing = false;
				text.Width = 300;
				text.Height = 200;
				string entered = null;
				text.OnAnchorEnter += (s, a) => entered = a;
				text.VAlignment = TVAlignment.tvaBottom;
				text.MouseMove(0, 10, 190);
				// tvaBottom moves the text to the bottom of the 200 px control, so y=190 hits the
				// second link.
				Assert.Equal("http://x.org", entered);
				text.VAlignment = TVAlignment.tvaCenter;
				text.MouseMove(0, 10, 90);
				// tvaCenter puts the first line near the middle, so y=90 hits "one".
				Assert.Equal("one", entered);
			});
		}

		[Fact]
		public void MiniScrollArrowsShowForTallTextAndClicksMoveTheOffset()
		{
			OnForm(Links + "<br>3<br>4<br>5", (form, text) =>
			{
				text.MiniScroll = true;
				// Five 20-point lines overflow the 120 px control, so the down arrow shows and, at
				// offset 0, the up arrow does not.
				RuntimeTests.Pump(2000, () => text.FDownScroll);
				Assert.False(text.FUpScroll);
				text.MouseDown(TMouseButton.mbLeft, 0, 295, 115);
				text.MouseUp(TMouseButton.mbLeft, 0, 295, 115);
				// A click on the bottom-right arrow sets VOffset to 4; the top-right arrow below
				// brings it back to 0.
				Assert.Equal(4, text.VOffset);
				RuntimeTests.Pump(2000, () => text.FUpScroll);
				text.MouseDown(TMouseButton.mbLeft, 0, 295, 5);
				text.MouseUp(TMouseButton.mbLeft, 0, 295, 5);
				Assert.Equal(0, text.VOffset);
				text.Color = TColor.clWhite;
				text.BevelOuter = TBevelCut.bvRaised;
				text.BevelWidth = (TBevelWidth)4;
				text.VOffset = 20;
				Bitmap b = OnScreen(text);
				// With a 4 px bevel and VOffset 20, the top 4 rows show no strongly blue pixels,
				// so scrolled link text is not drawn over the bevel.
				Assert.Equal(0, Count(b.Clone(new Rectangle(0, 0, 280, 4), b.PixelFormat), c => c.B > c.R + 60));
			});
		}

		[Fact]
		public void TextMarkupHelpersUpdatesNotificationAndVersion()
		{
			OnForm("<b>Foo</b> bar", (form, text) =>
			{
				Assert.Equal("Foo bar", text.Text);
				text.HilightText("bar", false);
				Assert.Equal("<b>Foo</b> <hi>bar</hi>", text.HTMLText.Text.TrimEnd());
				text.UnHilightText();
				text.MarkText("O", false);
				// MarkText matches "O" case-insensitively and wraps each 'o' in its own <e>,
				// inside the <b>.
				Assert.Equal("<b>F<e>o</e><e>o</e></b> bar", text.HTMLText.Text.TrimEnd());
				text.UnMarkText();
				Assert.Equal("<b>Foo</b> bar", text.HTMLText.Text.TrimEnd());

				text.BeginUpdate();
				text.HTMLText.Text = "a<br>b<br>c";
				int before = text.HTMLHeight;
				RuntimeTests.Pump(300, () => false);
				// During BeginUpdate the new text is not laid out, so HTMLHeight keeps its old
				// value.
				Assert.Equal(before, text.HTMLHeight);
				text.EndUpdate();
				RuntimeTests.Pump(2000, () => text.HTMLHeight > before);
				// EndUpdate lets the three lines be laid out, and the height grows.
				Assert.True(text.HTMLHeight > before);

				var container = new TPictureContainer(form);
				var images = new TImageList(form);
				text.PictureContainer = container;
				text.Images = images;
				container.Free();
				images.Free();
				Assert.Null(text.PictureContainer);
				// Freeing the linked container and image list clears the control's references to
				// them.
				Assert.Null(text.Images);
				Assert.Equal("1.2.0.0", text.Version);
			});
		}
	}
}
