using System;
using System.Diagnostics;
using Borland.Vcl;
using HTMLText;
using Xunit;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>The controls on the stand-in's windows: painting, timers, and drawing on a bitmap.</summary>
	public class RuntimeTests
	{
		internal static void Pump(int ms, Func<bool> until)
		{
			var sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms && !until()) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
		}

		[Fact]
		public void StaticTextOnAFormPaintsThroughWMPaintAndBlinksOnItsTimer()
		{
			var form = new TForm(null) { Width = 200, Height = 100 };
			var text = new THTMLStaticText(form) { Parent = form, Width = 150, Height = 40 };
			form.Show();
			try
			{
				Pump(2000, () => text.HTMLHeight > 0);
				Assert.True(text.HTMLHeight > 0, "WM_PAINT reached WMPaint and DoPaint");
				var container = new PictureContainer.TPictureContainer(form);
				PictureContainer.TPictureItem item = container.Items.Add();
				item.Name = "anim";
				item.Picture.LoadFromURL("res://ANIM");
				int frames = 0;
				item.Picture.set_OnFrameChange(o => frames++);
				text.PictureContainer = container;
				text.HTMLText.Text = "<blink>blinks</blink><img src=\"anim\">";
				text.EnableBlink = true;
				Pump(3000, () => text.FTimerCount >= 6);
				Assert.True(text.FTimerCount >= 6, "WM_TIMER reached WMTimer");
				Assert.False(text.FBlinking, "the blink state flipped on the fifth tick");
				Assert.True(frames > 0, "the animated picture stepped");
			}
			finally { form.Close(); form.Free(); }
		}

		[Fact]
		public void CanvasRectangleFillsWithTheBrushAndOutlinesWithThePen()
		{
			var bmp = new TBitmap { Width = 20, Height = 20 };
			bmp.Canvas.Brush.Color = TColor.clRed;
			bmp.Canvas.Pen.Color = TColor.clBlue;
			bmp.Canvas.Rectangle(0, 0, 10, 10);
			Assert.Equal(TColor.clBlue, bmp.Canvas.get_Pixels(0, 0));
			Assert.Equal(TColor.clRed, bmp.Canvas.get_Pixels(5, 5));
			// The right and bottom edges are not part of the rectangle.
			Assert.Equal(TColor.clWhite, bmp.Canvas.get_Pixels(10, 5));
		}

		[Fact]
		public void DrawTextMeasuresWhatItDrawsAndDoublePrefixGivesOneAmpersand()
		{
			var bmp = new TBitmap { Width = 200, Height = 40 };
			uint dc = bmp.Canvas.Handle;
			var r1 = new TRect(0, 0, 200, 40);
			Win32Api.DrawText(dc, "a&&b", -1, ref r1, 0x400 | 0x20);
			var r2 = new TRect(0, 0, 200, 40);
			Win32Api.DrawText(dc, "a&b", -1, ref r2, 0x400 | 0x20 | 0x800);
			Assert.Equal(r2.Right, r1.Right);
			Win32Api.GetTextExtentExPoint(dc, "a&b", 3, r2.Right, out int fit, IntPtr.Zero, out TSize size);
			Assert.Equal(3, fit);
			Assert.Equal(r2.Right, size.cx);
		}
	}
}
