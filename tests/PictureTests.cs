/*
 * Tests THTMLPicture loading PNG, JPEG and BMP from files, streams and file URLs, stepping an
 * animated GIF, loading resources, round-tripping through streams and Assign, THTMLImage placing
 * its picture, and a download from a local HttpListener. Save writes a 30x20 red bitmap to a
 * unique temporary file in the given format. PixelAfterDraw draws a graphic at the origin of a
 * 40x40 TBitmap and reads one pixel, so points beyond the picture read the canvas's white. Is with
 * shift 0 wants red high and blue low, and with shift 16 blue high and red low.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using Borland.Vcl;
using PictureContainer;
using Xunit;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>THTMLPicture: loading from files, streams and URLs, GIF frames, and the download thread.</summary>
	public class PictureTests
	{
		static string Save(ImageFormat format, string ext)
		{
			// A GUID in the name keeps each call's file separate.
			string path = Path.Combine(Path.GetTempPath(), "pic" + Guid.NewGuid().ToString("N") + ext);
			using (var b = new System.Drawing.Bitmap(30, 20))
			{
				using (var g = System.Drawing.Graphics.FromImage(b)) g.Clear(System.Drawing.Color.Red);
				b.Save(path, format);
			}
			return path;
		}

		static TColor PixelAfterDraw(TGraphic pic, int x, int y)
		{
			var bmp = new TBitmap { Width = 40, Height = 40 };
			bmp.Canvas.Draw(0, 0, pic);
			return bmp.Canvas.get_Pixels(x, y);
		}

		/// <summary>Mostly red (&gt;= 0xF0) or mostly blue, whatever the decoder's rounding.</summary>
		static bool Is(TColor c, int channelShift) { return (((int)c >> channelShift) & 0xFF) >= 0xF0 && (((int)c >> (16 - channelShift)) & 0xFF) < 0x10; }

		[Fact]
		public void PngJpegAndBmpLoadFromFileStreamAndFileUrl()
		{
			foreach (var f in new[] { Tuple.Create(ImageFormat.Png, ".png"), Tuple.Create(ImageFormat.Jpeg, ".jpg"), Tuple.Create(ImageFormat.Bmp, ".bmp") })
			{
				string path = Save(f.Item1, f.Item2);
				var fromFile = new THTMLPicture();
				fromFile.LoadFromFile(path);
				Assert.Equal(30, fromFile.Width);
				Assert.Equal(20, fromFile.Height);
				// (10, 10) lies inside the 30x20 picture, so it reads red.
				Assert.True(Is(PixelAfterDraw(fromFile, 10, 10), 0));
				// y=30 is below the 20 px picture, so the canvas stays white there.
				Assert.Equal(TColor.clWhite, PixelAfterDraw(fromFile, 10, 30));

				var stream = new TMemoryStream();
				stream.LoadFromFile(path);
				var fromStream = new THTMLPicture();
				fromStream.LoadFromStream(stream);
				Assert.Equal(30, fromStream.Width);

				var fromUrl = new THTMLPicture();
				fromUrl.LoadFromURL("file://" + path);
				Assert.Equal(20, fromUrl.Height);
				// ID keeps the URL the picture was loaded from.
				Assert.Equal("file://" + path, fromUrl.ID);
			}
			var notAPicture = new THTMLPicture();
			// GetTempFileName creates an empty file, which is no picture: loading it leaves Width
			// at 0 without throwing.
			notAPicture.LoadFromFile(Path.GetTempFileName());
			Assert.Equal(0, notAPicture.Width);
		}

		[Fact]
		public void AnimatedGifShowsOneFrameAndStepsToTheNextWhenItsTimeIsUp()
		{
			// anim.gif: two 2x1 frames, red then blue, each shown for 100 ms.
			string gif = Path.Combine(Path.GetTempPath(), "anim" + Guid.NewGuid().ToString("N") + ".gif");
			using (var f = File.Create(gif)) typeof(PictureTests).Assembly.GetManifestResourceStream("ANIM").CopyTo(f);
			foreach (string url in new[] { "res://ANIM", "file://" + gif })
			{
				var fromUrl = new THTMLPicture();
				fromUrl.LoadFromURL(url);
				Assert.Equal(2, fromUrl.FrameCount);
			}
			var pic = new THTMLPicture();
			pic.LoadFromFile(gif);
			Assert.True(pic.IsGIF);
			Assert.Equal(2, pic.FrameCount);
			Assert.Equal(10, pic[2]);
			Assert.Equal(2, pic.MaxWidth);
			Assert.Equal(1, pic.MaxHeight);
			Assert.True(Is(PixelAfterDraw(pic, 0, 0), 0));
			// The first Step leaves frame 1 and the second moves to frame 2, whose pixel at (1, 0)
			// is blue.
			Assert.False(pic.Step());
			Assert.True(pic.Step());
			Assert.Equal(2, pic.Frame);
			Assert.True(Is(PixelAfterDraw(pic, 1, 0), 16));
			var container = new TPictureContainer(null);
			TPictureItem item = container.Items.Add();
			item.Name = "anim";
			item.Picture.Assign(pic);
			// FindPicture returns the named item's own Picture, and null for an unknown name.
			Assert.Same(item.Picture, container.Items.FindPicture("anim"));
			Assert.Null(container.Items.FindPicture("other"));
		}

		[Fact]
		public void ResourcesLoadByNameAndIdAndAMissingNameIsIgnored()
		{
			var byId = new THTMLPicture();
			// Loads resource id 7 from the module instance: the two-frame GIF.
			byId.LoadFromResourceID(Borland.Vcl.Units.WinUtils.HInstance(), 7);
			Assert.Equal(2, byId.FrameCount);
			var missing = new THTMLPicture();
			// A missing resource name leaves the picture empty instead of throwing.
			missing.LoadFromResourceName(Borland.Vcl.Units.WinUtils.HInstance(), "MISSING");
			Assert.True(missing.Empty);
		}

		[Fact]
		public void SaveToStreamWriteDataAndAssignCarryTheBytes()
		{
			var pic = new THTMLPicture();
			pic.LoadFromFile(Save(ImageFormat.Png, ".png"));
			var saved = new TMemoryStream();
			pic.SaveToStream(saved);
			// Rewinds the stream so LoadFromStream reads from the start.
			saved.Position = 0;
			var loaded = new THTMLPicture();
			loaded.LoadFromStream(saved);
			Assert.Equal(30, loaded.Width);
			var data = new TMemoryStream();
			loaded.WriteData(data);
			// WriteData and ReadData round-trip the picture; the rewind is needed as above.
			data.Position = 0;
			var read = new THTMLPicture();
			read.ReadData(data);
			Assert.Equal(20, read.Height);
			var copy = new THTMLPicture();
			copy.Assign(read);
			Assert.Equal(30, copy.Width);
			// Assigning null clears the copy.
			copy.Assign(null);
			Assert.True(copy.Empty);
		}

		[Fact]
		public void ImageDrawsItsPictureInEachPosition()
		{
			var form = new TForm(null) { Width = 200, Height = 200 };
			var image = new THTMLImage(form) { Parent = form };
			image.HTMLPicture.LoadFromFile(Save(ImageFormat.Png, ".png"));
			image.HTMLPicture.Stretch = true; // bpStretched stretches a picture that allows it
			form.Show();
			try
			{
				// Where the 30x20 red picture must and must not be in the 100x100 control.
				var expect = new[] {
					Tuple.Create(TPicturePosition.bpTopLeft, 5, 5, 95, 95), Tuple.Create(TPicturePosition.bpTopRight, 95, 5, 5, 5),
					Tuple.Create(TPicturePosition.bpBottomLeft, 5, 95, 5, 5), Tuple.Create(TPicturePosition.bpBottomRight, 95, 95, 5, 5),
					Tuple.Create(TPicturePosition.bpCenter, 50, 50, 5, 5), Tuple.Create(TPicturePosition.bpTiled, 95, 95, -1, -1),
					Tuple.Create(TPicturePosition.bpStretched, 5, 95, -1, -1) };
				// Each tuple gives a position, a point that must be red and a point that must not
				// be; -1 skips that second check.
				foreach (var e in expect)
				{
					image.PicturePosition = e.Item1;
					using (var shot = new System.Drawing.Bitmap(100, 100))
					{
						// DrawToBitmap renders the window on demand, so no message pumping is
						// needed between positions.
						form.FWindow.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, 100, 100));
						Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), shot.GetPixel(e.Item2, e.Item3).ToArgb());
						if (e.Item4 >= 0) Assert.NotEqual(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), shot.GetPixel(e.Item4, e.Item5).ToArgb());
					}
				}
			}
			finally { form.Close(); form.Free(); }
		}

		[Fact]
		public void DownloadFromALoopbackServerRaisesProgressAndComplete()
		{
			byte[] png = File.ReadAllBytes(Save(ImageFormat.Png, ".png"));
			var listener = new System.Net.HttpListener();
			// A random port from 20000 to 39999 makes clashes with other listeners less likely.
			int port = new Random().Next(20000, 40000);
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			// Answers one request with the PNG bytes and a matching Content-Length.
			listener.BeginGetContext(ar =>
			{
				var ctx = listener.EndGetContext(ar);
				ctx.Response.ContentLength64 = png.Length;
				ctx.Response.OutputStream.Write(png, 0, png.Length);
				ctx.Response.Close();
			}, null);
			try
			{
				// Through THTMLImage, which relays its picture's download events.
				var image = new THTMLImage(null);
				THTMLPicture pic = image.HTMLPicture;
				uint progress = 0; bool complete = false; string error = null;
				image.OnDownLoadProgress += (o, size, total) => progress = size;
				// complete is set only when the sender is the image, showing the image relays its
				// picture's event.
				image.OnDownLoadComplete += o => complete = o == image;
				image.OnDownLoadError += (o, e) => error = e;
				pic.LoadFromURL("http://127.0.0.1:" + port + "/p.png");
				var sw = Stopwatch.StartNew();
				// Pumps messages until the picture is no longer busy and completion has arrived,
				// an error arrives, or 10 s pass.
				while ((pic.Busy || !complete) && error == null && sw.ElapsedMilliseconds < 10000) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
				Assert.Null(error);
				Assert.True(complete);
				// The last progress report equals the full file size.
				Assert.Equal((uint)png.Length, progress);
				Assert.Equal(30, pic.Width);
				Assert.False(pic.Busy);
			}
			finally { listener.Stop(); }
		}
	}
}
