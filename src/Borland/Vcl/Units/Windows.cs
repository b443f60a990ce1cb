/*
 * Collects the kernel32, gdi32 and user32 entry points this program calls, plus a few constants
 * and helpers that pack or split the 16-bit halves of 32-bit values. Handles cross the boundary as
 * plain uint or int, tagged by attributes such as [HDC] and [HWND]. Every import sets
 * SetLastError, so Marshal.GetLastWin32Error holds the native error code right after a failing
 * call.
 */
namespace Borland.Vcl.Units
{

using System;
using System.Runtime.InteropServices;
using System.Security;

using Borland.Delphi;
using Borland.Vcl;
using PDWORD = System.IntPtr;
using PPointer = System.IntPtr;
using PLongWord = System.IntPtr;

/// <summary>
///  <para>This converted Delphi Unit is used to bind to Win32 Std. Calls are used.</para>
/// </summary>
internal sealed class Windows {

#region Native definitions and helper methods

/// <summary>
/// Returns zero when no resource named lpName of type lpType is found in hModule.
/// </summary>
[DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
[return: HRSRC]
  internal static extern int FindResource([HMODULE] int hModule, string lpName, int lpType);
[DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern uint GetFileAttributes(string lpFileName);
/// <summary>
/// Computes nNumber * nNumerator / nDenominator with a 64-bit intermediate and rounding, so
/// MulDiv(10, 96, 72) gives 13; it returns -1 on a zero denominator or overflow.
/// </summary>
[DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int MulDiv(int nNumber, int nNumerator, int nDenominator);
/// <summary>
/// The returned font must eventually go to DeleteObject, after it has been selected out of any
/// device context.
/// </summary>
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
[return: HFONT]
  internal static extern uint CreateFontIndirect([In] ref tagLOGFONT p1);
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
[return: HRGN]
  internal static extern uint CreateRectRgn(int p1, int p2, int p3, int p4);
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool DeleteObject([HGDIOBJ] uint p1);
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int GetDeviceCaps([HDC] uint DC, int Index);
/// <summary>
/// This overload only fits font handles: cbBuffer should be the marshaled size of tagLOGFONT, and
/// the return is the byte count written, zero on failure.
/// </summary>
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagLOGFONT lpvObject);
/// <summary>
/// p4 is the maximum extent, p5 receives how many characters of p2 fit within it, and p7 gets the
/// size of the whole p3-character string; p6 may be IntPtr.Zero to skip per-character extents.
/// </summary>
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool GetTextExtentExPoint([HDC] uint DC, string p2, int p3, int p4, out int p5, IntPtr p6, out TSize p7);
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int SelectClipRgn([HDC] uint DC, [HRGN] uint Region);
/// <summary>
/// Returns the object previously selected into DC; select it back before releasing the DC or
/// deleting the new object.
/// </summary>
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
[return: HGDIOBJ]
  internal static extern uint SelectObject([HDC] uint DC, [HGDIOBJ] uint p2);
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int SetBkMode([HDC] uint DC, int BkMode);
[DllImport("gdi32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int StretchDIBits([HDC] uint DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, [In] byte[] Bits, IntPtr BitsInfo, uint Usage, uint Rop);
/// <summary>
/// Each BeginPaint must be matched by EndPaint with the same tagPAINTSTRUCT, which this call fills.
/// </summary>
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
[return: HDC]
  internal static extern uint BeginPaint([HWND] uint hWnd, out tagPAINTSTRUCT lpPaint);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool DrawFrameControl([HDC] uint DC, [In] ref TRect Rect, uint uType, uint uState);
/// <summary>
/// Passing -1 as nCount makes the length come from the string's terminator; with the calc-rect
/// format flag, lpRect is resized instead of drawn into.
/// </summary>
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int DrawText([HDC] uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int DrawTextEx([HDC] uint DC, string lpchText, int cchText, ref TRect p4, uint dwDTFormat, IntPtr DTParams);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool EndPaint([HWND] uint hWnd, [In] ref tagPAINTSTRUCT lpPaint);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool GetCursorPos(out TPoint lpPoint);
/// <summary>
/// A DC from GetDC must be given back through ReleaseDC with the same window handle.
/// </summary>
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
[return: HDC]
  internal static extern uint GetDC([HWND] uint hWnd);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
[return: HWND]
  internal static extern uint GetFocus();
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int GetScrollPos([HWND] uint hWnd, int nBar);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int GetSystemMetrics(int nIndex);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool InflateRect(ref TRect lprc, int dx, int dy);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool InvalidateRect([HWND] uint hWnd, [In] ref TRect lpRect, Borland.Delphi.LongBool bErase);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool KillTimer([HWND] uint hWnd, uint uIDEvent);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int ReleaseDC([HWND] uint hWnd, [HDC] uint hDC);
/// <summary>
/// wParam and lParam are 32-bit here; MakeLParam and MakeLong build packed lParam values for it.
/// </summary>
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);
/// <summary>
/// Native code keeps the lpTimerFunc delegate, so the caller must hold a reference until KillTimer,
/// or the collector may free it while the timer still fires.
/// </summary>
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern uint SetTimer([HWND] uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc);
[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool ShowScrollBar([HWND] uint hWnd, int wBar, Borland.Delphi.LongBool bShow);
#endregion


#region Minimal Initialization
static Windows() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
Windows_init();
}
#endregion


#region Class Methods
/// <summary>
/// Values for SetBkMode, ShellExecute's ShowCmd, GetSystemMetrics (vertical scroll bar width) and
/// GetScrollPos or ShowScrollBar (horizontal bar), in that order.
/// </summary>
internal const int TRANSPARENT = 1;
internal const int SW_SHOWNORMAL = 1;
internal const int SM_CXVSCROLL = 2;
internal const int SB_HORZ = 0;
/// <summary>
/// This keeps only bits 0 to 15, so LoWord(0x12345678) gives 0x5678.
/// </summary>
internal static ushort LoWord(uint l) {
 return (ushort)(l & 0xFFFF);
}
/// <summary>
/// Puts a in the low byte and b in the high byte: MakeWord(0x34, 0x12) gives 0x1234.
/// </summary>
internal static ushort MakeWord(byte a, byte b) {
 return (ushort)(a | b << 8);
}
/// <summary>
/// The shift binds before the OR, so b lands in bits 16 to 31: MakeLong(0x5678, 0x1234) gives
/// 0x12345678, and any b of 0x8000 or more yields a negative int.
/// </summary>
internal static int MakeLong(ushort a, ushort b) {
 return a | b << 16;
}
/// <summary>
/// Shifts the upper half down: HiWord(0x12345678) gives 0x1234.
/// </summary>
internal static ushort HiWord(uint l) {
 return (ushort)((l >> 16) & 0xFFFF);
}
/// <summary>
/// Same packing as MakeLong, with l low and h high; the result is signed, so MakeLParam(0, 0xFFFF)
/// is -65536.
/// </summary>
internal static int MakeLParam(ushort l, ushort h) {
 return l | h << 16;
}
#endregion


#region Classes
  /// <summary>
  /// Each field name records another name for its field type, such as TLogFont and LOGFONT for
  /// tagLOGFONT.
  /// </summary>
  private static class TypeAliases {
    private static Borland.Delphi.LongBool BOOL;
    private static IntPtr PSID;
    private static IntPtr PSECURITY_DESCRIPTOR;
    private static IntPtr FARPROC;
    private static IntPtr TFarProc;
    private static IntPtr PROC_22;
    private static TPoint TPoint;
    private static TRect TRect;
    private static TSize TSize;
    private static TPoint tagPoint;
    private static TPoint _POINTL;
    private static TPoint TPointL;
    private static TSize tagSIZE;
    private static TSize SIZE;
    private static IntPtr ENUMRESTYPEPROC;
    private static IntPtr ENUMRESNAMEPROC;
    private static IntPtr ENUMRESLANGPROC;
    private static IntPtr TWinTrustSubject;
    private static tagBITMAPINFO TBitmapInfo;
    private static tagBITMAPINFO BITMAPINFO;
    private static tagLOGFONT TLogFont;
    private static tagLOGFONT LOGFONT;
    private static tagPAINTSTRUCT TPaintStruct;
    private static tagPAINTSTRUCT PAINTSTRUCT;
    private static IntPtr HDEVNOTIFY;
    private static tagDRAWTEXTPARAMS TDrawTextParams;
    private static tagDRAWTEXTPARAMS DRAWTEXTPARAMS;
  }
#endregion
  internal static void Windows_init() {
  }
}
}
