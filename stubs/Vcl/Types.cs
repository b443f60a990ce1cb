// Stand-in for VCL.NET's value types: records, enumerations, sets, event types, messages and the
// attributes that mark handle and string kinds.
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	/// <summary>
	/// Marker attributes with no members, records laid out sequentially in Win32 field order,
	/// colour and state enumerations in which Delphi sets become [Flags] bits, and event delegates,
	/// all declared only as shapes with no behaviour beyond constructors and the Width and Height
	/// of TRect.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HDCAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HWNDAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HGDIOBJAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HFONTAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HRGNAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HRSRCAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HMODULEAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HINSTAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HPALETTEAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HRESULTAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class VariantAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class TComponentNameAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class TImeNameAttribute : Attribute { }

	[StructLayout(LayoutKind.Sequential)]
	public struct TPoint
	{
		public int X, Y;
		public TPoint(int x, int y) { X = x; Y = y; }
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TRect
	{
		public int Left, Top, Right, Bottom;
		public TRect(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; }
		public int Width { get { return Right - Left; } }
		public int Height { get { return Bottom - Top; } }
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TSize { public int cx, cy; }

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagLOGFONT
	{
		public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
		public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagPAINTSTRUCT
	{
		public uint hdc;
		public Borland.Delphi.LongBool fErase;
		public TRect rcPaint;
		public Borland.Delphi.LongBool fRestore, fIncUpdate;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] rgbReserved;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagDRAWTEXTPARAMS { public uint cbSize; public int iTabLength, iLeftMargin, iRightMargin; public uint uiLengthDrawn; }

	[StructLayout(LayoutKind.Sequential)]
	public struct tagBITMAPINFOHEADER
	{
		public uint biSize; public int biWidth, biHeight; public ushort biPlanes, biBitCount;
		public uint biCompression, biSizeImage; public int biXPelsPerMeter, biYPelsPerMeter; public uint biClrUsed, biClrImportant;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagBITMAPINFO { public tagBITMAPINFOHEADER bmiHeader; public uint bmiColors; }

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _SHFILEINFO
	{
		public int hIcon, iIcon; public uint dwAttributes;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
	}

	public delegate void TFNTimerProc(uint hwnd, uint uMsg, uint idEvent, uint dwTime);

	/// <summary>A colour: 0x00BBGGRR, a system colour (0xFF000000 + COLOR_ index), or clNone/clDefault.</summary>
	public enum TColor : int
	{
		clBlack = 0, clMaroon = 0x80, clGreen = 0x8000, clOlive = 0x8080, clNavy = 0x800000, clPurple = 0x800080,
		clTeal = 0x808000, clGray = 0x808080, clSilver = 0xC0C0C0, clRed = 0xFF, clLime = 0xFF00, clYellow = 0xFFFF,
		clBlue = 0xFF0000, clFuchsia = 0xFF00FF, clAqua = 0xFFFF00, clWhite = 0xFFFFFF,
		clScrollBar = -16777216, clBackground, clActiveCaption, clInactiveCaption, clMenu, clWindow, clWindowFrame,
		clMenuText, clWindowText, clCaptionText, clActiveBorder, clInactiveBorder, clAppWorkSpace, clHighlight,
		clHighlightText, clBtnFace, clBtnShadow, clGrayText, clBtnText, clInactiveCaptionText, clBtnHighlight,
		cl3DDkShadow, cl3DLight, clInfoText, clInfoBk,
		clNone = 0x1FFFFFFF, clDefault = 0x20000000
	}

	public enum TAlign : byte { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
	[Flags] public enum TAnchors : byte { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }
	public enum TAlignment : byte { taLeftJustify, taRightJustify, taCenter }
	public enum TBevelCut : byte { bvNone, bvLowered, bvRaised, bvSpace }
	public enum TBevelWidth : int { }
	public enum TBorderWidth : int { }
	public enum TBorderStyle : byte { bsNone, bsSingle }
	public enum TCursor : short { crDefault = 0, crArrow = -2, crIBeam = -4, crDrag = -12, crHandPoint = -21 }
	public enum TDragMode : byte { dmManual, dmAutomatic }
	public enum TDragKind : byte { dkDrag, dkDock }
	public enum TDragState : byte { dsDragEnter, dsDragLeave, dsDragMove }
	public enum TImeMode : byte { imDisable, imClose, imOpen, imDontCare, imSAlpha, imAlpha, imHira, imSKata, imKata, imChinese, imSHanguel, imHanguel }
	public enum TBiDiMode : byte { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly }
	public enum TTabOrder : short { }
	public enum TOperation : byte { opInsert, opRemove }
	[Flags] public enum TComponentState : int { csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16 }
	[Flags] public enum TShiftState : int { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }
	public enum TMouseButton : byte { mbLeft, mbRight, mbMiddle }
	[Flags] public enum TOwnerDrawState : int { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32 }
	public enum TListBoxStyle : byte { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable, lbVirtual, lbVirtualOwnerDraw }
	public enum TPenStyle : byte { psSolid, psDash, psDot, psDashDot, psDashDotDot, psClear, psInsideFrame }
	public enum TBrushStyle : byte { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }
	[Flags] public enum TFontStyles : byte { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }
	public enum TModalResult : int { mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7 }
	public enum TMsgDlgType : byte { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }
	public enum TMsgDlgBtn : byte { mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp }
	[Flags] public enum TMsgDlgButtons : int { }
	[Flags] public enum TReplaceFlags : byte { rfReplaceAll = 1, rfIgnoreCase = 2 }
	public enum TmssCreateMode : byte { cmNormal }
	public enum TScrollStyle : byte { ssNone, ssHorizontal, ssVertical, ssBoth }

	public delegate void TNotifyEvent(object Sender);
	public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
	public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
	public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
	public delegate void TKeyPressEvent(object Sender, ref char Key);
	public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
	public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
	public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
	public delegate void TStartDragEvent(object Sender, ref object DragObject);
	public delegate void TStartDockEvent(object Sender, ref object DragObject);
	public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);
	public delegate void TGetChildProc(System.ComponentModel.Component Child);
}
