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
  /// Runs the type initializers of the units this one depends on, in this order, before cb.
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
    cb();
  }
  /// <summary>
  /// Copies the bitmap into a device-independent header and pixel buffer, then stretches it into
  /// DestRect on the target canvas. The header block comes from unmanaged memory sized by
  /// GetDIBSizes and is freed in the finally block, even if GetDIB or StretchDIBits throws.
  /// </summary>
  internal static void PrintBitmap(TCanvas Canvas, TRect DestRect, TBitmap Bitmap) {
    uint ss;
    ss = Bitmap.Handle;
    uint InfoSize = 0, ImageSize = 0;
    Borland.Vcl.Units.Graphics.GetDIBSizes(ss, ref InfoSize, ref ImageSize);
    IntPtr BitmapInfo = Marshal.AllocHGlobal((int)InfoSize);
    try {
        byte[] DIBits = new byte[ImageSize];
        Borland.Vcl.Units.Graphics.GetDIB(ss, 0, BitmapInfo, ref DIBits);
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
    int Code= (int)Borland.Vcl.Units.Windows.GetFileAttributes(Name);
    bool result;
    if (Code == -1)
        result = false;
    else
        result = (16 & Code) != 0;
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
    TColor result = (TColor)(b + g + r);
    return result;
  }
  internal static int IPos(string su, string s) {
    int result=Borland.Delphi.Units.System.Pos(SysUtils.UpperCase(su), SysUtils.UpperCase(s));
    return result;
  }
  internal static int IStrToInt(string s) {
    int ErrCode = 0;
    int result=Borland.Delphi.Units.System._ValLong(s, ref ErrCode);
    return result;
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
    int result = Res;
    return result;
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
    int h1;
    int lineheight;
    int h2;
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
    bool b1 = false, b2 = false, hasanchor;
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
        Context.DrawStyle = Context.DrawStyle | 32768;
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
        lineheight = 0;
        h2 = 0;
        h1 = 0;
        Context.isSup = false;
        Context.isSub = false;
        LineTextHeight = Canvas.TextHeight("gh");
        MinLineHeight = LineTextHeight;
        SavedImgIdx = Context.ImgIdx;
        // First pass: measures the line at the unaligned rect so its width, height and alignment
        // are known, and returns the line's markup in temps for the second pass.
        temps = HTMLDrawLine(ref XSize, ref MouseLink, ref HoverRect, ref AnchorVal, ref FocusAnchor, ref HyperLinks, ref StripVal, ref Context, Canvas, ref s, R, true, ref LineWidth, ref LineTextHeight, ref h2, ref lineheight, ref h1, ref align, ref indent, XPos, YPos, ref b1, ref b2, Context.ofsx, ref NewOfsX);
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
        R1.Bottom = R1.Top + LineTextHeight + h2 + lineheight;
        if (!CheckHeight) {
            // Second pass: restores the fonts, link count, list index and image index saved before
            // measuring, so drawing the same line does not count its links or images twice.
            Context.OldFont.Assign(tf);
            Canvas.Font.Assign(cf);
            HyperLinks = SavedHyperLinks;
            Context.ListIndex = SavedListIndex;
            Context.ImgIdx = SavedImgIdx;
            HTMLDrawLine(ref XSize, ref MouseLink, ref HoverRect, ref AnchorVal, ref FocusAnchor, ref HyperLinks, ref StripVal, ref Context, Canvas, ref temps, R1, CheckHotSpot, ref LineWidth, ref LineTextHeight, ref h2, ref lineheight, ref h1, ref align, ref indent, XPos, YPos, ref b1, ref b2, Context.ofsx, ref NewOfsX);
            SavedHyperLinks = HyperLinks;
            SavedListIndex = Context.ListIndex;
            // Hover counts only inside a band one text height tall, ending h1 above the line
            // bottom, or when the line call reports b2.
            if (b1 && YPos > R1.Bottom - h1 - Canvas.TextHeight("gh") && YPos < R1.Bottom - h1 || b2) {
                IsOver = true;
            }

            Context.ofsx = NewOfsX;
            cf.Assign(Canvas.Font);
            tf.Assign(Context.OldFont);
        }

        R.Top = R.Top + LineTextHeight + h2 + lineheight;
        YSize = YSize + LineTextHeight + h2 + lineheight;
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
  /// <summary>
  /// Lays out one line of markup taken off the front of s at r; with Calc it only measures.
  /// </summary>
  internal static string HTMLDrawLine(ref int XSize, ref int MouseLink, ref TRect HoverRect, ref string AnchorVal, ref string FocusAnchor, ref int HyperLinks, ref string StripVal, ref TDrawContext Context, TCanvas Canvas, ref string s, TRect r, bool Calc, ref int LineWidth, ref int LineTextHeight, ref int SubH, ref int ImgH, ref int ImgOfs, ref TAlignment Align, ref int Indent, int XPos, int YPos, ref bool HotSpot, ref bool ImageHotSpot, int OfsX, ref int NewOfsX) {
    throw new NotImplementedException("[engine] issue 4: HTMLDrawLine");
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
    string result;
    int k = 0;
    while (PosFrom(h, _stripped, k, DoCase, ref res) > 0) {
        k = res + (h?.Length ?? 0);
        Borland.Delphi.Units.System.Insert("<" + tag + ">", ref s, StripPos2HTMLPos(s, res));
        Borland.Delphi.Units.System.Insert("</" + tag + ">", ref s, StripPos2HTMLPos(s, k));
    }

    result = s;
    return result;
  }
  /// <summary>
  /// Removes all opening and closing tags of this name, ignoring case.
  /// </summary>
  internal static string UnHiLight(string s, string tag) {
    string result = "";
    tag = SysUtils.UpperCase(tag);
    while (Borland.Delphi.Units.System.Pos("<" + tag + ">", SysUtils.UpperCase(s)) > 0) {
        s = SysUtils.StringReplace(s, "<" + tag + ">", "", TReplaceFlags.rfIgnoreCase);
    }

    while (Borland.Delphi.Units.System.Pos("</" + tag + ">", SysUtils.UpperCase(s)) > 0) {
        s = SysUtils.StringReplace(s, "</" + tag + ">", "", TReplaceFlags.rfIgnoreCase);
    }

    result = s;
    return result;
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
  public static void cb() {
  }}
}
