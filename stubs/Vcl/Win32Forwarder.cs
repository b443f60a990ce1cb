// Stand-in for user32, gdi32, kernel32, comctl32 and shell32, binding side: hands libvclwin32.so
// (stubs/win32/vclwin32.c) one delegate per Win32 entry point, bound to the Win32Api method of the
// same name and marshalled exactly as the package's DllImport declares that entry point.
// Register() must run before the package's first Win32 call; it may be called any number of times.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	internal static class Win32Forwarder
	{
		const CallingConvention Winapi = CallingConvention.Winapi;

		// kernel32
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate int FindResourceFn(int hModule, string lpName, int lpType);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate uint GetFileAttributesFn(string lpFileName);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int MulDivFn(int nNumber, int nNumerator, int nDenominator);
		// gdi32
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate uint CreateFontIndirectFn([In] ref tagLOGFONT p1);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate uint CreateRectRgnFn(int p1, int p2, int p3, int p4);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool DeleteObjectFn(uint p1);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int GetDeviceCapsFn(uint DC, int Index);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate int GetObjectFn(uint Handle, int cbBuffer, out tagLOGFONT lpvObject);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate LongBool GetTextExtentExPointFn(uint DC, string p2, int p3, int p4, out int p5, IntPtr p6, out TSize p7);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int SelectClipRgnFn(uint DC, uint Region);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate uint SelectObjectFn(uint DC, uint p2);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int SetBkModeFn(uint DC, int BkMode);
		// Bits is [In] byte[] in the DllImport: the same pointer natively, made an array by StretchDIBits below.
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int StretchDIBitsFn(uint DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, IntPtr Bits, IntPtr BitsInfo, uint Usage, uint Rop);
		// user32
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate uint BeginPaintFn(uint hWnd, out tagPAINTSTRUCT lpPaint);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool DrawFrameControlFn(uint DC, [In] ref TRect Rect, uint uType, uint uState);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate int DrawTextFn(uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate int DrawTextExFn(uint DC, string lpchText, int cchText, ref TRect p4, uint dwDTFormat, IntPtr DTParams);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool EndPaintFn(uint hWnd, [In] ref tagPAINTSTRUCT lpPaint);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool GetCursorPosFn(out TPoint lpPoint);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate uint GetDCFn(uint hWnd);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate uint GetFocusFn();
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int GetScrollPosFn(uint hWnd, int nBar);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int GetSystemMetricsFn(int nIndex);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool InflateRectFn(ref TRect lprc, int dx, int dy);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool InvalidateRectFn(uint hWnd, [In] ref TRect lpRect, LongBool bErase);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool KillTimerFn(uint hWnd, uint uIDEvent);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate int ReleaseDCFn(uint hWnd, uint hDC);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate int SendMessageFn(uint hWnd, uint Msg, int wParam, int lParam);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate uint SetTimerFn(uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool ShowScrollBarFn(uint hWnd, int wBar, LongBool bShow);
		// comctl32
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool ImageList_DrawFn(int ImageList, int Index, uint Dest, int X, int Y, uint Style);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Ansi, SetLastError = true)] delegate LongBool ImageList_GetIconSizeFn(int ImageList, out int CX, out int CY);
		// shell32
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate uint SHGetFileInfoFn(string pszPath, uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
		[UnmanagedFunctionPointer(Winapi, CharSet = CharSet.Auto, SetLastError = true)] delegate int ShellExecuteFn(uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd);

		[DllImport("libvclwin32.so")]
		static extern void vcl_register(string name, IntPtr fn);

		/// <summary>The delegates handed to the library; kept here so they are never collected.</summary>
		static readonly List<Delegate> alive = new List<Delegate>();
		static bool registered;

		/// <summary>Hands every entry point's delegate to libvclwin32.so; later calls do nothing.</summary>
		internal static void Register()
		{
			lock (alive)
			{
				if (registered) return;
				Add<FindResourceFn>(Win32Api.FindResource);
				Add<GetFileAttributesFn>(Win32Api.GetFileAttributes);
				Add<MulDivFn>(Win32Api.MulDiv);
				Add<CreateFontIndirectFn>(Win32Api.CreateFontIndirect);
				Add<CreateRectRgnFn>(Win32Api.CreateRectRgn);
				Add<DeleteObjectFn>(Win32Api.DeleteObject);
				Add<GetDeviceCapsFn>(Win32Api.GetDeviceCaps);
				Add<GetObjectFn>(Win32Api.GetObject);
				Add<GetTextExtentExPointFn>(Win32Api.GetTextExtentExPoint);
				Add<SelectClipRgnFn>(Win32Api.SelectClipRgn);
				Add<SelectObjectFn>(Win32Api.SelectObject);
				Add<SetBkModeFn>(Win32Api.SetBkMode);
				Add<StretchDIBitsFn>(StretchDIBits);
				Add<BeginPaintFn>(Win32Api.BeginPaint);
				Add<DrawFrameControlFn>(Win32Api.DrawFrameControl);
				Add<DrawTextFn>(Win32Api.DrawText);
				Add<DrawTextExFn>(Win32Api.DrawTextEx);
				Add<EndPaintFn>(Win32Api.EndPaint);
				Add<GetCursorPosFn>(Win32Api.GetCursorPos);
				Add<GetDCFn>(Win32Api.GetDC);
				Add<GetFocusFn>(Win32Api.GetFocus);
				Add<GetScrollPosFn>(Win32Api.GetScrollPos);
				Add<GetSystemMetricsFn>(Win32Api.GetSystemMetrics);
				Add<InflateRectFn>(Win32Api.InflateRect);
				Add<InvalidateRectFn>(Win32Api.InvalidateRect);
				Add<KillTimerFn>(Win32Api.KillTimer);
				Add<ReleaseDCFn>(Win32Api.ReleaseDC);
				Add<SendMessageFn>(Win32Api.SendMessage);
				Add<SetTimerFn>(Win32Api.SetTimer);
				Add<ShowScrollBarFn>(Win32Api.ShowScrollBar);
				Add<ImageList_DrawFn>(Win32Api.ImageList_Draw);
				Add<ImageList_GetIconSizeFn>(Win32Api.ImageList_GetIconSize);
				Add<SHGetFileInfoFn>(Win32Api.SHGetFileInfo);
				Add<ShellExecuteFn>(Win32Api.ShellExecute);
				registered = true;
			}
		}

		/// <summary>Registers fn, guarded, under its method's name.</summary>
		static void Add<T>(T fn) where T : Delegate
		{
			T guarded = Guard(fn);
			alive.Add(guarded);
			vcl_register(fn.Method.Name, Marshal.GetFunctionPointerForDelegate(guarded));
		}

		/// <summary>StretchDIBits with Bits as a pointer, copied into the byte[] Win32Api takes: Mono cannot
		/// marshal an array into managed code without a size, which here only the header in BitsInfo gives
		/// (rows of 4-byte-aligned width * bit count bits; biSizeImage when compressed).</summary>
		static int StretchDIBits(uint DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, IntPtr Bits, IntPtr BitsInfo, uint Usage, uint Rop)
		{
			byte[] bits = null;
			if (Bits != IntPtr.Zero && BitsInfo != IntPtr.Zero)
			{
				var h = (tagBITMAPINFOHEADER)Marshal.PtrToStructure(BitsInfo, typeof(tagBITMAPINFOHEADER));
				const uint BI_RGB = 0, BI_BITFIELDS = 3;
				long size = h.biCompression == BI_RGB || h.biCompression == BI_BITFIELDS
					? ((long)h.biWidth * h.biBitCount + 31) / 32 * 4 * Math.Abs((long)h.biHeight) : h.biSizeImage;
				bits = new byte[size];
				Marshal.Copy(Bits, bits, 0, bits.Length);
			}
			return Win32Api.StretchDIBits(DC, DestX, DestY, DestWidth, DestHeight, SrcX, SrcY, SrcWidth, SrcHeight, bits, BitsInfo, Usage, Rop);
		}

		/// <summary>A delegate of the same type that calls fn, and if fn throws, writes the exception to
		/// stderr and returns the default result, so no exception crosses back into native code.</summary>
		static T Guard<T>(T fn) where T : Delegate
		{
			ParameterExpression[] ps = typeof(T).GetMethod("Invoke").GetParameters()
				.Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			ParameterExpression e = Expression.Variable(typeof(Exception), "e");
			Expression report = Expression.Call(typeof(Win32Forwarder).GetMethod(nameof(Report), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static),
				Expression.Constant(fn.Method.Name), e);
			// An exception, such as the NotImplementedException of the entry points Win32Api does
			// not carry out, reaches the native caller only as the delegate's default result, 0 or
			// false, after a line on stderr, where Windows would draw or fill in the result.
			Expression body = Expression.TryCatch(Expression.Invoke(Expression.Constant(fn), ps),
				Expression.Catch(e, Expression.Block(report, Expression.Default(fn.Method.ReturnType))));
			return Expression.Lambda<T>(body, ps).Compile();
		}

		static void Report(string name, Exception e)
		{
			Console.Error.WriteLine("[vclwin32] " + name + ": " + e);
		}
	}
}
