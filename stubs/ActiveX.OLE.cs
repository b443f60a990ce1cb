// Stand-in for OLE's picture object: OleLoadPicture and a picture implementing the package's
// IPicture, decoded with System.Drawing and rendered onto a device context of the GDI stand-in.
// Compiled into the package as a partial of its ActiveX unit.
using System;
using PictureContainer;

namespace Borland.Vcl.Units
{
	internal sealed partial class ActiveX
	{
		/// <summary>Decodes lSize bytes of stream into a picture object; 0 (S_OK), or E_FAIL when the data is no picture.</summary>
		internal static int OleLoadPicture(IStream stream, int lSize, Borland.Delphi.LongBool fRunmode, ref Guid riid, out object ppvObj)
		{
			ppvObj = null;
			try
			{
				TStream s = ((TStreamAdapter)stream).Stream;
				var buf = new byte[lSize];
				s.Read(buf, lSize);
				using (var ms = new System.IO.MemoryStream(buf))
				using (var image = System.Drawing.Image.FromStream(ms))
					ppvObj = new OlePicture(new System.Drawing.Bitmap(image));
				return 0;
			}
			catch (ArgumentException) { return unchecked((int)0x80004005); }
		}

		/// <summary>A decoded picture; its sizes are in HIMETRIC (2540 per inch, at 96 pixels per inch).</summary>
		sealed class OlePicture : IPicture
		{
			readonly System.Drawing.Bitmap FImage;
			public OlePicture(System.Drawing.Bitmap Image) { FImage = Image; }
			static int Him(int px) { return (int)Math.Round(px * 2540.0 / 96); }
			public int get_Handle(out uint handle) { handle = 0; return 0; }
			public int get_hPal(out uint handle) { handle = 0; return 0; }
			public int get_Type(out short typ) { typ = 1; return 0; }
			public int get_Width(out int width) { width = Him(FImage.Width); return 0; }
			public int get_Height(out int height) { height = Him(FImage.Height); return 0; }
			/// <summary>Draws the source part (HIMETRIC, y may run upward) into the target rectangle (pixels, cy may be negative).</summary>
			public int Render(uint dc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, TRect rcWBounds)
			{
				if (cy < 0) { y += cy; cy = -cy; }
				if (cx < 0) { x += cx; cx = -cx; }
				if (cySrc < 0) { ySrc += cySrc; cySrc = -cySrc; }
				if (cxSrc < 0) { xSrc += cxSrc; cxSrc = -cxSrc; }
				var src = new System.Drawing.RectangleF(xSrc * 96f / 2540, ySrc * 96f / 2540, cxSrc * 96f / 2540, cySrc * 96f / 2540);
				System.Drawing.Graphics g = Gdi.DC(dc).G;
				var mode = g.InterpolationMode;
				var offset = g.PixelOffsetMode;
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
				g.DrawImage(FImage, new System.Drawing.RectangleF(x, y, cx, cy), src, System.Drawing.GraphicsUnit.Pixel);
				g.InterpolationMode = mode;
				g.PixelOffsetMode = offset;
				return 0;
			}
			public int set_hPal(uint hpal) { return 0; }
			public int get_CurDC(out uint dcOut) { dcOut = 0; return 0; }
			public int SelectPicture(uint dcIn, out uint hdcOut, out uint bmpOut) { hdcOut = 0; bmpOut = 0; return 0; }
			public int get_KeepOriginalFormat(out Borland.Delphi.LongBool fkeep) { fkeep = true; return 0; }
			public int put_KeepOriginalFormat(Borland.Delphi.LongBool fkeep) { return 0; }
			public int PictureChanged() { return 0; }
			public int SaveAsFile(IStream stream, Borland.Delphi.LongBool fSaveMemCopy, out int cbSize) { cbSize = 0; return 0; }
			public int get_Attributes(out int dwAttr) { dwAttr = 0; return 0; }
		}
	}
}
