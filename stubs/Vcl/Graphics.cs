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
		public uint Handle { get { throw new NotImplementedException("[runtime] issue 3: TFont.Handle"); } }
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TFont f) { FName = f.FName; FSize = f.FSize; FColor = f.FColor; FStyle = f.FStyle; Changed(); }
			else base.Assign(Source);
		}
		public void Dispose() { }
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

	/// <summary>TCanvas: drawing on a device context (Handle).</summary>
	public class TCanvas : TPersistent, IDisposable
	{
		public readonly TFont Font = new TFont();
		public readonly TBrush Brush = new TBrush();
		public readonly TPen Pen = new TPen();
		public virtual uint Handle { get; set; }
		static Exception Todo(string what) { return new NotImplementedException("[runtime] issue 3: TCanvas." + what); }
		public void Rectangle(int X1, int Y1, int X2, int Y2) { throw Todo("Rectangle"); }
		public void FrameRect(TRect Rect) { throw Todo("FrameRect"); }
		public void FillRect(TRect Rect) { throw Todo("FillRect"); }
		public void DrawFocusRect(TRect Rect) { throw Todo("DrawFocusRect"); }
		public void Draw(int X, int Y, TGraphic Graphic) { throw Todo("Draw"); }
		public void StretchDraw(TRect Rect, TGraphic Graphic) { throw Todo("StretchDraw"); }
		public int TextHeight(string Text) { throw Todo("TextHeight"); }
		public int TextWidth(string Text) { throw Todo("TextWidth"); }
		public void TextOut(int X, int Y, string Text) { throw Todo("TextOut"); }
		public virtual void Dispose() { }
	}

	/// <summary>TGraphic: a picture that draws itself on a canvas and streams its data.</summary>
	public abstract class TGraphic : TPersistent
	{
		public class __n74807abc91a3f6f35d8a4ebf : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static new __n74807abc91a3f6f35d8a4ebf __nb235c1e93c71e7796b98d39c = new __n74807abc91a3f6f35d8a4ebf { FInstanceTypeHandle = typeof(TGraphic).TypeHandle };
			public virtual object __n44d8890f883820620ec58307() { throw new NotSupportedException("TGraphic is abstract"); }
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
		public TCanvas Canvas { get { throw new NotImplementedException("[runtime] issue 3: TBitmap.Canvas"); } }
		public uint Handle { get { throw new NotImplementedException("[runtime] issue 3: TBitmap.Handle"); } }
		protected internal override bool GetEmpty() { return FWidth == 0 || FHeight == 0; }
		protected internal override int GetHeight() { return FHeight; }
		protected internal override int GetWidth() { return FWidth; }
		protected internal override void SetHeight(int Value) { FHeight = Value; }
		protected internal override void SetWidth(int Value) { FWidth = Value; }
		protected internal override void Draw(TCanvas ACanvas, TRect Rect) { throw new NotImplementedException("[runtime] issue 3: TBitmap.Draw"); }
		public override void LoadFromStream(TStream Stream) { throw new NotImplementedException("[runtime] issue 3: TBitmap.LoadFromStream"); }
		public override void SaveToStream(TStream Stream) { throw new NotImplementedException("[runtime] issue 3: TBitmap.SaveToStream"); }
		public override void LoadFromClipboardFormat(ushort AFormat, int AData, uint APalette) { }
		public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, ref uint APalette) { }
		public virtual void Dispose() { }
	}

	/// <summary>TImageList: a list of same-sized images drawn by index.</summary>
	public class TImageList : TComponent
	{
		public TImageList(Component AOwner) : base(AOwner) { }
		public int Width = 16, Height = 16;
		public int Count { get { return 0; } }
		public void Draw(TCanvas Canvas, int X, int Y, int Index) { throw new NotImplementedException("[engine] issue 4: TImageList.Draw"); }
	}
}
