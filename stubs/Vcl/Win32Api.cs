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

		/// <summary>The shell launches nothing here: the last request (operation and file) is kept and printed.</summary>
		public static string LastShellExecute;

		// kernel32

		[return: HRSRC]
		public static int FindResource([HMODULE] int hModule, string lpName, int lpType) { return Units.WinUtils.FindResourceStream(lpName) != null ? 1 : 0; }

		public static uint GetFileAttributes(string lpFileName) { return System.IO.Directory.Exists(lpFileName) ? 16u : System.IO.File.Exists(lpFileName) ? 32u : 0xFFFFFFFFu; }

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
		public static uint CreateFontIndirect(ref tagLOGFONT p1) { return Gdi.Add(new GdiFont { Lf = p1 }); }

		[return: HRGN]
		public static uint CreateRectRgn(int p1, int p2, int p3, int p4) { return Gdi.Add(new GdiRegion { Rect = new TRect(p1, p2, p3, p4) }); }

		/// <summary>
		/// Returns true even for a handle it does not know, where Windows returns zero for a handle
		/// that is not valid.
		/// </summary>
		public static LongBool DeleteObject([HGDIOBJ] uint p1) { if (p1 != Gdi.DefaultFont) Gdi.Remove(p1); return true; }

		public static int GetDeviceCaps([HDC] uint DC, int Index) { Gdi.DC(DC); return Index == 88 || Index == 90 ? 96 : 0; }

		public static int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagLOGFONT lpvObject) { var f = Gdi.Get<GdiFont>(Handle); lpvObject = f != null ? f.Lf : default(tagLOGFONT); return f != null ? System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagLOGFONT)) : 0; }

		/// <summary>
		/// p6 is ignored, where Windows fills that array with the partial extents when it is not
		/// null.
		/// </summary>
		public static LongBool GetTextExtentExPoint([HDC] uint DC, string p2, int p3, int p4, out int p5, IntPtr p6, out TSize p7) {
			GdiDC dc = Gdi.DC(DC);
			string s = p2 ?? "";
			if (p3 >= 0 && p3 < s.Length) s = s.Substring(0, p3);
			p5 = Gdi.Fit(dc, s, p4);
			p7 = new TSize { cx = Gdi.TextWidth(dc, s), cy = Gdi.LineHeight(dc) };
			return true;
		}

		public static int SelectClipRgn([HDC] uint DC, [HRGN] uint Region) {
			GdiDC dc = Gdi.DC(DC);
			GdiRegion r = Gdi.Get<GdiRegion>(Region);
			dc.Clip = r?.Rect;
			dc.G.ResetClip();
			if (r != null) dc.G.SetClip(Gdi.ToRectangle(r.Rect));
			return r != null ? 2 : 1;
		}

		[return: HGDIOBJ]
		public static uint SelectObject([HDC] uint DC, [HGDIOBJ] uint p2) {
			GdiDC dc = Gdi.DC(DC);
			if (Gdi.Get<GdiFont>(p2) != null) { uint old = dc.Font; dc.Font = p2; return old; }
			if (Gdi.Get<GdiRegion>(p2) != null) { SelectClipRgn(DC, p2); return 2; }
			// Pens, brushes, bitmaps and any other object are not selected and give 0, where
			// Windows selects them and returns the object they replace.
			return 0;
		}

		public static int SetBkMode([HDC] uint DC, int BkMode) { GdiDC dc = Gdi.DC(DC); int old = dc.BkMode; dc.BkMode = BkMode; return old; }

		public static int StretchDIBits([HDC] uint DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, byte[] Bits, IntPtr BitsInfo, uint Usage, uint Rop) { throw new NotImplementedException("StretchDIBits"); }

		// user32

		[return: HDC]
		public static uint BeginPaint([HWND] uint hWnd, out tagPAINTSTRUCT lpPaint) {
			TWinControl w = TWinControl.FromHandle(hWnd);
			lpPaint = new tagPAINTSTRUCT { rcPaint = w.GetClientRect() };
			lpPaint.hdc = w.PaintDC();
			return lpPaint.hdc;
		}

		public static LongBool DrawFrameControl([HDC] uint DC, ref TRect Rect, uint uType, uint uState) {
			GdiDC dc = Gdi.DC(DC);
			var b = (uState & 0xF) == 0 ? System.Windows.Forms.ScrollButton.Up : (uState & 0xF) == 1 ? System.Windows.Forms.ScrollButton.Down : (uState & 0xF) == 2 ? System.Windows.Forms.ScrollButton.Left : System.Windows.Forms.ScrollButton.Right;
			System.Windows.Forms.ControlPaint.DrawScrollButton(dc.G, Gdi.ToRectangle(Rect), b, (uState & 0x4000) != 0 ? System.Windows.Forms.ButtonState.Flat : System.Windows.Forms.ButtonState.Normal);
			return true;
		}

		public static int DrawText([HDC] uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat) { return Gdi.DrawText(hDC, lpString, nCount, ref lpRect, uFormat); }

		public static int DrawTextEx([HDC] uint DC, string lpchText, int cchText, ref TRect p4, uint dwDTFormat, IntPtr DTParams) { return Gdi.DrawText(DC, lpchText, cchText, ref p4, dwDTFormat); }

		public static LongBool EndPaint([HWND] uint hWnd, ref tagPAINTSTRUCT lpPaint) { Gdi.ReleaseDC(lpPaint.hdc); return true; }

		public static LongBool GetCursorPos(out TPoint lpPoint) { var p = System.Windows.Forms.Control.MousePosition; lpPoint = new TPoint(p.X, p.Y); return true; }

		[return: HDC]
		public static uint GetDC([HWND] uint hWnd) { return hWnd == 0 ? Gdi.ScreenDC() : TWinControl.FromHandle(hWnd).PaintDC(); }

		[return: HWND]
		public static uint GetFocus() { return TWinControl.FocusedHandle(); }

		public static int GetScrollPos([HWND] uint hWnd, int nBar) { return TWinControl.FromHandle(hWnd).GetScrollPos(nBar); }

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

		public static LongBool InvalidateRect([HWND] uint hWnd, ref TRect lpRect, LongBool bErase) { TWinControl.FromHandle(hWnd)?.InvalidateRect(lpRect); return true; }

		public static LongBool KillTimer([HWND] uint hWnd, uint uIDEvent) { TWinControl.FromHandle(hWnd)?.KillTimer(uIDEvent); return true; }

		public static int ReleaseDC([HWND] uint hWnd, [HDC] uint hDC) { Gdi.ReleaseDC(hDC); return 1; }

		public static int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam) { return TWinControl.FromHandle(hWnd).Perform((int)Msg, wParam, lParam); }

		/// <summary>
		/// lpTimerFunc is ignored, so no callback runs, where Windows calls it on each tick instead
		/// of posting a timer message.
		/// </summary>
		public static uint SetTimer([HWND] uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc) { TWinControl.FromHandle(hWnd).SetTimer(nIDEvent, uElapse); return nIDEvent; }

		public static LongBool ShowScrollBar([HWND] uint hWnd, int wBar, LongBool bShow) { TWinControl.FromHandle(hWnd).ShowScrollBar(wBar, bShow); return true; }

		// comctl32

		public static LongBool ImageList_Draw(int ImageList, int Index, [HDC] uint Dest, int X, int Y, uint Style) { throw new NotImplementedException("ImageList_Draw"); }

		public static LongBool ImageList_GetIconSize(int ImageList, out int CX, out int CY) { throw new NotImplementedException("ImageList_GetIconSize"); }

		// shell32

		public static uint SHGetFileInfo(string pszPath, uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags) { throw new NotImplementedException("SHGetFileInfo"); }

		[return: HINST]
		public static int ShellExecute([HWND] uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd) {
			LastShellExecute = Operation + " " + FileName;
			Console.WriteLine("ShellExecute: " + LastShellExecute);
			return 42;
		}
	}
}
