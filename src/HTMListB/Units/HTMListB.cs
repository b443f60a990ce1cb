using System;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using PictureContainer;
using PictureContainer.Units;
using AdvGradient;
using AdvGradient.Units;
using AdvStyleIF.Units;
using Borland.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HTMListB.Units {
public sealed partial class HTMListB {
	public const byte MAJ_VER = 1;
	public const byte MIN_VER = 9;
	public const byte REL_VER = 0;
	public const byte BLD_VER = 0;
  /// <summary>
  /// Runs the type initializers of the units this one depends on, in this order, before Initialize.
  /// </summary>
  static HTMListB() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComObj).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActiveX).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PictureContainer.Units.PictureContainer).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdvGradient.Units.AdvGradient).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdvStyleIF.Units.AdvStyleIF).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CommCtrl).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShellAPI).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
    Initialize();
  }
  /// <summary>
  /// Copies the bitmap into a device-independent header and pixel buffer, then stretches it into
  /// DestRect on the target canvas. The header block comes from unmanaged memory sized by
  /// GetDIBSizes and is freed in the finally block, even if GetDIB or StretchDIBits throws.
  /// </summary>
  internal static void PrintBitmap(TCanvas Canvas, TRect DestRect, TBitmap Bitmap) {
    uint BitmapHandle;
    BitmapHandle = Bitmap.Handle;
    uint InfoSize = 0, ImageSize = 0;
    Borland.Vcl.Units.Graphics.GetDIBSizes(BitmapHandle, ref InfoSize, ref ImageSize);
    IntPtr BitmapInfo = Marshal.AllocHGlobal((int)InfoSize);
    try {
        byte[] DIBits = new byte[ImageSize];
        Borland.Vcl.Units.Graphics.GetDIB(BitmapHandle, 0, BitmapInfo, ref DIBits);
        Borland.Vcl.Units.Windows.StretchDIBits(Canvas.Handle, DestRect.Left, DestRect.Top, DestRect.Right - DestRect.Left, DestRect.Bottom - DestRect.Top, 0, 0, Bitmap.Width, Bitmap.Height, DIBits, BitmapInfo, 0, 13369376);
    } finally {
        Marshal.FreeHGlobal(BitmapInfo);
    }
  }
  /// <summary>
  /// True only when the attributes can be read and the tested bit is set. A failed lookup returns
  /// -1 and gives false.
  /// </summary>
  internal static bool DirExists([In] string Name) {
    int Attr= (int)Borland.Vcl.Units.Windows.GetFileAttributes(Name);
    bool result;
    if (Attr == -1)
        result = false;
    else
        result = (16 & Attr) != 0;
    return result;
  }
  /// <summary>
  /// Draws the shell icon for APath and returns the icon size, unscaled. A numeric APath is used
  /// directly as the icon index. Paths that do not exist are still queried, using different flags.
  /// When printing, the icon is drawn into a bitmap and stretched by resfactor, so 32 pixels at 1.5
  /// become 48.
  /// </summary>
  internal static TPoint SysImage(TCanvas Canvas, int x, int y, string APath, bool large, bool draw, bool print, double resfactor) {
    TBitmap BitmapImg;
    int SysImageList, IconIndex;
    TPoint result;
    _SHFILEINFO FileInfo = default(_SHFILEINFO);
    int ErrCode = 0;
    IconIndex = Borland.Delphi.Units.System._ValLong(APath, ref ErrCode);
    if (!string.IsNullOrEmpty(APath) && ErrCode != 0) {
        if (SysUtils.FileExists(APath) || DirExists(APath))
            ShellAPI.SHGetFileInfo(APath, 0, out FileInfo, (uint)Marshal.SizeOf(typeof(_SHFILEINFO)), 16384);
        else
            ShellAPI.SHGetFileInfo(APath, 0, out FileInfo, (uint)Marshal.SizeOf(typeof(_SHFILEINFO)), 16400);
        IconIndex = FileInfo.iIcon;
    }

    if (large) {
        SysImageList = (int)ShellAPI.SHGetFileInfo("", 0, out FileInfo, (uint)Marshal.SizeOf(FileInfo.GetType()), 16384);
    } else {
        SysImageList = (int)ShellAPI.SHGetFileInfo("", 0, out FileInfo, (uint)Marshal.SizeOf(FileInfo.GetType()), 16385);
    }

    int IconWidth, IconHeight;
    CommCtrl.ImageList_GetIconSize(SysImageList, out IconWidth, out IconHeight);
    result = Types.Point(IconWidth, IconHeight);
    if (draw && !print) {
        CommCtrl.ImageList_Draw(SysImageList, IconIndex, Canvas.Handle, x, y, CommCtrl.ILD_TRANSPARENT);
    }

    if (draw && print) {
        BitmapImg = new TBitmap();
        BitmapImg.Width = IconWidth;
        BitmapImg.Height = IconHeight;
        CommCtrl.ImageList_Draw(SysImageList, IconIndex, BitmapImg.Canvas.Handle, 0, 0, 0);
        TRect R = default(TRect);
        R.Left = x;
        R.Top = y;
        R.Right = (int)(x + System.Math.Round(IconWidth * resfactor));
        R.Bottom = (int)(y + System.Math.Round(IconHeight * resfactor));
        PrintBitmap(Canvas, R, BitmapImg);
        BitmapImg.Free();
    }

    return result;
  }
  /// <summary>
  /// Fills R with Steps color bands, blending FromColor to ToColor. Direction true bands across x,
  /// false bands across y. A Steps value of 0 is treated as 1.
  /// </summary>
  internal static void DrawHTMLGradient(TCanvas Canvas, TColor FromColor, TColor ToColor, TColor BorderColor, int Steps, TRect R, bool Direction) {
    if (Steps == 0)
        Steps = 1;
    FromColor = (TColor)Graphics.ColorToRGB(FromColor);
    ToColor = (TColor)Graphics.ColorToRGB(ToColor);
    int StartR = (int)FromColor & 255;
    int StartG = ((int)FromColor & 65280) >>> 8;
    int StartB = ((int)FromColor & 16711680) >>> 16;
    int EndR = (int)ToColor & 255;
    int EndG = ((int)ToColor & 65280) >>> 8;
    int EndB = ((int)ToColor & 16711680) >>> 16;
    int diffR = EndR - StartR;
    int diffG = EndG - StartG;
    int diffB = EndB - StartB;
    double stepR = diffR / (double)Steps;
    double stepG = diffG / (double)Steps;
    double stepB = diffB / (double)Steps;
    double step;
    if (Direction)
        step = (R.Right - R.Left) / (double)Steps;
    else
        step = (R.Bottom - R.Top) / (double)Steps;
    for (int i = 0; i <= Steps - 1; i++) {
        int rval = (int)(StartR + System.Math.Round(stepR * i));
        int gval = (int)(StartG + System.Math.Round(stepG * i));
        int bval = (int)(StartB + System.Math.Round(stepB * i));
        int Br = (int)System.Math.Round(i * step);
        Canvas.Pen.Color = (TColor)(rval + (gval << 8) + (bval << 16));
        Canvas.Brush.Color = Canvas.Pen.Color;
        if (Direction) {
            // Each band extends one pixel past the truncated band size, clamped to the edge, so
            // rounding leaves no gaps. For example, width 100 with 128 steps gives a step of 0.78
            // and bands 1 pixel wide.
            int r = (int)(R.Left + Br + System.Math.Truncate(step) + 1);
            if (r > R.Right)
                r = R.Right;
            Canvas.Rectangle(R.Left + Br, R.Top, r, R.Bottom);
        } else {
            int r = (int)(R.Top + Br + System.Math.Truncate(step) + 1);
            if (r > R.Bottom)
                r = R.Bottom;
            Canvas.Rectangle(R.Left, R.Top + Br, R.Right, r);
        }
    }

    if (BorderColor != Graphics.clNone) {
        Canvas.Brush.Style = TBrushStyle.bsClear;
        Canvas.Pen.Color = BorderColor;
        Canvas.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
    }
  }
  /// <summary>
  /// Matches exact lowercase names only. An unknown name gives black. The system-color names are
  /// tried only when the first table did not match.
  /// </summary>
  internal static TColor Text2Color(string s) {
    TColor result = Graphics.clBlack;
    if (s == "clred")
        result = Graphics.clRed;
    else if (s == "clblack")
        result = Graphics.clBlack;
    else if (s == "clblue")
        result = Graphics.clBlue;
    else if (s == "clgreen")
        result = Graphics.clGreen;
    else if (s == "claqua")
        result = Graphics.clAqua;
    else if (s == "clyellow")
        result = Graphics.clYellow;
    else if (s == "clfuchsia")
        result = Graphics.clFuchsia;
    else if (s == "clwhite")
        result = Graphics.clWhite;
    else if (s == "cllime")
        result = Graphics.clLime;
    else if (s == "clsilver")
        result = Graphics.clSilver;
    else if (s == "clgray")
        result = Graphics.clGray;
    else if (s == "clolive")
        result = Graphics.clOlive;
    else if (s == "clnavy")
        result = Graphics.clNavy;
    else if (s == "clpurple")
        result = Graphics.clPurple;
    else if (s == "clteal")
        result = Graphics.clTeal;
    else if (s == "clmaroon")
        result = Graphics.clMaroon;

    if (result == Graphics.clBlack) {
        if (s == "clbackground")
            result = Graphics.clBackground;
        else if (s == "clactivecaption")
            result = Graphics.clActiveCaption;
        else if (s == "clinactivecaption")
            result = Graphics.clInactiveCaption;
        else if (s == "clmenu")
            result = Graphics.clMenu;
        else if (s == "clwindow")
            result = Graphics.clWindow;
        else if (s == "clwindowframe")
            result = Graphics.clWindowFrame;
        else if (s == "clmenutext")
            result = Graphics.clMenuText;
        else if (s == "clwindowtext")
            result = Graphics.clWindowText;
        else if (s == "clcaptiontext")
            result = Graphics.clCaptionText;
        else if (s == "clactiveborder")
            result = Graphics.clActiveBorder;
        else if (s == "clinactiveborder")
            result = Graphics.clInactiveBorder;
        else if (s == "clappworkspace")
            result = Graphics.clAppWorkSpace;
        else if (s == "clhighlight")
            result = Graphics.clHighlight;
        else if (s == "clhighlighttext")
            result = Graphics.clHighlightText;
        else if (s == "clbtnface")
            result = Graphics.clBtnFace;
        else if (s == "clbtnshadow")
            result = Graphics.clBtnShadow;
        else if (s == "clgraytext")
            result = Graphics.clGrayText;
        else if (s == "clbtntext")
            result = Graphics.clBtnText;
        else if (s == "clinactivecaptiontext")
            result = Graphics.clInactiveCaptionText;
        else if (s == "clbtnhighlight")
            result = Graphics.clBtnHighlight;
        else if (s == "cl3ddkshadow")
            result = Graphics.cl3DDkShadow;
        else if (s == "cl3dlight")
            result = Graphics.cl3DLight;
        else if (s == "clinfotext")
            result = Graphics.clInfoText;
        else if (s == "clinfobk")
            result = Graphics.clInfoBk;
    }

    return result;
  }
  /// <summary>
  /// Reads two hex digits. Characters at or above 'A' count as letters, so "FF" gives 255 and "1A"
  /// gives 26. Strings shorter than two characters give 0.
  /// </summary>
  internal static int HexVal(string s) {
    int result;
    if ((s?.Length ?? 0) < 2) {
        result = 0;
    } else {
        int b0;
        if (s[0] >= 65)
            b0 = s[0] - 65 + 10;
        else
            b0 = s[0] - 48;
        int b1;
        if (s[1] >= 65)
            b1 = s[1] - 65 + 10;
        else
            b1 = s[1] - 48;
        result = (b0 << 4) + b1;
    }

    return result;
  }
  /// <summary>
  /// Reads RRGGBB after one leading character, using 1-based Copy. TColor keeps red in the low
  /// byte, so "#FF8000" gives r=255, g=128&lt;&lt;8 and b=0.
  /// </summary>
  internal static TColor Hex2Color(string s) {
    int r = HexVal(Borland.Delphi.Units.System.Copy(s, 2, 2));
    int g = HexVal(Borland.Delphi.Units.System.Copy(s, 4, 2)) << 8;
    int b = HexVal(Borland.Delphi.Units.System.Copy(s, 6, 2)) << 16;
    return (TColor)(b + g + r);
  }
  internal static int IPos(string su, string s) {
    return Borland.Delphi.Units.System.Pos(SysUtils.UpperCase(su), SysUtils.UpperCase(s));
  }
  internal static int IStrToInt(string s) {
    int ErrCode = 0;
    return Borland.Delphi.Units.System._ValLong(s, ref ErrCode);
  }
  /// <summary>
  /// Removes only the first "&lt;#" marker's '&lt;' and the next '&gt;' after it. The '#' and the
  /// text between are kept, so "a&lt;#name&gt;b" becomes "a#nameb".
  /// </summary>
  internal static string DBTagStrip(string s) {
    int p = Borland.Delphi.Units.System.Pos("<#", s);
    string result;
    if (p > 0) {
        result = Borland.Delphi.Units.System.Copy(s, 1, p-1);
        Borland.Delphi.Units.System.Delete(ref s, 1, p);
        int z = Borland.Delphi.Units.System.Pos(">", s);
        if (z > 0)
            Borland.Delphi.Units.System.Delete(ref s, z, 1);
        result = result + s;
    } else
        result = s;

    return result;
  }
  /// <summary>
  /// Drops all CR and LF characters. When b is set, each CR becomes &lt;BR&gt;, so CRLF gives one
  /// break and a lone LF gives none.
  /// </summary>
  internal static string CRLFStrip(string s, bool b) {
    string result = "";
    for (int i = 1; i <= (s?.Length ?? 0); ++i) {
        switch (s[i - 1]) {
        case '\n':case '\r':
            if (s[i - 1] == '\r' && b)
                result = result + "<BR>";
            break;
        default:
            result = result + s[i - 1];
            break;
        }
    }

    return result;
  }
  internal static int VarPos(string su, string s, ref int Res) {
    Res = Borland.Delphi.Units.System.Pos(su, s);
    return Res;
  }
  /// <summary>
  /// Finds Srch ignoring case and replaces its first match with Repl. Returns false and leaves Dest
  /// unchanged when there is no match.
  /// </summary>
  internal static bool TagReplaceString([In] string Srch, [In] string Repl, ref string Dest) {
    int p = IPos(Srch, Dest);
    bool result;
    if (p > 0) {
        result = true;
        Borland.Delphi.Units.System.Delete(ref Dest, p, Srch?.Length ?? 0);
        Dest = Borland.Delphi.Units.System.Copy(Dest, 1, p - 1) + Repl + Borland.Delphi.Units.System.Copy(Dest, p, Dest?.Length ?? 0);
    } else
        result = false;

    return result;
  }
  /// <summary>
  /// Rotates the current font by Angle degrees. LOGFONT escapement and orientation are in tenths of
  /// a degree, so 90 becomes 900. The previous font handle is kept in Context for RestoreFont.
  /// </summary>
  internal static void RotateFont(ref TDrawContext Context, TCanvas Canvas, int Angle) {
    tagLOGFONT LF = default(tagLOGFONT);
    Windows.GetObject(Canvas.Font.Handle, Marshal.SizeOf(LF.GetType()), out LF);
    LF.lfEscapement = Angle * 10;
    LF.lfOrientation = Angle * 10;
    Context.holdfont=(int)Windows.SelectObject(Canvas.Handle, Windows.CreateFontIndirect(ref LF));
  }
  /// <summary>
  /// Selects the saved font back and deletes the rotated font that RotateFont created. It must run
  /// once for each RotateFont on the same canvas.
  /// </summary>
  internal static void RestoreFont(ref TDrawContext Context, TCanvas Canvas) {
    uint SelectedObject=Windows.SelectObject(Canvas.Handle, (uint)Context.holdfont);
    Windows.DeleteObject(SelectedObject);
  }
  /// <summary>
  /// Draws or measures markup text line by line inside fr and returns true when the mouse point
  /// (XPos, YPos) is over a link. XSize, YSize, HyperLinks, MouseLink, StripVal and FocusAnchor are
  /// reset here and rebuilt by the line calls.
  /// </summary>
  internal static bool HTMLDrawEx(
    TCanvas Canvas,
    string s,
    TRect fr,
    TImageList FImages,
    int XPos, int YPos, int FocusLink, int HoverLink, int ShadowOffset,
    bool CheckHotSpot, bool CheckHeight, bool Print, bool Selected, bool Blink, bool HoverStyle, bool WordWrap,
    double ResFactor,
    TColor URLColor, TColor HoverColor, TColor HoverFontColor, TColor ShadowColor,
    ref string AnchorVal, ref string StripVal, ref string FocusAnchor, ref int XSize, ref int YSize, ref int HyperLinks, ref int MouseLink, ref TRect HoverRect,
    THTMLPictureCache ic, TPictureContainer pc, int LineSpacing
  ) {
    TDrawContext Context = default(TDrawContext);
    Context.pc = pc;
    Context.ic = ic;
    Context.ShadowColor = ShadowColor;
    Context.HoverFontColor = HoverFontColor;
    Context.HoverColor = HoverColor;
    Context.URLColor = URLColor;
    Context.ResFactor = ResFactor;
    Context.WordWrap = WordWrap;
    Context.HoverStyle = HoverStyle;
    Context.Blink = Blink;
    Context.Selected = Selected;
    Context.Print = Print;
    Context.ShadowOffset = ShadowOffset;
    Context.HoverLink = HoverLink;
    Context.FocusLink = FocusLink;
    Context.FImages = FImages;
    Context.fr = fr;
    Context.Anchor = false;
    Context.Error = false;
    Context.OldFont = new TFont();
    Context.OldFont.Assign(Canvas.Font);
    bool b;
    TFont LineFont;
    TFont Font2;
    bool IsOver;
    string temps;
    TRect R;
    TRect R1;
    int LineWidth = 0;
    int LineTextHeight;
    int MinLineHeight;
    int ImgOfs;
    int ImgH;
    int SubH;
    TAlignment align;
    int indent;
    TFont cf = new TFont();
    cf.Assign(Canvas.Font);
    LineFont = new TFont();
    LineFont.Assign(Canvas.Font);
    TFont tf = new TFont();
    tf.Assign(Canvas.Font);
    Font2 = new TFont();
    Font2.Assign(Canvas.Font);
    Context.blnkcolor = Canvas.Brush.Color;
    Canvas.Brush.Color = Graphics.clNone;
    Context.bgcolor = Graphics.clNone;
    Context.paracolor = Graphics.clNone;
    Context.isPara = false;
    Context.isShad = false;
    Context.Invisible = false;
    Context.ofsx = 0;
    bool HotSpot = false, ImageHotSpot = false, hasanchor;
    string _lastanchor;
    int SavedHyperLinks, SavedListIndex;
    int SavedImgIdx;
    int NewOfsX = 0;
    IsOver = false;
    R = Context.fr;
    R.Left = R.Left + 1;
    align = TAlignment.taLeftJustify;
    indent = 0;
    XSize = 0;
    YSize = 0;
    HyperLinks = 0;
    SavedHyperLinks = 0;
    Context.ListIndex = 0;
    SavedListIndex = 0;
    StripVal = "";
    FocusAnchor = "";
    MouseLink = -1;
    Context.MouseInAnchor = false;
    Context.ImgIdx = 0;
    Context.AltImg = -1;
    Windows.SetBkMode(Canvas.Handle, Windows.TRANSPARENT);
    Context.DrawStyle = 616;
    if (!Context.WordWrap) {
        Context.DrawStyle = Context.DrawStyle | DT_END_ELLIPSIS;
    }

    // Each TagReplaceString call replaces only the first match, so the pass repeats until a whole
    // pass changes nothing. "&amp;" becomes a doubled ampersand, not a single one.
    if (Borland.Delphi.Units.System.Pos("&", s) > 0) {
        do {
            b = false;
            if (TagReplaceString("&amp;", "&&", ref s)) {
                b = true;
            }

            if (TagReplaceString("&quot;", "\"", ref s)) {
                b = true;
            }

            if (TagReplaceString("&sect;", "\xA7", ref s)) {
                b = true;
            }

            if (TagReplaceString("&permil;", "\u2030", ref s)) {
                b = true;
            }

            if (TagReplaceString("&reg;", "\xAE", ref s)) {
                b = true;
            }

            if (TagReplaceString("&copy;", "\xA9", ref s)) {
                b = true;
            }

            if (TagReplaceString("&para;", "\xB6", ref s)) {
                b = true;
            }

            if (TagReplaceString("&trade;", "\u2122", ref s)) {
                b = true;
            }

            if (TagReplaceString("&euro;", "\u20AC", ref s)) {
                b = true;
            }
        } while (b);
    }

    // The "<#" marker is removed and line breaks are turned into <BR> before any line is drawn.
    s = DBTagStrip(s);
    s = CRLFStrip(s, true);
    Context.inspoint = 0;

    // HTMLDrawLine consumes text from s, so the loop ends when the markup runs out or when the
    // next line would not fit.
    while (!string.IsNullOrEmpty(s)) {
        Context.OldFont.Assign(Font2);
        Canvas.Font.Assign(LineFont);
        hasanchor = Context.Anchor;
        _lastanchor = Context.LastAnchor;
        ImgH = 0;
        SubH = 0;
        ImgOfs = 0;
        Context.isSup = false;
        Context.isSub = false;
        LineTextHeight = Canvas.TextHeight("gh");
        MinLineHeight = LineTextHeight;
        SavedImgIdx = Context.ImgIdx;
        // First pass: measures the line at the unaligned rect so its width, height and alignment
        // are known, and returns the line's markup in temps for the second pass.
        temps = HTMLDrawLine(ref XSize, ref MouseLink, ref HoverRect, ref AnchorVal, ref FocusAnchor, ref HyperLinks, ref StripVal, ref Context, Canvas, ref s, R, true, ref LineWidth, ref LineTextHeight, ref SubH, ref ImgH, ref ImgOfs, ref align, ref indent, XPos, YPos, ref HotSpot, ref ImageHotSpot, Context.ofsx, ref NewOfsX);
        // Anchor state is put back after measuring, so a link that spans lines is seen again on
        // the drawing pass.
        Context.Anchor = hasanchor;
        Context.LastAnchor = _lastanchor;
        LineFont.Assign(Canvas.Font);
        Font2.Assign(Context.OldFont);
        LineTextHeight += LineSpacing;
        R1 = R;
        if (align == TAlignment.taCenter) {
            if (R.Right - R.Left - LineWidth > 0) {
                // Centering uses half of the spare width. For example, a rect 200 wide and a line
                // 120 wide give an offset of 40.
                R1.Left = R.Left + (R.Right - R.Left - LineWidth >>> 1);
            }
        } else if (align == TAlignment.taRightJustify) {
            if (R.Right - LineWidth > R.Left) {
                R1.Left = R.Right - LineWidth;
            }
        }

        R1.Left = R1.Left + indent;
        R1.Bottom = R1.Top + LineTextHeight + SubH + ImgH;
        if (!CheckHeight) {
            // Second pass: restores the fonts, link count, list index and image index saved before
            // measuring, so drawing the same line does not count its links or images twice.
            Context.OldFont.Assign(tf);
            Canvas.Font.Assign(cf);
            HyperLinks = SavedHyperLinks;
            Context.ListIndex = SavedListIndex;
            Context.ImgIdx = SavedImgIdx;
            HTMLDrawLine(ref XSize, ref MouseLink, ref HoverRect, ref AnchorVal, ref FocusAnchor, ref HyperLinks, ref StripVal, ref Context, Canvas, ref temps, R1, CheckHotSpot, ref LineWidth, ref LineTextHeight, ref SubH, ref ImgH, ref ImgOfs, ref align, ref indent, XPos, YPos, ref HotSpot, ref ImageHotSpot, Context.ofsx, ref NewOfsX);
            SavedHyperLinks = HyperLinks;
            SavedListIndex = Context.ListIndex;
            // Hover counts only inside a band one text height tall, ending ImgOfs above the line
            // bottom, or when the line call reports ImageHotSpot.
            if (HotSpot && YPos > R1.Bottom - ImgOfs - Canvas.TextHeight("gh") && YPos < R1.Bottom - ImgOfs || ImageHotSpot) {
                IsOver = true;
            }

            Context.ofsx = NewOfsX;
            cf.Assign(Canvas.Font);
            tf.Assign(Context.OldFont);
        }

        R.Top = R.Top + LineTextHeight + SubH + ImgH;
        YSize = YSize + LineTextHeight + SubH + ImgH;
        // Stops once another line of minimum height would pass the bottom edge. In height-check
        // mode every line is measured.
        if (R.Top + MinLineHeight > R.Bottom && !CheckHeight) {
            s = "";
        }
    }

    // Empty markup still reports one text line of height, and two pixels are always added to the
    // total.
    if (YSize == 0) {
        YSize = Canvas.TextHeight("gh");
    }

    YSize = YSize + 2;
    Context.inspoint = Context.inspoint >>> 1;
    Canvas.Brush.Color = Context.blnkcolor;
    Canvas.Font.Assign(Context.OldFont);
    Context.OldFont.Free();
    cf.Free();
    LineFont.Free();
    tf.Free();
    Font2.Free();
    return IsOver;
  }
  private const uint DT_CALCRECT = 1024;
  private const uint DT_END_ELLIPSIS = 32768;
  /// <summary>
  /// Lays out one line of markup taken off the front of s and returns that line's markup.
  /// HTMLDrawEx calls it twice for each line: first with Calc at the unaligned rect, to cut and
  /// measure the line, then with the returned markup at the aligned rect r, as tall as the line,
  /// to draw it (Calc false) or only to hit-test it (Calc true).
  /// A line ends after &lt;BR&gt; or &lt;HR&gt;, before a block tag (&lt;P&gt;, &lt;/P&gt;, the list
  /// tags, &lt;HR&gt;, &lt;IND&gt;) that follows text, or where the width runs out: with WordWrap
  /// at the last space that fits; without it the piece that does not fit is drawn with an ellipsis
  /// (DT_END_ELLIPSIS in DrawStyle) and the rest of the line is left out.
  /// LineWidth is measured from the line's left edge; LineTextHeight is the tallest text; SubH is
  /// the room for superscripts above and subscripts below the text, ImgH the room images need above
  /// it and ImgOfs how far the text's bottom sits above the line's bottom. The heights only grow,
  /// so the second pass keeps what the first gave, LineSpacing included. Align (&lt;P align&gt;) and
  /// Indent (&lt;IND x&gt;) hold for the lines that follow too; NewOfsX is where the next line
  /// starts: after the bullet while inside a list item.
  /// </summary>
  internal static string HTMLDrawLine(ref int XSize, ref int MouseLink, ref TRect HoverRect, ref string AnchorVal, ref string FocusAnchor, ref int HyperLinks, ref string StripVal, ref TDrawContext Context, TCanvas Canvas, ref string s, TRect r, bool Calc, ref int LineWidth, ref int LineTextHeight, ref int SubH, ref int ImgH, ref int ImgOfs, ref TAlignment Align, ref int Indent, int XPos, int YPos, ref bool HotSpot, ref bool ImageHotSpot, int OfsX, ref int NewOfsX) {
    // The first pass leaves in Context.rr the line it measured; the second pass of that line
    // starts at the same top. Plain text is gathered in the first pass only, and links are
    // hit-tested in the second, where the line sits at its aligned place.
    bool SecondPass = Context.rr.Bottom > Context.rr.Top && r.Top == Context.rr.Top;
    TDrawContext Start = Context;
    // Lines are cut to the width HTMLDrawEx lays them out in, whichever rect the pass gets, so
    // both passes cut a line at the same place. x runs from the line's left edge.
    int Width = Context.fr.Right - Context.fr.Left - 1;
    int x = OfsX;
    int LinkStart = x;
    int TextBottom = r.Bottom - ImgOfs;
    int ImgMax = 0, Raise = 0, Drop = 0;
    bool HasContent = false, LineEnd = false, Cut = false, ParaDone = false;
    string result = "";
    HotSpot = false;
    ImageHotSpot = false;
    NewOfsX = OfsX;
    Context.isSub = false;
    Context.isSup = false;
    while (!string.IsNullOrEmpty(s) && !LineEnd) {
        int e = Borland.Delphi.Units.System.Pos(">", s);
        bool IsTag = s[0] == '<' && e > 0;
        string Tag = IsTag ? Borland.Delphi.Units.System.Copy(s, 2, e - 2) : "";
        string Name = TagName(Tag);
        if (IsTag && HasContent && StartsLine(Name)) {
            // A block tag after text starts the next line; when nothing visible follows it, it
            // is dropped instead, so it adds no empty line.
            if (!HasVisibleContent(Borland.Delphi.Units.System.Copy(s, e + 1, s.Length))) {
                result = result + s;
                s = "";
            }
            break;
        }

        // The paragraph's background goes under the line once the paragraph tags at its start
        // are read.
        if (!ParaDone && Name != "P" && Name != "/P") {
            ParaDone = true;
            if (!Calc && Context.paracolor != Graphics.clNone)
                Fill(Canvas, Context.paracolor, Types.Rect(Context.fr.Left + 1 + Indent, r.Top, Context.fr.Right, r.Bottom));
        }

        if (!IsTag) {
            // Text runs to the next '<'; a '<' with no '>' after it is text too.
            int q = Borland.Delphi.Units.System.Pos("<", Borland.Delphi.Units.System.Copy(s, 2, s.Length));
            string Text = q > 0 ? Borland.Delphi.Units.System.Copy(s, 1, q) : s;
            string Part = Text;
            int Taken = Text.Length;
            if (!Cut) {
                int th = Canvas.TextHeight("gh");
                Windows.GetTextExtentExPoint(Canvas.Handle, Text, Text.Length, System.Math.Max(0, Width - Indent - x), out Context.nnFit, IntPtr.Zero, out Context.nnSize);
                if (Context.nnFit < Text.Length) {
                    if (!Context.WordWrap) {
                        Cut = true;
                    } else {
                        // Breaks at the last space that fits and drops that space. A word that
                        // does not fit goes to the next line, or is split when it is alone on it.
                        LineEnd = true;
                        int sp = LastSpace(Borland.Delphi.Units.System.Copy(Text, 1, Context.nnFit + 1));
                        if (sp > 1 || sp == 1 && HasContent) {
                            Part = Borland.Delphi.Units.System.Copy(Text, 1, sp - 1);
                            Taken = sp;
                        } else if (HasContent) {
                            Part = "";
                            Taken = 0;
                        } else {
                            Taken = System.Math.Max(1, Context.nnFit);
                            Part = Borland.Delphi.Units.System.Copy(Text, 1, Taken);
                        }
                    }
                }

                if (Part != "") {
                    // The piece cut with an ellipsis takes the rest of the line.
                    int w = Cut ? System.Math.Max(0, Width - Indent - x) : TextExtent(Canvas, Context.DrawStyle, Part);
                    int Shift = 0;
                    if (Context.isSup) {
                        Shift = -(th / 3);
                        Raise = System.Math.Max(Raise, th / 3);
                    } else if (Context.isSub) {
                        Shift = th / 3;
                        Drop = System.Math.Max(Drop, th / 3);
                    }

                    LineTextHeight = System.Math.Max(LineTextHeight, th);
                    if (!Calc && !Context.Invisible)
                        DrawPiece(Canvas, ref Context, Part, Types.Rect(r.Left + x, r.Top, r.Left + x + w, TextBottom + Shift), th);
                    else if (!Calc && Context.blnkcolor != Graphics.clNone)
                        // Hidden blink text: its place takes the brush colour the caller set.
                        Fill(Canvas, Context.blnkcolor, Types.Rect(r.Left + x, TextBottom + Shift - th, r.Left + x + w, TextBottom + Shift));
                    x = x + w;
                    HasContent = true;
                }
            }

            if (!SecondPass)
                StripVal = StripVal + SysUtils.StringReplace(Borland.Delphi.Units.System.Copy(Text, 1, Taken), "&&", "&", TReplaceFlags.rfReplaceAll);
            result = result + Part;
            Borland.Delphi.Units.System.Delete(ref s, 1, Taken);
            continue;
        }

        THTMLPicture Pic = null;
        int ImageNr = -1;
        if (Name == "IMG") {
            Pic = FindImage(ref Context, TagAttr(Tag, "src"), out ImageNr);
            // With word wrap an image that does not fit after text goes to the next line.
            if (!Cut && Context.WordWrap && HasContent && x + Context.IMGSize.X > Width - Indent)
                break;
        }

        result = result + Borland.Delphi.Units.System.Copy(s, 1, e);
        Borland.Delphi.Units.System.Delete(ref s, 1, e);
        switch (Name) {
        case "B":
            Canvas.Font.Style = Canvas.Font.Style | TFontStyles.fsBold;
            break;
        case "/B":
            Canvas.Font.Style = Canvas.Font.Style & ~TFontStyles.fsBold;
            break;
        case "I":
            Canvas.Font.Style = Canvas.Font.Style | TFontStyles.fsItalic;
            break;
        case "/I":
            Canvas.Font.Style = Canvas.Font.Style & ~TFontStyles.fsItalic;
            break;
        case "U":
            Canvas.Font.Style = Canvas.Font.Style | TFontStyles.fsUnderline;
            break;
        case "/U":
            Canvas.Font.Style = Canvas.Font.Style & ~TFontStyles.fsUnderline;
            break;
        case "FONT":
            // </FONT> goes back to the font kept in OldFont.
            Context.OldFont.Assign(Canvas.Font);
            if (TagAttr(Tag, "face") != "")
                Canvas.Font.Name = TagAttr(Tag, "face");
            if (TagAttr(Tag, "size") != "")
                Canvas.Font.Size = IStrToInt(TagAttr(Tag, "size"));
            // A selected item keeps the selection font colour the caller set.
            if (TagAttr(Tag, "color") != "" && !Context.Selected)
                Canvas.Font.Color = TagColor(TagAttr(Tag, "color"));
            if (TagAttr(Tag, "bgcolor") != "")
                Context.bgcolor = TagColor(TagAttr(Tag, "bgcolor"));
            break;
        case "/FONT":
            Canvas.Font.Assign(Context.OldFont);
            Context.bgcolor = Graphics.clNone;
            break;
        case "SUB":
            Context.isSub = true;
            break;
        case "/SUB":
            Context.isSub = false;
            break;
        case "SUP":
            Context.isSup = true;
            break;
        case "/SUP":
            Context.isSup = false;
            break;
        case "SHAD":
            Context.isShad = true;
            break;
        case "/SHAD":
            Context.isShad = false;
            break;
        case "BLINK":
            // Blinking text keeps its place but is drawn only while Blink is on.
            Context.Invisible = !Context.Blink;
            break;
        case "/BLINK":
            Context.Invisible = false;
            break;
        case "HI":
            Context.hifcol = Graphics.clHighlightText;
            Context.hibcol = Graphics.clHighlight;
            break;
        case "E":
            Context.hifcol = Graphics.clBlack;
            Context.hibcol = Graphics.clYellow;
            break;
        case "/HI":
        case "/E":
            Context.hifcol = Graphics.clNone;
            Context.hibcol = Graphics.clNone;
            break;
        case "Z":
            // Hidden text is skipped with everything in it, up to </Z>.
            int z = IPos("</Z>", s);
            int n = z > 0 ? z + 3 : s.Length;
            result = result + Borland.Delphi.Units.System.Copy(s, 1, n);
            Borland.Delphi.Units.System.Delete(ref s, 1, n);
            break;
        case "A":
            // Links are numbered from 0 in the order they start; the number is what FocusLink,
            // HoverLink and MouseLink refer to.
            Context.Anchor = true;
            Context.LastAnchor = TagAttr(Tag, "href");
            LinkStart = x;
            if (HyperLinks == Context.FocusLink)
                FocusAnchor = Context.LastAnchor;
            Context.MouseInAnchor = Context.HoverStyle && HyperLinks == Context.HoverLink;
            HyperLinks++;
            // pencolor keeps the text colour the link replaces, for </A>.
            Context.pencolor = Canvas.Font.Color;
            if (Context.MouseInAnchor && Context.HoverFontColor != Graphics.clNone)
                Canvas.Font.Color = Context.HoverFontColor;
            else if (Context.URLColor != Graphics.clNone)
                Canvas.Font.Color = Context.URLColor;
            Canvas.Font.Style = Canvas.Font.Style | TFontStyles.fsUnderline;
            break;
        case "/A":
            if (Context.Anchor) {
                LinkPart(Canvas, ref Context, Types.Rect(r.Left + LinkStart, r.Top, r.Left + x, r.Bottom), HyperLinks - 1, !Calc, SecondPass, XPos, YPos, ref MouseLink, ref AnchorVal, ref HoverRect, ref HotSpot);
                Context.Anchor = false;
                Context.MouseInAnchor = false;
                Canvas.Font.Color = Context.pencolor;
                Canvas.Font.Style = Canvas.Font.Style & ~TFontStyles.fsUnderline;
            }
            break;
        case "IMG":
            if (Cut || Context.IMGSize.X == 0)
                break;
            if (!Context.WordWrap && x + Context.IMGSize.X > Width - Indent) {
                // Without word wrap the line ends at an image that does not fit.
                Cut = true;
                x = System.Math.Max(x, Width - Indent);
                break;
            }

            // Images stand on the text's bottom; a link around one makes it a hotspot.
            TRect ir = Types.Rect(r.Left + x, TextBottom - Context.IMGSize.Y, r.Left + x + Context.IMGSize.X, TextBottom);
            if (!Calc && !Context.Invisible) {
                if (Pic != null)
                    Canvas.Draw(ir.Left, ir.Top, Pic);
                else
                    Context.FImages.Draw(Canvas, ir.Left, ir.Top, ImageNr);
            }

            if (SecondPass && Context.Anchor && Types.PtInRect(ir, Types.Point(XPos, YPos)))
                ImageHotSpot = true;
            ImgMax = System.Math.Max(ImgMax, Context.IMGSize.Y);
            x = x + Context.IMGSize.X;
            HasContent = true;
            break;
        case "BR":
            LineEnd = true;
            if (!SecondPass)
                StripVal = StripVal + "\r\n";
            break;
        case "HR":
            {
                // A rule across the whole width, on a line of its own; it adds nothing to the
                // line's width, so alignment and XSize leave it out.
                int th = Canvas.TextHeight("gh");
                LineTextHeight = System.Math.Max(LineTextHeight, th);
                if (!Calc) {
                    TColor pc = Canvas.Pen.Color;
                    Canvas.Pen.Color = Canvas.Font.Color;
                    Canvas.MoveTo(Context.fr.Left + 1 + Indent, TextBottom - th / 2);
                    Canvas.LineTo(Context.fr.Right - 1, TextBottom - th / 2);
                    Canvas.Pen.Color = pc;
                }

                HasContent = true;
                LineEnd = true;
                if (!SecondPass)
                    StripVal = StripVal + "\r\n";
            }
            break;
        case "P":
            {
                string al = SysUtils.LowerCase(TagAttr(Tag, "align"));
                if (al == "center")
                    Align = TAlignment.taCenter;
                else if (al == "right")
                    Align = TAlignment.taRightJustify;
                else
                    Align = TAlignment.taLeftJustify;
                Context.isPara = true;
                Context.paracolor = TagAttr(Tag, "bgcolor") != "" ? TagColor(TagAttr(Tag, "bgcolor")) : Graphics.clNone;
            }
            break;
        case "/P":
            Align = TAlignment.taLeftJustify;
            Context.isPara = false;
            Context.paracolor = Graphics.clNone;
            break;
        case "IND":
            Indent = IStrToInt(TagAttr(Tag, "x"));
            break;
        case "UL":
            Context.ListIndex = 0;
            break;
        case "OL":
            Context.ListIndex = 1;
            break;
        case "/UL":
        case "/OL":
            Context.ListIndex = 0;
            x = 0;
            NewOfsX = 0;
            break;
        case "LI":
            {
                // The item starts at the left edge with its bullet, or its number inside <OL>;
                // the lines it wraps to start after the bullet.
                int th = Canvas.TextHeight("gh");
                LineTextHeight = System.Math.Max(LineTextHeight, th);
                x = 0;
                if (Context.ListIndex > 0) {
                    string Nr = SysUtils.IntToStr(Context.ListIndex) + ". ";
                    Context.ListIndex++;
                    x = TextExtent(Canvas, Context.DrawStyle, Nr);
                    if (!Calc && !Context.Invisible)
                        DrawPiece(Canvas, ref Context, Nr, Types.Rect(r.Left, r.Top, r.Left + x, TextBottom), th);
                } else {
                    x = th;
                    if (!Calc && !Context.Invisible) {
                        int d = th / 3;
                        int bx = r.Left + (th - d) / 2;
                        int by = TextBottom - (th + d) / 2;
                        TColor pc = Canvas.Pen.Color;
                        Canvas.Pen.Color = Canvas.Font.Color;
                        Canvas.Brush.Color = Canvas.Font.Color;
                        Canvas.Ellipse(bx, by, bx + d + 1, by + d + 1);
                        Canvas.Brush.Color = Graphics.clNone;
                        Canvas.Pen.Color = pc;
                    }
                }

                LinkStart = x;
                NewOfsX = x;
                HasContent = true;
            }
            break;
        }
    }

    // A link still open at the end has its part on this line closed here; it goes on in the next.
    if (Context.Anchor)
        LinkPart(Canvas, ref Context, Types.Rect(r.Left + LinkStart, r.Top, r.Left + x, r.Bottom), HyperLinks - 1, !Calc, SecondPass, XPos, YPos, ref MouseLink, ref AnchorVal, ref HoverRect, ref HotSpot);

    LineWidth = x;
    XSize = System.Math.Max(XSize, Indent + LineWidth);
    SubH = System.Math.Max(SubH, Raise + Drop);
    ImgOfs = System.Math.Max(ImgOfs, Drop);
    ImgH = System.Math.Max(ImgH, ImgMax - LineTextHeight);
    if (SecondPass) {
        Context.rr = default(TRect);
    } else {
        // Measuring leaves the drawing state (shadow, blink, colours, paragraph, hover) as it
        // found it, so the second pass starts the line from the same state; only the list
        // number moves on.
        int Number = Context.ListIndex;
        Context = Start;
        Context.ListIndex = Number;
        Context.rr = Types.Rect(r.Left, r.Top, r.Left + LineWidth, r.Top + LineTextHeight + SubH + ImgH);
    }

    return result;
  }
  /// <summary>
  /// The tag's name in capitals, "/B" for &lt;/b&gt;; Tag is the text between '&lt;' and '&gt;'.
  /// </summary>
  internal static string TagName(string Tag) {
    int p = Borland.Delphi.Units.System.Pos(" ", Tag);
    if (p > 0)
        Tag = Borland.Delphi.Units.System.Copy(Tag, 1, p - 1);
    return SysUtils.UpperCase(Tag);
  }
  /// <summary>
  /// The value of attribute Name in Tag, without its quotes, or "" when it is not there. The name
  /// must follow a space, so "color" is not found inside "bgcolor".
  /// </summary>
  internal static string TagAttr(string Tag, string Name) {
    int p = IPos(" " + Name + "=", Tag);
    if (p == 0)
        return "";
    string v = Borland.Delphi.Units.System.Copy(Tag, p + Name.Length + 2, Tag.Length);
    if (v != "" && (v[0] == '"' || v[0] == '\'')) {
        int q = Borland.Delphi.Units.System.Pos(v[0].ToString(), Borland.Delphi.Units.System.Copy(v, 2, v.Length));
        return q > 0 ? Borland.Delphi.Units.System.Copy(v, 2, q - 1) : Borland.Delphi.Units.System.Copy(v, 2, v.Length);
    }

    p = Borland.Delphi.Units.System.Pos(" ", v);
    return p > 0 ? Borland.Delphi.Units.System.Copy(v, 1, p - 1) : v;
  }
  /// <summary>
  /// A colour written as #RRGGBB or by name (clRed, clInfoBk ...).
  /// </summary>
  internal static TColor TagColor(string v) {
    if (Borland.Delphi.Units.System.Pos("#", v) == 1)
        return Hex2Color(SysUtils.UpperCase(v));
    return Text2Color(SysUtils.LowerCase(v));
  }
  /// <summary>
  /// Tags that begin a line of their own.
  /// </summary>
  internal static bool StartsLine(string Name) {
    switch (Name) {
    case "P": case "/P": case "UL": case "/UL": case "OL": case "/OL": case "LI": case "HR": case "IND":
        return true;
    default:
        return false;
    }
  }
  /// <summary>
  /// True when markup s still shows something: text, a break, a rule, an image or a list item.
  /// </summary>
  internal static bool HasVisibleContent(string s) {
    return HTMLStrip(s) != "" || IPos("<IMG", s) > 0 || IPos("<LI", s) > 0;
  }
  /// <summary>
  /// The 1-based position of the last space in s, or 0.
  /// </summary>
  internal static int LastSpace(string s) {
    return s.LastIndexOf(' ') + 1;
  }
  /// <summary>
  /// The width DrawText gives Text in Style on the canvas's font, so measuring agrees with drawing
  /// (a doubled '&amp;' shows, and counts, once).
  /// </summary>
  internal static int TextExtent(TCanvas Canvas, uint Style, string Text) {
    TRect R = Types.Rect(0, 0, 0, 0);
    Windows.DrawText(Canvas.Handle, Text, -1, ref R, (Style | DT_CALCRECT) & ~DT_END_ELLIPSIS);
    return R.Right - R.Left;
  }
  internal static void Fill(TCanvas Canvas, TColor Color, TRect R) {
    Canvas.Brush.Color = Color;
    Canvas.FillRect(R);
    Canvas.Brush.Color = Graphics.clNone;
  }
  /// <summary>
  /// Draws a piece of text bottom-aligned in R with DrawStyle: on its background (a hovered link's
  /// HoverColor, a highlight's or the font's bgcolor) over th pixels, after its shadow inside
  /// &lt;SHAD&gt;. A highlight is on while hifcol and hibcol differ: HTMLDrawEx leaves both 0 and
  /// &lt;/HI&gt; and &lt;/E&gt; set both to clNone.
  /// </summary>
  internal static void DrawPiece(TCanvas Canvas, ref TDrawContext Context, string Text, TRect R, int th) {
    bool Marked = Context.hifcol != Context.hibcol;
    TColor Own = Canvas.Font.Color;
    TColor Back = Marked ? Context.hibcol : Context.bgcolor;
    if (Context.Anchor && Context.MouseInAnchor && Context.HoverColor != Graphics.clNone)
        Back = Context.HoverColor;
    if (Back != Graphics.clNone)
        Fill(Canvas, Back, Types.Rect(R.Left, R.Bottom - th, R.Right, R.Bottom));
    if (Context.isShad) {
        TRect sr = R;
        Types.OffsetRect(ref sr, Context.ShadowOffset, Context.ShadowOffset);
        Canvas.Font.Color = Context.ShadowColor;
        Windows.DrawText(Canvas.Handle, Text, -1, ref sr, Context.DrawStyle);
    }

    Canvas.Font.Color = Marked ? Context.hifcol : Own;
    Windows.DrawText(Canvas.Handle, Text, -1, ref R, Context.DrawStyle);
    Canvas.Font.Color = Own;
  }
  /// <summary>
  /// Ends the part of link Link that lies on this line, in R: when Test, a mouse at XPos, YPos in
  /// it makes it the link under the mouse; when Draw, the focus link gets its focus rectangle.
  /// </summary>
  internal static void LinkPart(TCanvas Canvas, ref TDrawContext Context, TRect R, int Link, bool Draw, bool Test, int XPos, int YPos, ref int MouseLink, ref string AnchorVal, ref TRect HoverRect, ref bool HotSpot) {
    if (R.Right <= R.Left)
        return;
    if (Test && Types.PtInRect(R, Types.Point(XPos, YPos))) {
        HotSpot = true;
        MouseLink = Link;
        AnchorVal = Context.LastAnchor;
        HoverRect = R;
    }

    if (Draw && Link == Context.FocusLink)
        Canvas.DrawFocusRect(R);
  }
  /// <summary>
  /// Finds what an IMG src names and puts its size in Context.IMGSize (0 by 0 when there is nothing
  /// to draw). A number is image ImageNr of Images; file://, res:// and http:// pictures come from
  /// the cache ic, loaded into it the first time; any other name is a PictureContainer item.
  /// Animated pictures take the size of their largest frame.
  /// </summary>
  internal static THTMLPicture FindImage(ref TDrawContext Context, string Src, out int ImageNr) {
    int Code = 0;
    ImageNr = Borland.Delphi.Units.System._ValLong(Src, ref Code);
    Context.IMGSize = Types.Point(0, 0);
    if (Code == 0) {
        if (Context.FImages != null && ImageNr >= 0 && ImageNr < Context.FImages.Count)
            Context.IMGSize = Types.Point(Context.FImages.Width, Context.FImages.Height);
        return null;
    }

    THTMLPicture Pic = null;
    string u = SysUtils.UpperCase(Src);
    if (Borland.Delphi.Units.System.Pos("FILE://", u) == 1 || Borland.Delphi.Units.System.Pos("RES://", u) == 1 || Borland.Delphi.Units.System.Pos("HTTP://", u) == 1) {
        if (Context.ic != null) {
            Pic = Context.ic.FindPicture(Src);
            if (Pic == null) {
                Pic = Context.ic.AddPicture();
                Pic.ID = Src;
                Pic.LoadFromURL(Src);
            }
        }
    } else if (Context.pc != null) {
        Pic = Context.pc.Items.FindPicture(Src);
    }

    if (Pic != null && !Pic.Empty) {
        if (Pic.FrameCount > 1)
            Context.IMGSize = Types.Point(Pic.MaxWidth, Pic.MaxHeight);
        else
            Context.IMGSize = Types.Point(Pic.Width, Pic.Height);
    }

    return Pic;
  }
  /// <summary>
  /// Turns &lt;BR&gt; and &lt;HR&gt; into CRLF, drops &lt;z&gt;...&lt;/z&gt; blocks with their
  /// contents, then removes every remaining tag. Only the "&lt;z&gt;" and "&lt;Z&gt;" spellings are
  /// matched. A '&lt;' with no later '&gt;' ends stripping and the rest is kept as it is.
  /// </summary>
  internal static string HTMLStrip(string s) {
    int p = 0;
    string result = "";
    while (Borland.Delphi.Units.System.Pos("<BR>", SysUtils.UpperCase(s)) > 0) {
        s = SysUtils.StringReplace(s, "<BR>", "\r\n", TReplaceFlags.rfIgnoreCase);
    }

    while (Borland.Delphi.Units.System.Pos("<HR>", SysUtils.UpperCase(s)) > 0) {
        s = SysUtils.StringReplace(s, "<HR>", "\r\n", TReplaceFlags.rfIgnoreCase);
    }

    while (VarPos("<z>", s, ref p) > 0) {
        result = result + Borland.Delphi.Units.System.Copy(s, 1, p-1);
        if (VarPos("</z>", s, ref p) > 0)
            Borland.Delphi.Units.System.Delete(ref s, 1, 4 + p-1);
        else
            break;
    }

    while (VarPos("<Z>", s, ref p) > 0) {
        result = result + Borland.Delphi.Units.System.Copy(s, 1, p-1);
        if (VarPos("</Z>", s, ref p) > 0)
            Borland.Delphi.Units.System.Delete(ref s, 1, 4 + p-1);
        else
            break;
    }

    // The text kept around hidden blocks still has its tags, so it goes through the tag pass too.
    s = result + s;
    result = "";
    while (VarPos("<", s, ref p) > 0) {
        result = result + Borland.Delphi.Units.System.Copy(s, 1, p-1);
        if (VarPos(">", s, ref p) > 0)
            Borland.Delphi.Units.System.Delete(ref s, 1, p);
        else {
            // The text before the '<' is already in result, so only the rest is kept.
            s = s.Substring(s.IndexOf('<'));
            break;
        }
    }

    result = result + s;
    return result;
  }
  /// <summary>
  /// Removes every tag but keeps the text between tags. An unclosed '&lt;' leaves the remaining
  /// text unchanged.
  /// </summary>
  internal static string HTMLStripAll(string s) {
    int p = 0;
    string result = "";
    while (VarPos("<", s, ref p) > 0) {
        result = result + Borland.Delphi.Units.System.Copy(s, 1, p-1);
        if (VarPos(">", s, ref p) > 0)
            Borland.Delphi.Units.System.Delete(ref s, 1, p);
        else {
            // The text before the '<' is already in result, so only the rest is kept.
            s = s.Substring(s.IndexOf('<'));
            break;
        }
    }

    result = result + s;
    return result;
  }
  /// <summary>
  /// Maps a 1-based index in the tag-stripped text to the matching index in the markup. Characters
  /// from '&lt;' to '&gt;' are not counted. For "a&lt;b&gt;c", index 2 gives 2, the position of the
  /// '&lt;', so text inserted there lands before the tag. One past the end gives length+1. Anything
  /// else out of range gives 0.
  /// </summary>
  internal static int StripPos2HTMLPos(string s, int i) {
    int result = 0;
    int k = 1;
    bool fg = false;
    for (int j = 1; j <= (s?.Length ?? 0); ++j) {
        if (s[j - 1] == '<')
            fg = true;
        if (k == i) {
            return j;
        }

        if (!fg) {
            ++k;
        }

        if (s[j - 1] == '>') {
            fg = false;
        }
    }

    if (k == i) {
        result = (s?.Length ?? 0) + 1;
    }

    return result;
  }
  /// <summary>
  /// Searches s after skipping its first h characters and returns the 1-based position in the whole
  /// string, or 0. Res receives the same value.
  /// </summary>
  internal static int PosFrom(string su, string s, int h, bool DoCase, ref int Res) {
    int k;
    int result = 0;
    Res = 0;
    if (h > 0) {
        Borland.Delphi.Units.System.Delete(ref s, 1, h);
    }

    if (DoCase) {
        k = Borland.Delphi.Units.System.Pos(su, s);
    } else {
        k = Borland.Delphi.Units.System.Pos(SysUtils.UpperCase(su), SysUtils.UpperCase(s));
    }

    if (k > 0) {
        Res = h + k;
        result = Res;
    }

    return result;
  }
  /// <summary>
  /// Wraps every match of h in the visible text with &lt;tag&gt;...&lt;/tag&gt;. Positions are
  /// found in the stripped text and mapped into s. The closing position is mapped after the opening
  /// tag is inserted, because that insert shifts s. k moves past each match, so a match is never
  /// wrapped twice.
  /// </summary>
  internal static string HiLight(string s, string h, string tag, bool DoCase) {
    int res = 0;
    string _stripped = HTMLStripAll(s);
    int k = 1, c = 0;
    while (PosFrom(h, _stripped, k - 1, DoCase, ref res) > 0) {
        k = res + (h?.Length ?? 0);
        // A match right after the previous one opens after the tag that closed that one.
        Borland.Delphi.Units.System.Insert("<" + tag + ">", ref s, System.Math.Max(StripPos2HTMLPos(s, res), c));
        c = StripPos2HTMLPos(s, k);
        Borland.Delphi.Units.System.Insert("</" + tag + ">", ref s, c);
        c = c + tag.Length + 3;
    }

    return s;
  }
  /// <summary>
  /// Removes all opening and closing tags of this name, ignoring case.
  /// </summary>
  internal static string UnHiLight(string s, string tag) {
    tag = SysUtils.UpperCase(tag);
    while (Borland.Delphi.Units.System.Pos("<" + tag + ">", SysUtils.UpperCase(s)) > 0) {
        s = SysUtils.StringReplace(s, "<" + tag + ">", "", TReplaceFlags.rfIgnoreCase);
    }

    while (Borland.Delphi.Units.System.Pos("</" + tag + ">", SysUtils.UpperCase(s)) > 0) {
        s = SysUtils.StringReplace(s, "</" + tag + ">", "", TReplaceFlags.rfIgnoreCase);
    }

    return s;
  }
  /// <summary>
  /// Same banding as DrawHTMLGradient, without a border.
  /// </summary>
  internal static void DrawGradient(TCanvas Canvas, TColor FromColor, TColor ToColor, int Steps, TRect R, bool Direction) {
    if (Steps == 0)
        Steps = 1;
    FromColor = (TColor)Graphics.ColorToRGB(FromColor);
    ToColor = (TColor)Graphics.ColorToRGB(ToColor);
    int StartR = (int)FromColor & 255;
    int StartG = ((int)FromColor & 65280) >>> 8;
    int StartB = ((int)FromColor & 16711680) >>> 16;
    int EndR = (int)ToColor & 255;
    int EndG = ((int)ToColor & 65280) >>> 8;
    int EndB = ((int)ToColor & 16711680) >>> 16;
    int diffR = EndR - StartR;
    int diffG = EndG - StartG;
    int diffB = EndB - StartB;
    double stepR = diffR / (double)Steps;
    double stepG = diffG / (double)Steps;
    double stepB = diffB / (double)Steps;
    double step;
    if (Direction)
        step = (R.Right - R.Left) / (double)Steps;
    else
        step = (R.Bottom - R.Top) / (double)Steps;
    for (int i = 0; i <= Steps - 1; i++) {
        int rval = (int)(StartR + System.Math.Round(stepR * i));
        int gval = (int)(StartG + System.Math.Round(stepG * i));
        int bval = (int)(StartB + System.Math.Round(stepB * i));
        int Br = (int)System.Math.Round(i * step);
        Canvas.Pen.Color = (TColor)(rval + (gval << 8) + (bval << 16));
        Canvas.Brush.Color = Canvas.Pen.Color;
        if (Direction) {
            int r = (int)(R.Left + Br + System.Math.Truncate(step) + 1);
            if (r > R.Right)
                r = R.Right;

            Canvas.Rectangle(R.Left + Br, R.Top, r, R.Bottom);
        } else {
            int r = (int)(R.Top + Br + System.Math.Truncate(step) + 1);
            if (r > R.Bottom)
                r = R.Bottom;

            Canvas.Rectangle(R.Left, R.Top + Br, R.Right, r);
        }
    }

  }
  /// <summary>
  /// With a mirror color, draws two gradients, one on each half of ARect. gdHorizontal splits left
  /// and right. The boolean passed to DrawGradient controls the band direction within each half.
  /// </summary>
  internal static void DrawVistaGradient(TCanvas ACanvas, TRect ARect, TColor ColorFrom, TColor ColorTo, TColor ColorMirrorFrom, TColor ColorMirrorTo, TGradientDirection Direction, TColor BorderColor, bool Fill = true) {
    if (Fill && ColorFrom != Graphics.clNone) {
        if (ColorMirrorFrom != Graphics.clNone) {
            TRect R = ARect;
            if (Direction == TGradientDirection.gdHorizontal) {
                R.Right = R.Left + (R.Right - R.Left) / 2;
                DrawGradient(ACanvas, ColorFrom, ColorTo, 128, R, Direction == TGradientDirection.gdVertical);
                R = ARect;
                R.Left = R.Left + (R.Right - R.Left) / 2;
                DrawGradient(ACanvas, ColorMirrorFrom, ColorMirrorTo, 128, R, Direction == TGradientDirection.gdVertical);
            } else {
                R.Bottom = R.Top + (R.Bottom - R.Top) / 2;
                DrawGradient(ACanvas, ColorFrom, ColorTo, 128, R, Direction == TGradientDirection.gdHorizontal);
                R = ARect;
                R.Top = R.Top + (R.Bottom - R.Top) / 2;
                DrawGradient(ACanvas, ColorMirrorFrom, ColorMirrorTo, 128, R, Direction == TGradientDirection.gdHorizontal);
            }
        } else {
            DrawGradient(ACanvas, ColorFrom, ColorTo, 128, ARect, Direction == TGradientDirection.gdVertical);
        }
    }

    if (BorderColor != Graphics.clNone) {
        ACanvas.Brush.Color = BorderColor;
        ACanvas.FrameRect(ARect);
    }

  }
  internal static string DoStrip(string s, bool NoStrip) {
    string result;
    if (NoStrip) {
        result = s;
    } else {
        result = HTMLStrip(s);
    }

    return result;
  }
  public static void Initialize() {
  }}
}
