/*
 * Declares the HTML list box unit's event delegates, which carry an item index along with the
 * anchor, and two internal types: a two-value gradient direction and a TDrawContext struct of
 * drawing fields.
 */
namespace HTMListB
{
	public delegate void TAnchorClick(object Sender, int index, string anchor);
	
	/// <summary>
	/// Anchor is passed by reference, so a handler can replace the text and the caller sees the new
	/// string. The example uses this to turn it into "item " followed by the index and the old
	/// text.
	/// </summary>
	public delegate void TAnchorHintEvent(object Sender, int Index, ref string Anchor);
	
	internal enum TGradientDirection : byte
	{
		gdVertical,
		gdHorizontal
	}
	
	/// <summary>
	/// These are the fields of HTMLText's TDrawContext plus pc, a TPictureContainer. Its auto
	/// layout means it is not meant for native interop.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TDrawContext
	{
		public PictureContainer.TPictureContainer pc;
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
	
}
