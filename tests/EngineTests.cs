/*
 * Tests the HTML drawing engine by rendering markup onto a new TBitmap through Draw, which passes
 * the options to HTMLDrawEx and collects its out values in a Run. Expected sizes come from
 * Measure, a second canvas with the same font, so widths and the line height Line are in the
 * engine's own units. Colours are checked by counting pixels Near a wanted colour, and pictures
 * come from PNG files written by Picture; only a picture cache passed in lasts across Draw calls.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using Borland.Vcl;
using PictureContainer;
using Xunit;
using Engine = HTMListB.Units.HTMListB;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>
	/// HTMLDrawEx (through HTMLDrawLine) on a bitmap's canvas: sizes, links, hit tests, the focus
	/// link and plain text for each tag, and what the tags draw.
	/// </summary>
	public class EngineTests
	{
		/// <summary>
		/// Colours apart from the black text, white background and blue links, so counting their
		/// pixels finds only the hover fill or the shadow.
		/// </summary>
		const TColor HoverBack = TColor.clLime, HoverFore = TColor.clRed, Shadow = TColor.clFuchsia;

		/// <summary>What one HTMLDrawEx call gave back, with the bitmap it drew on.</summary>
		sealed class Run
		{
			public TBitmap Bmp;
			public bool Over;
			public string Anchor = "", Strip = "", Focus = "";
			/// <summary>
			/// X and Y receive the size the text takes (one plain line gives Y = Line + 2), Links
			/// the number of links, MouseLink the index of the link under the hit-test point and
			/// Hover its rectangle.
			/// </summary>
			public int X, Y, Links, MouseLink;
			public TRect Hover;
		}

		/// <summary>Draws s at (0, 0, w, h) on a white bitmap in black 10-point Tahoma. With hit, it
		/// hit-tests the point x, y instead (CheckHotSpot).</summary>
		static Run Draw(string s, int w = 300, int h = 100, bool hit = false, int x = 0, int y = 0, int focus = -1,
			int hover = -1, bool wrap = true, bool blink = true, TPictureContainer pc = null, THTMLPictureCache ic = null)
		{
			var r = new Run { Bmp = new TBitmap { Width = w, Height = h } };
			TCanvas c = Canvas(r.Bmp);
			// Hover drawing is turned on only when a hover index is given; clBlue is the link
			// colour the link tests count, and the three constants go in as hover background,
			// hover text and shadow colours.
			r.Over = Engine.HTMLDrawEx(c, s, new TRect(0, 0, w, h), null, x, y, focus, hover, 2, hit, false, false, false, blink,
				hover >= 0, wrap, 1.0, TColor.clBlue, HoverBack, HoverFore, Shadow, ref r.Anchor, ref r.Strip, ref r.Focus,
				ref r.X, ref r.Y, ref r.Links, ref r.MouseLink, ref r.Hover, ic, pc, 0);
			return r;
		}

		static TCanvas Canvas(TBitmap b)
		{
			TCanvas c = b.Canvas;
			c.Font.Name = "Tahoma";
			c.Font.Size = 10;
			c.Font.Color = TColor.clBlack;
			c.Brush.Color = TColor.clWhite;
			return c;
		}

		/// <summary>The canvas that measures as Draw's does.</summary>
		static readonly TCanvas Measure = Canvas(new TBitmap { Width = 10, Height = 10 });
		/// <summary>
		/// Height of one text line in the test font; n lines come out as n * Line + 2 in these
		/// tests.
		/// </summary>
		static int Line { get { return Measure.TextHeight("gh"); } }

		static bool Near(TColor c, TColor want)
		{
			// Each 8-bit channel may differ by at most 48, so anti-aliased edge pixels still
			// count: red 255 against 220 is near, against 200 it is not. ColorToRGB first turns
			// system colours such as clHighlight into RGB.
			int a = Borland.Vcl.Units.Graphics.ColorToRGB(c), b = Borland.Vcl.Units.Graphics.ColorToRGB(want);
			for (int shift = 0; shift < 24; shift += 8)
				if (Math.Abs(((a >> shift) & 0xFF) - ((b >> shift) & 0xFF)) > 48) return false;
			return true;
		}

		/// <summary>How many pixels of columns left to right (exclusive) are near colour want.</summary>
		static int Pixels(Run r, TColor want, int left = 0, int right = int.MaxValue)
		{
			int n = 0;
			for (int y = 0; y < r.Bmp.Height; y++)
				for (int x = left; x < Math.Min(right, r.Bmp.Width); x++)
					if (Near(r.Bmp.Canvas.get_Pixels(x, y), want)) n++;
			return n;
		}

		static string Picture(int w, int h)
		{
			// A new GUID per call keeps the names apart; the file is filled red so a drawn picture
			// shows as red pixels.
			string path = Path.Combine(Path.GetTempPath(), "engine" + Guid.NewGuid().ToString("N") + ".png");
			using (var b = new System.Drawing.Bitmap(w, h))
			{
				using (var g = System.Drawing.Graphics.FromImage(b)) g.Clear(System.Drawing.Color.Red);
				b.Save(path, ImageFormat.Png);
			}
			return path;
		}

		// Sizes and plain text

		[Fact]
		public void PlainTextGivesItsWidthOneLineAndItsText()
		{
			Run r = Draw("Hello &amp; bye");
			Assert.Equal(Measure.TextWidth("Hello & bye"), r.X);
			Assert.Equal(Line + 2, r.Y);
			Assert.Equal("Hello & bye", r.Strip);
			Assert.Equal(0, r.Links);
		}

		[Fact]
		public void BoldItalicAndUnderlineChangeTheFontButNotTheText()
		{
			Run r = Draw("<B>Hello</B> <I>it</I> <U>u</U>");
			Assert.True(r.X > Draw("Hello it u").X);
			Assert.Equal("Hello it u", r.Strip);
		}

		[Fact]
		public void FontSizeMakesTheLineTallerAndFaceAndSizeEndWithTheTag()
		{
			Run big = Draw("a<FONT face=\"Arial\" size=\"20\">B</FONT>c");
			Assert.True(big.Y > Line + 2);
			// Adding "c" after </FONT> widens the result by exactly c's width in the base font, so
			// both face and size ended with the tag.
			Assert.Equal(big.X, Draw("a<FONT face=\"Arial\" size=\"20\">B</FONT>").X + Measure.TextWidth("c"));
		}

		[Fact]
		public void FontColourComesFromHexOrFromAName()
		{
			Assert.True(Pixels(Draw("<FONT size=\"20\" color=\"#FF0000\"><B>MMM</B></FONT>"), TColor.clRed) > 20);
			Assert.True(Pixels(Draw("<FONT size=\"20\" color=\"clblue\"><B>MMM</B></FONT>"), TColor.clBlue) > 20);
		}

		[Fact]
		public void FontBgcolorFillsBehindItsText()
		{
			Run r = Draw("<FONT bgcolor=\"#FFFF00\">text</FONT> after");
			// More than half the area of "text" must be yellow, and nothing from two pixels past
			// "text " on, so the fill stops with the tag.
			Assert.True(Pixels(r, TColor.clYellow) > Measure.TextWidth("text") * Line / 2);
			Assert.Equal(0, Pixels(r, TColor.clYellow, Measure.TextWidth("text ") + 2));
		}

		[Fact]
		public void SubAndSupScriptsAddHeightToTheLine()
		{
			Assert.True(Draw("a<SUP>2</SUP>").Y > Line + 2);
			Assert.True(Draw("a<SUB>2</SUB>").Y > Line + 2);
			Assert.Equal("a2", Draw("a<SUB>2</SUB>").Strip);
		}

		[Fact]
		public void ShadDrawsAShadowInShadowColour()
		{
			Assert.True(Pixels(Draw("<FONT size=\"20\"><B><SHAD>MMM</SHAD></B></FONT>"), Shadow) > 20);
			Assert.Equal(0, Pixels(Draw("<FONT size=\"20\"><B>MMM</B></FONT>"), Shadow));
		}

		[Fact]
		public void BlinkTextKeepsItsPlaceButShowsOnlyWhileBlinkIsOn()
		{
			Run off = Draw("<FONT size=\"20\"><B><BLINK>MMM</BLINK></B></FONT>", blink: false);
			Run on = Draw("<FONT size=\"20\"><B><BLINK>MMM</BLINK></B></FONT>", blink: true);
			Assert.Equal(on.X, off.X);
			Assert.Equal(0, Pixels(off, TColor.clBlack));
			Assert.True(Pixels(on, TColor.clBlack) > 20);
		}

		[Fact]
		public void HiddenTextTakesNoRoomAndIsNotInThePlainText()
		{
			Run r = Draw("a<Z>hidden<BR>text</Z>b");
			Assert.Equal(Measure.TextWidth("a") + Measure.TextWidth("b"), r.X);
			Assert.Equal(Line + 2, r.Y);
			Assert.Equal("ab", r.Strip);
		}

		[Fact]
		public void HiAndEGiveTwoDifferentLooks()
		{
			Run hi = Draw("<hi>found</hi>"), mark = Draw("<e>found</e>");
			Assert.True(Pixels(hi, TColor.clHighlight) > 50);
			Assert.True(Pixels(mark, TColor.clYellow) > 50);
			Assert.Equal(0, Pixels(hi, TColor.clYellow));
			Assert.Equal("found", hi.Strip);
		}

		[Fact]
		public void UnknownTagsAreSkipped()
		{
			Run r = Draw("<FOO bar=\"1\">a</FOO>");
			Assert.Equal(Measure.TextWidth("a"), r.X);
			Assert.Equal("a", r.Strip);
		}

		// Links

		[Fact]
		public void LinksAreCountedAndDrawnInURLColourUnderlined()
		{
			Run r = Draw("<FONT size=\"20\"><B><A href=\"one\">MMM</A> and <A href=\"two\">two</A></B></FONT>");
			Assert.Equal(2, r.Links);
			Assert.True(Pixels(r, TColor.clBlue) > 20);
			Assert.Equal("MMM and two", r.Strip);
		}

		[Fact]
		public void TheAnchorUnderThePointIsFound()
		{
			const string s = "go <A href=\"first\">here</A> or <A href=\"second\">there</A>";
			// Five pixels into "there", the point lies in the second link, index 1; x 3 lies in
			// the plain "go", and Line * 3 is below the only line.
			int x = Measure.TextWidth("go here or ") + 5;
			Run r = Draw(s, hit: true, x: x, y: Line / 2);
			Assert.True(r.Over);
			Assert.Equal("second", r.Anchor);
			Assert.Equal(1, r.MouseLink);
			Assert.True(r.Hover.Left <= x && x < r.Hover.Right);
			Assert.False(Draw(s, hit: true, x: 3, y: Line / 2).Over);
			Assert.False(Draw(s, hit: true, x: x, y: Line * 3).Over);
		}

		[Fact]
		public void TheFocusLinkGivesItsAnchor()
		{
			Run r = Draw("<A href=\"first\">a</A> <A href=\"second\">b</A>", focus: 1);
			Assert.Equal("second", r.Focus);
			Assert.Equal("", Draw("<A href=\"first\">a</A>").Focus);
		}

		[Fact]
		public void TheHoverLinkIsDrawnInHoverColours()
		{
			Run r = Draw("<A href=\"a\">one</A> <A href=\"b\">two</A>", hover: 1);
			// Counting from where "two" starts finds the fill of the second link, hover index 1;
			// with no hover index there is none.
			Assert.True(Pixels(r, HoverBack, Measure.TextWidth("one ")) > 50);
			Assert.Equal(0, Pixels(Draw("<A href=\"a\">one</A> <A href=\"b\">two</A>"), HoverBack));
		}

		[Fact]
		public void ALinkGoesOnOverALineBreak()
		{
			const string s = "<A href=\"long\">aaa<BR>bbb</A>";
			// The point lies inside "bbb" on the second line, yet it gives the one link's anchor
			// and index 0, and that link counts once.
			Assert.Equal("long", Draw(s, hit: true, x: 5, y: Line + Line / 2).Anchor);
			Assert.Equal(0, Draw(s, hit: true, x: 5, y: Line + Line / 2).MouseLink);
			Assert.Equal(1, Draw(s).Links);
		}

		// Lines, paragraphs and lists

		[Fact]
		public void BrBreaksTheLine()
		{
			Run r = Draw("first<BR>second");
			Assert.Equal(2 * Line + 2, r.Y);
			Assert.Equal(Math.Max(Measure.TextWidth("first"), Measure.TextWidth("second")), r.X);
			Assert.Equal("first\r\nsecond", r.Strip);
		}

		[Fact]
		public void HrDrawsARuleOnALineOfItsOwn()
		{
			Run r = Draw("a<HR>b");
			// The rule takes a line of its own, three lines in all; x 250, far right of any text,
			// in the middle of the second line is the rule's black.
			Assert.Equal(3 * Line + 2, r.Y);
			Assert.Equal(Math.Max(Measure.TextWidth("a"), Measure.TextWidth("b")), r.X);
			Assert.Equal(TColor.clBlack, r.Bmp.Canvas.get_Pixels(250, 2 * Line - Line / 2));
			Assert.Equal("a\r\nb", r.Strip);
		}

		[Fact]
		public void WordWrapBreaksAtSpacesAndKeepsThePlainText()
		{
			// The box fits "abc abc" with 4 pixels to spare, so five words wrap as 2, 2 and 1 into
			// three lines, and the plain text keeps its single spaces.
			int w = Measure.TextWidth("abc abc") + 4;
			Run r = Draw("abc abc abc abc abc", w: w);
			Assert.Equal(3 * Line + 2, r.Y);
			Assert.Equal(Measure.TextWidth("abc abc"), r.X);
			Assert.Equal("abc abc abc abc abc", r.Strip);
		}

		[Fact]
		public void WithoutWordWrapTheLineIsCutWithAnEllipsis()
		{
			int w = Measure.TextWidth("alpha beta") + 4;
			Run r = Draw("alpha beta gamma <B>delta</B><BR>next", w: w, wrap: false);
			Assert.Equal(2 * Line + 2, r.Y);
			// Without wrap the first line is cut at the box, giving X = w - 1; the cut words stay
			// in the plain text and BR still starts a second line.
			Assert.Equal(w - 1, r.X);
			Assert.Equal("alpha beta gamma delta\r\nnext", r.Strip);
		}

		[Fact]
		public void ParagraphsAlignTheirLines()
		{
			const string s = "<P align=\"center\"><A href=\"c\">mid</A></P>";
			// The box is 300 wide: x 150 is its centre, where the centred link lies, x 5 is left
			// of it, and x 296 lies inside the right-aligned link.
			Assert.True(Draw(s, hit: true, x: 150, y: Line / 2).Over);
			Assert.False(Draw(s, hit: true, x: 5, y: Line / 2).Over);
			Assert.True(Draw("<P align=\"right\"><A href=\"r\">end</A></P>", hit: true, x: 296, y: Line / 2).Over);
			// The paragraph ends its line and adds no empty line.
			Assert.Equal(2 * Line + 2, Draw("<P align=\"center\">a</P>b").Y);
			Assert.Equal(Line + 2, Draw(s).Y);
		}

		[Fact]
		public void ParagraphBgcolorFillsTheWholeLine()
		{
			Run r = Draw("<P bgcolor=\"#00FF00\">a</P>");
			// x 290 lies far right of "a": lime there on the first line shows the fill spans the
			// line, and none at Line + 4 shows it ends with it.
			Assert.True(Near(r.Bmp.Canvas.get_Pixels(290, Line / 2), TColor.clLime));
			Assert.False(Near(r.Bmp.Canvas.get_Pixels(290, Line + 4), TColor.clLime));
		}

		[Fact]
		public void IndMovesTheFollowingLinesRight()
		{
			Run r = Draw("<IND x=\"40\"><A href=\"i\">text</A><BR>i");
			// The indent of 40 holds for the next line too; X is the indent plus the wider line,
			// "text", and x 43 falls just inside the indented link, x 10 inside the indent.
			Assert.Equal(40 + Measure.TextWidth("text"), r.X);
			Assert.True(Draw("<IND x=\"40\"><A href=\"i\">text</A>", hit: true, x: 43, y: Line / 2).Over);
			Assert.False(Draw("<IND x=\"40\"><A href=\"i\">text</A>", hit: true, x: 10, y: Line / 2).Over);
		}

		[Fact]
		public void UnorderedItemsGetABulletAndAreLinesOfTheirOwn()
		{
			Run r = Draw("<UL><LI>a<LI>b</UL>after");
			Assert.Equal(3 * Line + 2, r.Y);
			// The bullet takes Line pixels before the item, and black pixels within those first
			// Line columns show it is drawn.
			Assert.Equal(Line + Measure.TextWidth("b"), Draw("<UL><LI>b</UL>").X);
			Assert.True(Pixels(Draw("<UL><LI>b</UL>"), TColor.clBlack, 0, Line) > 0);
		}

		[Fact]
		public void OrderedItemsAreNumbered()
		{
			Assert.Equal(Measure.TextWidth("1. ") + Measure.TextWidth("one"), Draw("<OL><LI>one</OL>").X);
			Assert.Equal(Math.Max(Measure.TextWidth("1. ") + Measure.TextWidth("a"), Measure.TextWidth("2. ") + Measure.TextWidth("b")), Draw("<OL><LI>a<LI>b</OL>").X);
		}

		[Fact]
		public void WrappedLinesOfAnItemStartAfterItsBullet()
		{
			// The width is the bullet plus "aaa" plus 4 pixels, so "aaa bbb" wraps after aaa; on
			// the second line x 2 is in the bullet's column and misses the link, while Line + 3
			// hits "bbb".
			int w = Line + Measure.TextWidth("aaa") + 4;
			const string s = "<UL><LI><A href=\"x\">aaa bbb</A></UL>";
			Assert.Equal(2 * Line + 2, Draw(s, w: w).Y);
			Assert.False(Draw(s, w: w, hit: true, x: 2, y: Line + Line / 2).Over);
			Assert.True(Draw(s, w: w, hit: true, x: Line + 3, y: Line + Line / 2).Over);
		}

		// Images

		[Fact]
		public void AContainerPictureIsFoundByNameAndSetsTheLineHeight()
		{
			var pc = new TPictureContainer(null);
			TPictureItem item = pc.Items.Add();
			item.Name = "pic";
			item.Picture.LoadFromFile(Picture(30, 40));
			Run r = Draw("<IMG src=\"pic\">x", pc: pc);
			Assert.Equal(30 + Measure.TextWidth("x"), r.X);
			Assert.Equal(40 + 2, r.Y);
			Assert.Equal(TColor.clRed, r.Bmp.Canvas.get_Pixels(15, 20));
			Assert.Equal(Measure.TextWidth("x"), Draw("<IMG src=\"nothing\">x", pc: pc).X);
		}

		[Fact]
		public void AFilePictureIsLoadedIntoTheCacheOnce()
		{
			var ic = new THTMLPictureCache();
			string s = "<IMG src=\"file://" + Picture(20, 10) + "\">";
			Assert.Equal(20, Draw(s, ic: ic).X);
			Draw(s, ic: ic);
			Assert.Equal(1, ic.Count);
		}

		[Fact]
		public void AnImageInALinkIsAHotspot()
		{
			var pc = new TPictureContainer(null);
			TPictureItem item = pc.Items.Add();
			item.Name = "pic";
			item.Picture.LoadFromFile(Picture(30, 40));
			// (10, 3) lies inside the 30 pixel wide picture, x 40 beyond it.
			Run r = Draw("<A href=\"img\"><IMG src=\"pic\"></A>", hit: true, x: 10, y: 3, pc: pc);
			Assert.True(r.Over);
			Assert.Equal("img", r.Anchor);
			Assert.False(Draw("<A href=\"img\"><IMG src=\"pic\"></A>", hit: true, x: 40, y: 3, pc: pc).Over);
		}
	}
}
