/*
 * Declares the HTML static text unit's public event delegates and byte-sized enumerations, plus
 * two internal structs. TDrawContext holds colours, rectangles, a font, a picture cache, an image
 * list, flags and counters in one value, and TBevelColors pairs a top colour with a bottom colour.
 */
namespace HTMLText
{
	/// <summary>
	/// The example's OnAnchorClick handlers match this shape: they get the sender and the anchor as
	/// a string and print it.
	/// </summary>
	public delegate void TAnchorClick(object Sender, string Anchor);
	
	public enum TAutoSizeType : byte
	{
		asVertical,
		asHorizontal,
		asBoth
	}
	
	public delegate void TOnNewSize(object Sender, int NewWidth, int NewHeight);
	
	public enum TVAlignment : byte
	{
		tvaTop,
		tvaCenter,
		tvaBottom
	}
	
	/// <summary>
	/// LayoutKind.Auto lets the runtime reorder and pack the fields, so this struct has no fixed
	/// memory layout and cannot be marshalled to native code. It has the same fields as HTMListB's
	/// TDrawContext except for that struct's leading pc, but the two are still separate types and
	/// cannot be assigned to each other.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TDrawContext
	{
		public int holdfont;
		public bool isPara;
		public Borland.Vcl.TColor pencolor;
		public Borland.Vcl.TRect fr;
		public bool WordWrap;
		public bool isSub;
		public bool isSup;
		public bool Invisible;
		public bool isShad;
		public int ShadowOffset;
		public Borland.Vcl.TColor ShadowColor;
		public uint DrawStyle;
		public bool Anchor;
		public int FocusLink;
		public string LastAnchor;
		public bool Error;
		public Borland.Vcl.TRect er;
		public Borland.Vcl.tagDRAWTEXTPARAMS dtp;
		public int nnFit;
		public Borland.Vcl.TSize nnSize;
		public int inspoint;
		public bool MouseInAnchor;
		public int ofsx;
		public bool HoverStyle;
		public int HoverLink;
		public Borland.Vcl.TColor HoverColor;
		public Borland.Vcl.TColor hvrcolor;
		public Borland.Vcl.TColor HoverFontColor;
		public bool Selected;
		public Borland.Vcl.TFont OldFont;
		public Borland.Vcl.TRect hr;
		public Borland.Vcl.TRect rr;
		public Borland.Vcl.TColor bgcolor;
		public Borland.Vcl.TColor hifcol;
		public Borland.Vcl.TColor hibcol;
		public Borland.Vcl.TColor paracolor;
		public int ListIndex;
		public Borland.Vcl.TColor hvrfntcolor;
		public Borland.Vcl.TColor URLColor;
		public bool Blink;
		public Borland.Vcl.TColor blnkcolor;
		public PictureContainer.THTMLPictureCache ic;
		public int hrgn;
		public int ImgIdx;
		public int AltImg;
		public Borland.Vcl.TPoint IMGSize;
		public Borland.Vcl.TImageList FImages;
		public bool Print;
		public double ResFactor;
	}
	
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TBevelColors
	{
		public Borland.Vcl.TColor TopColor;
		public Borland.Vcl.TColor BottomColor;
	}
	
}
