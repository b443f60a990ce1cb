/*
 * Stand-in for user32, gdi32, kernel32, comctl32 and shell32: the forwarding library for the
 * Win32 entry points the package binds with DllImport (src/Borland/Vcl/Units/Windows.cs,
 * CommCtrl.cs, ShellAPI.cs; HTMLStaticTextPkgD2005.dll.config maps those DLL names here).
 * Each exported function only forwards its arguments to the managed function registered under
 * its name (Borland.Vcl.Win32Forwarder.Register, which must run before first use) and returns
 * that function's result. Strings arrive as UTF-8; Mono looks the plain names up first.
 */
#include <string.h>

typedef struct { int Value; } LongBool;   /* Borland.Delphi.LongBool */
typedef unsigned int UINT;
typedef void (*TFNTimerProc)(UINT hwnd, UINT uMsg, UINT idEvent, UINT dwTime);
struct TRect; struct TPoint; struct TSize; struct tagLOGFONT; struct tagPAINTSTRUCT; struct _SHFILEINFO;

/* A slot for the managed function and an exported function that calls it. */
#define FWD(ret, name, params, args) \
	static void *p_##name; \
	ret name params { return ((ret (*) params) p_##name) args; }

/* kernel32 */
FWD(int, FindResource, (int hModule, const char *lpName, int lpType), (hModule, lpName, lpType))
FWD(UINT, GetFileAttributes, (const char *lpFileName), (lpFileName))
FWD(int, MulDiv, (int nNumber, int nNumerator, int nDenominator), (nNumber, nNumerator, nDenominator))
/* gdi32 */
FWD(UINT, CreateFontIndirect, (struct tagLOGFONT *p1), (p1))
FWD(UINT, CreateRectRgn, (int p1, int p2, int p3, int p4), (p1, p2, p3, p4))
FWD(LongBool, DeleteObject, (UINT p1), (p1))
FWD(int, GetDeviceCaps, (UINT DC, int Index), (DC, Index))
FWD(int, GetObject, (UINT Handle, int cbBuffer, struct tagLOGFONT *lpvObject), (Handle, cbBuffer, lpvObject))
FWD(LongBool, GetTextExtentExPoint, (UINT DC, const char *p2, int p3, int p4, int *p5, void *p6, struct TSize *p7),
	(DC, p2, p3, p4, p5, p6, p7))
FWD(int, SelectClipRgn, (UINT DC, UINT Region), (DC, Region))
FWD(UINT, SelectObject, (UINT DC, UINT p2), (DC, p2))
FWD(int, SetBkMode, (UINT DC, int BkMode), (DC, BkMode))
FWD(int, StretchDIBits, (UINT DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY,
	int SrcWidth, int SrcHeight, const unsigned char *Bits, void *BitsInfo, UINT Usage, UINT Rop),
	(DC, DestX, DestY, DestWidth, DestHeight, SrcX, SrcY, SrcWidth, SrcHeight, Bits, BitsInfo, Usage, Rop))
/* user32 */
FWD(UINT, BeginPaint, (UINT hWnd, struct tagPAINTSTRUCT *lpPaint), (hWnd, lpPaint))
FWD(LongBool, DrawFrameControl, (UINT DC, struct TRect *Rect, UINT uType, UINT uState), (DC, Rect, uType, uState))
FWD(int, DrawText, (UINT hDC, const char *lpString, int nCount, struct TRect *lpRect, UINT uFormat),
	(hDC, lpString, nCount, lpRect, uFormat))
FWD(int, DrawTextEx, (UINT DC, const char *lpchText, int cchText, struct TRect *p4, UINT dwDTFormat, void *DTParams),
	(DC, lpchText, cchText, p4, dwDTFormat, DTParams))
FWD(LongBool, EndPaint, (UINT hWnd, struct tagPAINTSTRUCT *lpPaint), (hWnd, lpPaint))
FWD(LongBool, GetCursorPos, (struct TPoint *lpPoint), (lpPoint))
FWD(UINT, GetDC, (UINT hWnd), (hWnd))
FWD(UINT, GetFocus, (void), ())
FWD(int, GetScrollPos, (UINT hWnd, int nBar), (hWnd, nBar))
FWD(int, GetSystemMetrics, (int nIndex), (nIndex))
FWD(LongBool, InflateRect, (struct TRect *lprc, int dx, int dy), (lprc, dx, dy))
FWD(LongBool, InvalidateRect, (UINT hWnd, struct TRect *lpRect, LongBool bErase), (hWnd, lpRect, bErase))
FWD(LongBool, KillTimer, (UINT hWnd, UINT uIDEvent), (hWnd, uIDEvent))
FWD(int, ReleaseDC, (UINT hWnd, UINT hDC), (hWnd, hDC))
FWD(int, SendMessage, (UINT hWnd, UINT Msg, int wParam, int lParam), (hWnd, Msg, wParam, lParam))
FWD(UINT, SetTimer, (UINT hWnd, UINT nIDEvent, UINT uElapse, TFNTimerProc lpTimerFunc), (hWnd, nIDEvent, uElapse, lpTimerFunc))
FWD(LongBool, ShowScrollBar, (UINT hWnd, int wBar, LongBool bShow), (hWnd, wBar, bShow))
/* comctl32 */
FWD(LongBool, ImageList_Draw, (int ImageList, int Index, UINT Dest, int X, int Y, UINT Style), (ImageList, Index, Dest, X, Y, Style))
FWD(LongBool, ImageList_GetIconSize, (int ImageList, int *CX, int *CY), (ImageList, CX, CY))
/* shell32 */
FWD(UINT, SHGetFileInfo, (const char *pszPath, UINT dwFileAttributes, struct _SHFILEINFO *psfi, UINT cbFileInfo, UINT uFlags),
	(pszPath, dwFileAttributes, psfi, cbFileInfo, uFlags))
FWD(int, ShellExecute, (UINT hWnd, const char *Operation, const char *FileName, const char *Parameters, const char *Directory, int ShowCmd),
	(hWnd, Operation, FileName, Parameters, Directory, ShowCmd))

#define SLOT(name) { #name, &p_##name }
static const struct { const char *name; void **slot; } slots[] = {
	SLOT(FindResource), SLOT(GetFileAttributes), SLOT(MulDiv),
	SLOT(CreateFontIndirect), SLOT(CreateRectRgn), SLOT(DeleteObject), SLOT(GetDeviceCaps), SLOT(GetObject),
	SLOT(GetTextExtentExPoint), SLOT(SelectClipRgn), SLOT(SelectObject), SLOT(SetBkMode), SLOT(StretchDIBits),
	SLOT(BeginPaint), SLOT(DrawFrameControl), SLOT(DrawText), SLOT(DrawTextEx), SLOT(EndPaint), SLOT(GetCursorPos),
	SLOT(GetDC), SLOT(GetFocus), SLOT(GetScrollPos), SLOT(GetSystemMetrics), SLOT(InflateRect), SLOT(InvalidateRect),
	SLOT(KillTimer), SLOT(ReleaseDC), SLOT(SendMessage), SLOT(SetTimer), SLOT(ShowScrollBar),
	SLOT(ImageList_Draw), SLOT(ImageList_GetIconSize),
	SLOT(SHGetFileInfo), SLOT(ShellExecute),
};

/* Stores fn as the managed function behind the entry point called name. */
void vcl_register(const char *name, void *fn)
{
	for (size_t i = 0; i < sizeof slots / sizeof slots[0]; i++)
		if (strcmp(slots[i].name, name) == 0)
			*slots[i].slot = fn;
}
