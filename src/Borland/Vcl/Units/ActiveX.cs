/*
 * Runs the type initializers of the System, Messages, Windows and Types units before this unit's
 * own init hook, so first use of any member here brings those units up.
 */
namespace Borland.Vcl.Units
{
using System;
using System.Security;

using Borland.Vcl;
using Borland.Delphi;
using PDWORD = System.IntPtr;
using PPointer = System.IntPtr;
using PLongWord = System.IntPtr;

/// <summary>
///  <para>This converted Delphi Unit is used to bind to Win32 Std. Calls are used.</para>
/// </summary>
internal sealed partial class ActiveX {

#region Minimal Initialization
static ActiveX() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
// The init hook is empty, so the dependency runs above are all the setup this class does.
ActiveX_init();
}
#endregion
  internal static void ActiveX_init() {
  }
}
}
