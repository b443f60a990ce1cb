/*
 * Binds two shell32 calls: one fills a _SHFILEINFO record for a path, the other launches a file or
 * verb. On first use it initializes the System, Windows and Types units before its empty init
 * hook.
 */
namespace Borland.Vcl.Units
{

using System;
using System.Runtime.InteropServices;
using System.Security;

using Borland.Vcl;
using Borland.Delphi;
using PDWORD = System.IntPtr;
using PPointer = System.IntPtr;
using PLongWord = System.IntPtr;

/// <summary>
///  <para>This converted Delphi Unit is used to bind to Win32 Std. Calls are used.</para>
/// </summary>
internal sealed class ShellAPI {

#region Native definitions and helper methods

/// <summary>
/// cbFileInfo should be the marshaled size of _SHFILEINFO; CharSet.Auto makes the runtime pick the
/// wide or ANSI entry point and marshal pszPath to match.
/// </summary>
[DllImport("shell32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
  internal static extern uint SHGetFileInfo(string pszPath, uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
/// <summary>
/// Under Win32 rules a return value above 32 means success; ShowCmd takes a value such as
/// SW_SHOWNORMAL from Windows.
/// </summary>
[DllImport("shell32.dll", SetLastError=true, CharSet=CharSet.Auto)]
[SuppressUnmanagedCodeSecurity()]
[return: HINST]
  internal static extern int ShellExecute([HWND] uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd);
#endregion


#region Minimal Initialization
static ShellAPI() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
ShellAPI_init();
}
#endregion


#region Classes
  private static class TypeAliases {
    private static _SHFILEINFO TSHFileInfo;
    private static _SHFILEINFO SHFILEINFO;
  }
#endregion
  internal static void ShellAPI_init() {
  }
}
}
