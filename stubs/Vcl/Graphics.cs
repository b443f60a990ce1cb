// Stand-in for VCL.NET's Graphics and ImgList units: fonts, brushes, pens, the canvas, graphics,
// bitmaps and image lists.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	/// <summary>The common base of TFont, TBrush and TPen: OnChange after each change.</summary>
	public class TGraphicsObject : TPersistent
	{
		public TNotifyEvent OnChange;
		protected void Changed() { OnChange?.Invoke(this); }
	}

	public class TFont : TGraphicsObject, IDisposable
	{
		string FName = "Tahoma"; int FSize = 8; TColor FColor = TColor.clWindowText; TFontStyles FStyle;
		public string Name { get { return FName; } set { FName = value; Changed(); } }
		public int Size { get { return FSize; } set { FSize = value; Changed(); } }
		/// <summary>The height in pixels at 96 dpi: negative for a character height, as Delphi stores it.</summary>
		public int Height { get { return -(FSize * 96 + 36) / 72; } set { FSize = -(value * 72 - (value < 0 ? 48 : -48)) / 96; Changed(); } }
		public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
		public TFontStyles Style { get { return FStyle; } set { FStyle = value; Changed(); } }
		uint FHandle;
		string FHandleKey;
		/// <summary>An HFONT for the font as it is now; a changed font gets a new one.</summary>
		public uint Handle
		{
			get
			{
				string key = FName + "|" + FSize + "|" + (int)FStyle;
				if (FHandle == 0 || key != FHandleKey)
				{
					if (FHandle != 0) Gdi.Remove(FHandle);
					var lf = new tagLOGFONT
					{
						lfHeight = Height, lfFaceName = FName, lfWeight = (FStyle & TFontStyles.fsBold) != 0 ? 700 : 400,
						lfItalic = (byte)((FStyle & TFontStyles.fsItalic) != 0 ? 1 : 0), lfUnderline = (byte)((FStyle & TFontStyles.fsUnderline) != 0 ? 1 : 0),
						lfStrikeOut = (byte)((FStyle & TFontStyles.fsStrikeOut) != 0 ? 1 : 0)
					};
					FHandle = Gdi.Add(new GdiFont { Lf = lf });
					FHandleKey = key;
				}
				return FHandle;
			}
		}
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TFont f) { FName = f.FName; FSize = f.FSize; FColor = f.FColor; FStyle = f.FStyle; Changed(); }
			else base.Assign(Source);
		}
		public void Dispose() { if (FHandle != 0) Gdi.Remove(FHandle); FHandle = 0; }
	}

	public class TBrush : TGraphicsObject, IDisposable
	{
		TColor FColor = TColor.clWhite; TBrushStyle FStyle;
		public TColor Color { get { return FColor; } set { FColor = value; if (FStyle == TBrushStyle.bsClear) FStyle = TBrushStyle.bsSolid; Changed(); } }
		public TBrushStyle Style { get { return FStyle; } set { FStyle = value; Changed(); } }
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TBrush b) { FColor = b.FColor; FStyle = b.FStyle; Changed(); } else base.Assign(Source);
		}
		public void Dispose() { }
	}

	public class TPen : TGraphicsObject, IDisposable
	{
		TColor FColor = TColor.clBlack; int FWidth = 1; TPenStyle FStyle;
		public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
		public int Width { get { return FWidth; } set { FWidth = value; Changed(); } }
		public TPenStyle Style { get { return FStyle; } set { FStyle = value; Changed(); } }
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TPen p) { FColor = p.FColor; FWidth = p.FWidth; FStyle = p.FStyle; Changed(); } else base.Assign(Source);
		}
		public void Dispose() { }
	}

	/// <summary>TCanvas: drawing on a device context (Handle) with its font, brush and pen.</summary>
	public class TCanvas : TPersistent, IDisposable
	{
		public readonly TFont Font = new TFont();
		public readonly TBrush Brush = new TBrush();
		public readonly TPen Pen = new TPen();
		uint FHandle;
		/// <summary>The DC, with this canvas's font and colours made current, as reading Handle does in VCL.</summary>
		public virtual uint Handle { get { return Sync(FHandle); } set { FHandle = value; } }
		/// <summary>Selects the canvas's font (unless a rotated one is selected) and its text and back colours into h.</summary>
		internal uint Sync(uint h)
		{
			GdiDC dc = Gdi.Get<GdiDC>(h);
			if (dc == null) return h;
			if ((Gdi.Get<GdiFont>(dc.Font)?.Lf.lfEscapement ?? 0) == 0) dc.Font = Font.Handle;
			dc.TextColor = Font.Color;
			dc.BkColor = Brush.Color;
			return h;
		}
		internal GdiDC DC() { return Gdi.DC(Handle); }
		bool Filled { get { return Brush.Style != TBrushStyle.bsClear && Brush.Color != TColor.clNone; } }

		/// <summary>Fills with the brush and outlines with the pen, leaving out the right and bottom edge as GDI does.</summary>
		public void Rectangle(int X1, int Y1, int X2, int Y2)
		{
			GdiDC dc = DC();
			if (Filled) using (var b = new System.Drawing.SolidBrush(Gdi.ToColor(Brush.Color))) dc.G.FillRectangle(b, X1, Y1, X2 - X1, Y2 - Y1);
			if (Pen.Style != TPenStyle.psClear && Pen.Color != TColor.clNone)
			{
				int w = Math.Max(1, Pen.Width);
				using (var p = new System.Drawing.Pen(Gdi.ToColor(Pen.Color), w))
					dc.G.DrawRectangle(p, X1 + (w - 1) / 2f + (w == 1 ? 0 : 0.5f), Y1 + (w - 1) / 2f + (w == 1 ? 0 : 0.5f), X2 - X1 - w, Y2 - Y1 - w);
			}
		}
		public void Rectangle(TRect R) { Rectangle(R.Left, R.Top, R.Right, R.Bottom); }
		public void FrameRect(TRect Rect)
		{
			using (var p = new System.Drawing.Pen(Gdi.ToColor(Brush.Color))) DC().G.DrawRectangle(p, Rect.Left, Rect.Top, Rect.Right - Rect.Left - 1, Rect.Bottom - Rect.Top - 1);
		}
		public void FillRect(TRect Rect)
		{
			if (Filled) using (var b = new System.Drawing.SolidBrush(Gdi.ToColor(Brush.Color))) DC().G.FillRectangle(b, Gdi.ToRectangle(Rect));
		}
		/// <summary>
		/// Windows' DrawFocusRect, which VCL calls, draws the frame by XOR, so a second call on the
		/// same rectangle erases it. This stub draws a plain gray dotted frame, so drawing it twice
		/// leaves it in place.
		/// </summary>
		public void DrawFocusRect(TRect Rect)
		{
			using (var p = new System.Drawing.Pen(System.Drawing.Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
				DC().G.DrawRectangle(p, Rect.Left, Rect.Top, Rect.Right - Rect.Left - 1, Rect.Bottom - Rect.Top - 1);
		}
		public void MoveTo(int X, int Y) { FPenPos = new TPoint(X, Y); }
		public void LineTo(int X, int Y)
		{
			// The pen's Style is ignored here, so psDash or psClear still draw a solid line. GDI+
			// DrawLine also sets the end pixel, which GDI's LineTo, as VCL uses it, leaves out.
			using (var p = new System.Drawing.Pen(Gdi.ToColor(Pen.Color), Math.Max(1, Pen.Width))) DC().G.DrawLine(p, FPenPos.X, FPenPos.Y, X, Y);
			FPenPos = new TPoint(X, Y);
		}
		TPoint FPenPos;
		public void Ellipse(int X1, int Y1, int X2, int Y2)
		{
			GdiDC dc = DC();
			if (Filled) using (var b = new System.Drawing.SolidBrush(Gdi.ToColor(Brush.Color))) dc.G.FillEllipse(b, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
			// The outline here is always one pixel wide whatever Pen.Width is, whereas in VCL the
			// pen's width applies to Ellipse as it does to Rectangle.
			if (Pen.Style != TPenStyle.psClear) using (var p = new System.Drawing.Pen(Gdi.ToColor(Pen.Color))) dc.G.DrawEllipse(p, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
		}
		public void Draw(int X, int Y, TGraphic Graphic) { if (Graphic != null && !Graphic.Empty) Graphic.Draw(this, new TRect(X, Y, X + Graphic.Width, Y + Graphic.Height)); }
		public void StretchDraw(TRect Rect, TGraphic Graphic) { if (Graphic != null && !Graphic.Empty) Graphic.Draw(this, Rect); }
		public TSize TextExtent(string Text) { GdiDC dc = DC(); return new TSize { cx = Gdi.TextWidth(dc, Text), cy = Gdi.LineHeight(dc) }; }
		public int TextHeight(string Text) { return TextExtent(Text).cy; }
		public int TextWidth(string Text) { return TextExtent(Text).cx; }
		/// <summary>Draws Text with its top-left at X,Y, on the brush colour unless the brush is clear.</summary>
		public void TextOut(int X, int Y, string Text)
		{
			GdiDC dc = DC();
			int old = dc.BkMode;
			if (!Filled) dc.BkMode = 1;
			var r = new TRect(X, Y, X + Gdi.TextWidth(dc, Text), Y + Gdi.LineHeight(dc));
			Gdi.DrawText(Handle, Text, -1, ref r, 0x800 | 0x100);
			dc.BkMode = old;
		}
		/// <summary>The colour of one pixel (Pixels[X, Y]) of a bitmap's canvas.</summary>
		public TColor get_Pixels(int X, int Y)
		{
			System.Drawing.Bitmap b = Gdi.BitmapOf(Handle);
			if (b == null) return TColor.clNone;
			System.Drawing.Color c = b.GetPixel(X, Y);
			return (TColor)(c.R | c.G << 8 | c.B << 16);
		}
		public virtual void Dispose() { }
	}

	/// <summary>TGraphic: a picture that draws itself on a canvas and streams its data.</summary>
	public abstract class TGraphic : TPersistent
	{
		public class MetaTGraphic : Borland.Delphi.TClass
		{
			public static new MetaTGraphic Instance = new MetaTGraphic { FInstanceTypeHandle = typeof(TGraphic).TypeHandle };
			public virtual object Create() { throw new NotSupportedException("TGraphic is abstract"); }
		}
		public TNotifyEvent OnChange;
		protected internal abstract bool GetEmpty();
		protected internal abstract int GetHeight();
		protected internal abstract int GetWidth();
		protected internal abstract void SetHeight(int Value);
		protected internal abstract void SetWidth(int Value);
		protected internal virtual void ReadData(TStream Stream) { }
		protected internal virtual void WriteData(TStream Stream) { }
		protected internal abstract void Draw(TCanvas ACanvas, TRect Rect);
		public abstract void LoadFromStream(TStream Stream);
		public abstract void SaveToStream(TStream Stream);
		public abstract void LoadFromClipboardFormat(ushort AFormat, int AData, uint APalette);
		public abstract void SaveToClipboardFormat(ref ushort AFormat, ref int AData, ref uint APalette);
		public virtual void LoadFromFile(string FileName)
		{
			var s = new TMemoryStream();
			try { s.LoadFromFile(FileName); LoadFromStream(s); } finally { s.Free(); }
		}
		public bool Empty { get { return GetEmpty(); } }
		public int Width { get { return GetWidth(); } set { SetWidth(value); } }
		public int Height { get { return GetHeight(); } set { SetHeight(value); } }
	}

	/// <summary>TBitmap: an off-screen bitmap with its own canvas.</summary>
	public class TBitmap : TGraphic, IDisposable
	{
		int FWidth, FHeight;
		System.Drawing.Bitmap FBitmap;
		TCanvas FCanvas;
		System.Drawing.Graphics FGraphics;
		uint FHandle;
		/// <summary>The image, made (white) at the current size when first asked for or when the size changed.</summary>
		internal System.Drawing.Bitmap Image
		{
			get
			{
				if (FBitmap == null || FBitmap.Width != Math.Max(1, FWidth) || FBitmap.Height != Math.Max(1, FHeight))
				{
					var b = new System.Drawing.Bitmap(Math.Max(1, FWidth), Math.Max(1, FHeight));
					using (var g = System.Drawing.Graphics.FromImage(b))
					{
						g.Clear(System.Drawing.Color.White);
						if (FBitmap != null) g.DrawImageUnscaled(FBitmap, 0, 0);
					}
					SetImage(b);
				}
				return FBitmap;
			}
		}
		internal void SetImage(System.Drawing.Bitmap b)
		{
			if (FCanvas != null && FCanvas.Handle != 0) Gdi.ReleaseDC(FCanvas.Handle);
			FGraphics?.Dispose();
			FBitmap?.Dispose();
			FBitmap = b; FWidth = b.Width; FHeight = b.Height;
			if (FHandle != 0) Gdi.Remove(FHandle);
			FHandle = Gdi.Add(b);
			FGraphics = System.Drawing.Graphics.FromImage(b);
			if (FCanvas != null) FCanvas.Handle = Gdi.CreateDC(FGraphics, null, b);
		}
		public TCanvas Canvas
		{
			get
			{
				if (FCanvas == null) { FCanvas = new TCanvas(); System.Drawing.Bitmap b = Image; FCanvas.Handle = Gdi.CreateDC(FGraphics, null, b); }
				else { System.Drawing.Bitmap b = Image; }
				return FCanvas;
			}
		}
		public uint Handle { get { System.Drawing.Bitmap b = Image; return FHandle; } }
		protected internal override bool GetEmpty() { return FWidth == 0 || FHeight == 0; }
		protected internal override int GetHeight() { return FHeight; }
		protected internal override int GetWidth() { return FWidth; }
		protected internal override void SetHeight(int Value) { FHeight = Value; }
		protected internal override void SetWidth(int Value) { FWidth = Value; }
		protected internal override void Draw(TCanvas ACanvas, TRect Rect)
		{
			Gdi.DC(ACanvas.Handle).G.DrawImage(Image, Gdi.ToRectangle(Rect), 0, 0, FWidth, FHeight, System.Drawing.GraphicsUnit.Pixel);
		}
		public override void LoadFromStream(TStream Stream)
		{
			// VCL's TBitmap.LoadFromStream takes any TStream and reads a BMP from its current
			// position. Here the stream must be a TCustomMemoryStream, its Memory is decoded from
			// the start by System.Drawing, and other image formats load too.
			var ms = new System.IO.MemoryStream(((TCustomMemoryStream)Stream).Memory);
			SetImage(new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms)));
			OnChange?.Invoke(this);
		}
		public override void SaveToStream(TStream Stream)
		{
			var ms = new System.IO.MemoryStream();
			Image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
			Stream.Write(ms.ToArray(), (int)ms.Length);
		}
		/// <summary>
		/// Both clipboard methods do nothing in this stub, whereas VCL's TBitmap loads from and
		/// saves to the given clipboard data handle.
		/// </summary>
		public override void LoadFromClipboardFormat(ushort AFormat, int AData, uint APalette) { }
		public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, ref uint APalette) { }
		public virtual void Dispose()
		{
			if (FCanvas != null && FCanvas.Handle != 0) Gdi.ReleaseDC(FCanvas.Handle);
			FGraphics?.Dispose(); FBitmap?.Dispose(); FBitmap = null;
			if (FHandle != 0) Gdi.Remove(FHandle);
		}
	}

	/// <summary>TImageList: a list of same-sized images drawn by index.</summary>
	public class TImageList : TComponent
	{
		readonly System.Collections.Generic.List<System.Drawing.Bitmap> FImages = new System.Collections.Generic.List<System.Drawing.Bitmap>();
		public TImageList(Component AOwner) : base(AOwner) { }
		public int Width = 16, Height = 16;
		public int Count { get { return FImages.Count; } }
		/// <summary>Adds a copy of Image (the mask is not used: images keep their own transparency); returns its index.</summary>
		public int Add(TBitmap Image, TBitmap Mask) { FImages.Add(new System.Drawing.Bitmap(Image.Image)); return FImages.Count - 1; }
		public void Draw(TCanvas Canvas, int X, int Y, int Index)
		{
			if (Index >= 0 && Index < FImages.Count) Gdi.DC(Canvas.Handle).G.DrawImage(FImages[Index], X, Y, Width, Height);
		}
	}
}
