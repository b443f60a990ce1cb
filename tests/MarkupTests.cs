using Borland.Vcl;
using Xunit;
using Engine = HTMListB.Units.HTMListB;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>The engine's markup functions, which need no window.</summary>
	public class MarkupTests
	{
		[Fact]
		public void HTMLStripTurnsBreaksIntoLinesAndDropsHiddenTextAndTags()
		{
			Assert.Equal("a\r\nb\r\nc d", Engine.HTMLStrip("<b>a</b><BR>b<hr>c<z>secret</z> <font color=\"#FF0000\">d</font>"));
			// A '<' with no closing '>' keeps the rest as it is.
			Assert.Equal("x<y", Engine.HTMLStrip("x<y"));
		}

		[Fact]
		public void HiLightWrapsEveryVisibleMatchAndUnHiLightRemovesTheTags()
		{
			// A match at the start of the visible text opens before the tag that precedes it.
			string s = Engine.HiLight("<b>Test</b> a test", "test", "hi", false);
			Assert.Equal("<hi><b>Test</hi></b> a <hi>test</hi>", s);
			Assert.Equal("<b>Test</b> a <e>test</e>", Engine.HiLight("<b>Test</b> a test", "test", "e", true));
			Assert.Equal("<b>Test</b> a test", Engine.UnHiLight(s, "HI"));
		}

		[Fact]
		public void StripPos2HTMLPosMapsPlainPositionsPastTags()
		{
			Assert.Equal(1, Engine.StripPos2HTMLPos("a<b>c", 1));
			Assert.Equal(2, Engine.StripPos2HTMLPos("a<b>c", 2));
			Assert.Equal(6, Engine.StripPos2HTMLPos("a<b>c", 3));
			Assert.Equal(0, Engine.StripPos2HTMLPos("a<b>c", 4));
		}

		[Fact]
		public void ColoursComeFromHexWithRedInTheLowByteAndFromNames()
		{
			Assert.Equal((TColor)0x0080FF, Engine.Hex2Color("#FF8000"));
			Assert.Equal(TColor.clNavy, Engine.Text2Color("clnavy"));
			Assert.Equal(TColor.clInfoBk, Engine.Text2Color("clinfobk"));
			Assert.Equal(TColor.clBlack, Engine.Text2Color("unknown"));
		}
	}
}
