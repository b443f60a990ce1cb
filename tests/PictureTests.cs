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

		/// <summary>Two 2x1 frames, red then blue, each shown for 100 ms.</summary>
		static readonly byte[] AnimatedGif = {
			0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 2, 0, 1, 0, 0x80, 0, 0, 0xFF, 0, 0, 0, 0, 0xFF,
			0x21, 0xF9, 4, 0, 10, 0, 0, 0, 0x2C, 0, 0, 0, 0, 2, 0, 1, 0, 0, 2, 2, 0x04, 0x0A, 0,
			0x21, 0xF9, 4, 0, 10, 0, 0, 0, 0x2C, 0, 0, 0, 0, 2, 0, 1, 0, 0, 2, 2, 0x4C, 0x0A, 0, 0x3B };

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
				Assert.True(Is(PixelAfterDraw(fromFile, 10, 10), 0));
				Assert.Equal(TColor.clWhite, PixelAfterDraw(fromFile, 10, 30));

				var stream = new TMemoryStream();
				stream.LoadFromFile(path);
				var fromStream = new THTMLPicture();
				fromStream.LoadFromStream(stream);
				Assert.Equal(30, fromStream.Width);

				var fromUrl = new THTMLPicture();
				fromUrl.LoadFromURL("file://" + path);
				Assert.Equal(20, fromUrl.Height);
				Assert.Equal("file://" + path, fromUrl.ID);
			}
			var notAPicture = new THTMLPicture();
			notAPicture.LoadFromFile(Path.GetTempFileName());
			Assert.Equal(0, notAPicture.Width);
		}

		[Fact]
		public void AnimatedGifShowsOneFrameAndStepsToTheNextWhenItsTimeIsUp()
		{
			var pic = new THTMLPicture();
			var s = new TMemoryStream();
			s.Write(AnimatedGif, AnimatedGif.Length);
			pic.LoadFromStream(s);
			Assert.True(pic.IsGIF);
			Assert.Equal(2, pic.FrameCount);
			Assert.Equal(10, pic[2]);
			Assert.Equal(2, pic.MaxWidth);
			Assert.Equal(1, pic.MaxHeight);
			Assert.True(Is(PixelAfterDraw(pic, 0, 0), 0));
			Assert.False(pic.Step());
			Assert.True(pic.Step());
			Assert.Equal(2, pic.Frame);
			Assert.True(Is(PixelAfterDraw(pic, 1, 0), 16));
			var container = new TPictureContainer(null);
			TPictureItem item = container.Items.Add();
			item.Name = "anim";
			item.Picture.Assign(pic);
			Assert.Same(item.Picture, container.Items.FindPicture("anim"));
			Assert.Null(container.Items.FindPicture("other"));
		}

		[Fact]
		public void DownloadFromALoopbackServerRaisesProgressAndComplete()
		{
			byte[] png = File.ReadAllBytes(Save(ImageFormat.Png, ".png"));
			var listener = new System.Net.HttpListener();
			int port = new Random().Next(20000, 40000);
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			listener.BeginGetContext(ar =>
			{
				var ctx = listener.EndGetContext(ar);
				ctx.Response.ContentLength64 = png.Length;
				ctx.Response.OutputStream.Write(png, 0, png.Length);
				ctx.Response.Close();
			}, null);
			try
			{
				var pic = new THTMLPicture();
				uint progress = 0; bool complete = false; string error = null;
				pic.OnDownLoadProgress += (o, size, total) => progress = size;
				pic.OnDownLoadComplete += o => complete = true;
				pic.OnDownLoadError += (o, e) => error = e;
				pic.LoadFromURL("http://127.0.0.1:" + port + "/p.png");
				var sw = Stopwatch.StartNew();
				while ((pic.Busy || !complete) && error == null && sw.ElapsedMilliseconds < 10000) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
				Assert.Null(error);
				Assert.True(complete);
				Assert.Equal((uint)png.Length, progress);
				Assert.Equal(30, pic.Width);
				Assert.False(pic.Busy);
			}
			finally { listener.Stop(); }
		}
	}
}
