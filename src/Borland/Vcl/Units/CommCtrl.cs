/*
 * Declares two comctl32 image-list entry points and the ILD_TRANSPARENT style flag. On first use
 * it forces the System, Types, Windows, Messages, ActiveX and WinUtils units to initialize, in
 * that order, before calling its empty init hook.
 */
namespace Borland.Vcl.Units
{

using System;
using System.Runtime.InteropServices;
using System.Security;

using CtlType = System.Int32;
using Borland.Vcl;
using Borland.Delphi;
using PDWORD = System.IntPtr;
using PPointer = System.IntPtr;
using PLongWord = System.IntPtr;
using CtlID = System.UInt32;

/// <summary>
///  <para>This converted Delphi Unit is used to bind to Win32 Std. Calls are used.</para>
/// </summary>
internal sealed class CommCtrl {

#region Native definitions and helper methods

/// <summary>
/// Draws image Index of the list at X, Y on the Dest device context; pass ILD_TRANSPARENT as Style
/// for a transparent draw.
/// </summary>
[DllImport("comctl32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool ImageList_Draw(int ImageList, int Index, [HDC] uint Dest, int X, int Y, uint Style);
/// <summary>
/// Writes the list's image width and height to CX and CY; a false result means those out values
/// should not be used.
/// </summary>
[DllImport("comctl32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern Borland.Delphi.LongBool ImageList_GetIconSize(int ImageList, out int CX, out int CY);
internal const uint ILD_TRANSPARENT = 1;
#endregion


#region Minimal Initialization
static CommCtrl() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
CommCtrl_init();
}
#endregion
  internal static void CommCtrl_init() {
  }
}
}
