// Stand-in for user32, gdi32, kernel32, comctl32 and shell32, managed side: one method per Win32
// entry point that the package binds with DllImport (src/Borland/Vcl/Units/Windows.cs, CommCtrl.cs,
// ShellAPI.cs), with that declaration's managed signature. libvclwin32.so forwards each call here
// once Win32Forwarder.Register has run.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
	public static partial class Win32Api
	{
		const int SM_CXVSCROLL = 2, SM_CYHSCROLL = 3;

		// kernel32

		[return: HRSRC]
		public static int FindResource([HMODULE] int hModule, string lpName, int lpType) { throw new NotImplementedException("[runtime] issue 3: FindResource"); }

		public static uint GetFileAttributes(string lpFileName) { throw new NotImplementedException("[runtime] issue 3: GetFileAttributes"); }

		/// <summary>nNumber * nNumerator / nDenominator over 64 bits, rounded half away from zero; -1 when
		/// the denominator is zero or the result does not fit in 32 bits.</summary>
		public static int MulDiv(int nNumber, int nNumerator, int nDenominator)
		{
			if (nDenominator == 0) return -1;
			long p = (long)nNumber * nNumerator, d = nDenominator;
			if (d < 0) { p = -p; d = -d; }
			long r = p >= 0 ? (p + d / 2) / d : (p - d / 2) / d;
			return r > int.MaxValue || r < int.MinValue ? -1 : (int)r;
		}

		// gdi32

		[return: HFONT]
		public static uint CreateFontIndirect(ref tagLOGFONT p1) { throw new NotImplementedException("[runtime] issue 3: CreateFontIndirect"); }

		[return: HRGN]
		public static uint CreateRectRgn(int p1, int p2, int p3, int p4) { throw new NotImplementedException("[runtime] issue 3: CreateRectRgn"); }

		public static LongBool DeleteObject([HGDIOBJ] uint p1) { throw new NotImplementedException("[runtime] issue 3: DeleteObject"); }

		public static int GetDeviceCaps([HDC] uint DC, int Index) { throw new NotImplementedException("[runtime] issue 3: GetDeviceCaps"); }

		public static int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagLOGFONT lpvObject) { throw new NotImplementedException("[runtime] issue 3: GetObject"); }

		public static LongBool GetTextExtentExPoint([HDC] uint DC, string p2, int p3, int p4, out int p5, IntPtr p6, out TSize p7) { throw new NotImplementedException("[runtime] issue 3: GetTextExtentExPoint"); }

		public static int SelectClipRgn([HDC] uint DC, [HRGN] uint Region) { throw new NotImplementedException("[runtime] issue 3: SelectClipRgn"); }

		[return: HGDIOBJ]
		public static uint SelectObject([HDC] uint DC, [HGDIOBJ] uint p2) { throw new NotImplementedException("[runtime] issue 3: SelectObject"); }

		public static int SetBkMode([HDC] uint DC, int BkMode) { throw new NotImplementedException("[runtime] issue 3: SetBkMode"); }

		public static int StretchDIBits([HDC] uint DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, byte[] Bits, IntPtr BitsInfo, uint Usage, uint Rop) { throw new NotImplementedException("[runtime] issue 3: StretchDIBits"); }

		// user32

		[return: HDC]
		public static uint BeginPaint([HWND] uint hWnd, out tagPAINTSTRUCT lpPaint) { throw new NotImplementedException("[runtime] issue 3: BeginPaint"); }

		public static LongBool DrawFrameControl([HDC] uint DC, ref TRect Rect, uint uType, uint uState) { throw new NotImplementedException("[runtime] issue 3: DrawFrameControl"); }

		public static int DrawText([HDC] uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat) { throw new NotImplementedException("[runtime] issue 3: DrawText"); }

		public static int DrawTextEx([HDC] uint DC, string lpchText, int cchText, ref TRect p4, uint dwDTFormat, IntPtr DTParams) { throw new NotImplementedException("[runtime] issue 3: DrawTextEx"); }

		public static LongBool EndPaint([HWND] uint hWnd, ref tagPAINTSTRUCT lpPaint) { throw new NotImplementedException("[runtime] issue 3: EndPaint"); }

		public static LongBool GetCursorPos(out TPoint lpPoint) { throw new NotImplementedException("[runtime] issue 3: GetCursorPos"); }

		[return: HDC]
		public static uint GetDC([HWND] uint hWnd) { throw new NotImplementedException("[runtime] issue 3: GetDC"); }

		[return: HWND]
		public static uint GetFocus() { throw new NotImplementedException("[runtime] issue 3: GetFocus"); }

		public static int GetScrollPos([HWND] uint hWnd, int nBar) { throw new NotImplementedException("[runtime] issue 3: GetScrollPos"); }

		/// <summary>The width of a vertical and the height of a horizontal scroll bar (17); 0 for any other metric.</summary>
		public static int GetSystemMetrics(int nIndex)
		{
			return nIndex == SM_CXVSCROLL || nIndex == SM_CYHSCROLL ? 17 : 0;
		}

		/// <summary>Grows the rectangle by dx on the left and right and by dy on the top and bottom.</summary>
		public static LongBool InflateRect(ref TRect lprc, int dx, int dy)
		{
			lprc.Left -= dx; lprc.Right += dx;
			lprc.Top -= dy; lprc.Bottom += dy;
			return true;
		}

		public static LongBool InvalidateRect([HWND] uint hWnd, ref TRect lpRect, LongBool bErase) { throw new NotImplementedException("[runtime] issue 3: InvalidateRect"); }

		public static LongBool KillTimer([HWND] uint hWnd, uint uIDEvent) { throw new NotImplementedException("[runtime] issue 3: KillTimer"); }

		public static int ReleaseDC([HWND] uint hWnd, [HDC] uint hDC) { throw new NotImplementedException("[runtime] issue 3: ReleaseDC"); }

		public static int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam) { throw new NotImplementedException("[runtime] issue 3: SendMessage"); }

		public static uint SetTimer([HWND] uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc) { throw new NotImplementedException("[runtime] issue 3: SetTimer"); }

		public static LongBool ShowScrollBar([HWND] uint hWnd, int wBar, LongBool bShow) { throw new NotImplementedException("[runtime] issue 3: ShowScrollBar"); }

		// comctl32

		public static LongBool ImageList_Draw(int ImageList, int Index, [HDC] uint Dest, int X, int Y, uint Style) { throw new NotImplementedException("[runtime] issue 3: ImageList_Draw"); }

		public static LongBool ImageList_GetIconSize(int ImageList, out int CX, out int CY) { throw new NotImplementedException("[runtime] issue 3: ImageList_GetIconSize"); }

		// shell32

		public static uint SHGetFileInfo(string pszPath, uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags) { throw new NotImplementedException("[runtime] issue 3: SHGetFileInfo"); }

		[return: HINST]
		public static int ShellExecute([HWND] uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd) { throw new NotImplementedException("[runtime] issue 3: ShellExecute"); }
	}
}
