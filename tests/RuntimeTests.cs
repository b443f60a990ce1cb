/*
 * Shows THTMLStaticText on a form and checks that a paint sets HTMLHeight and that with
 * EnableBlink the timer ticks, the blink state flips and an animated picture from a picture
 * container steps its frames. Pump runs the message loop until its condition holds or time runs
 * out, and StaticTextTests reuses it.
 */
using System;
using System.Diagnostics;
using Borland.Vcl;
using HTMLText;
using Xunit;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>The controls on the stand-in's windows: painting and timers.</summary>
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
				// HTMLHeight turns positive once a paint has laid out the text.
				Pump(2000, () => text.HTMLHeight > 0);
				Assert.True(text.HTMLHeight > 0, "WM_PAINT reached WMPaint and DoPaint");
				var container = new PictureContainer.TPictureContainer(form);
				PictureContainer.TPictureItem item = container.Items.Add();
				item.Name = "anim";
				item.Picture.LoadFromURL("res://ANIM");
				int frames = 0;
				// Counts each frame change of the animated picture.
				item.Picture.set_OnFrameChange(o => frames++);
				text.PictureContainer = container;
				text.HTMLText.Text = "<blink>blinks</blink><img src=\"anim\">";
				text.EnableBlink = true;
				// Waits up to 3 s for six timer ticks.
				Pump(3000, () => text.FTimerCount >= 6);
				Assert.True(text.FTimerCount >= 6, "WM_TIMER reached WMTimer");
				Assert.False(text.FBlinking, "the blink state flipped on the fifth tick");
				Assert.True(frames > 0, "the animated picture stepped");
				text.EnableBlink = false;
				// Turning blinking off leaves the blink text shown.
				Assert.True(text.FBlinking, "with blinking off the blink text shows");
			}
			finally { form.Close(); form.Free(); }
		}
	}
}
