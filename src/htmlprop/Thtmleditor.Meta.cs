/*
 * Provides the shared metaclass for a form class, with two ways to build it: Create with an owner,
 * and CreateNew, which forwards an owner, a dummy integer and a creation mode.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace htmlprop {
[TUnitNameAttribute("htmlprop")]
public partial class Thtmleditor : Borland.Vcl.TForm {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaThtmleditor : Borland.Vcl.TForm.MetaTForm {
 public static MetaThtmleditor Instance;
 public MetaThtmleditor() { FInstanceTypeHandle = typeof(Thtmleditor).TypeHandle; FClassParent = MetaTForm.Instance; }
 static MetaThtmleditor() { Instance = new MetaThtmleditor(); RuntimeHelpers.RunClassConstructor(typeof(Thtmleditor).TypeHandle); }
  public override object Create(Component aOwner) {
  return new Thtmleditor(aOwner);
  }
  /// <summary>
  /// Default parameter values make Dummy and AState optional for callers; both default to zero and
  /// are forwarded unchanged to the three-argument constructor.
  /// </summary>
  public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((Borland.Vcl.TmssCreateMode)0)] Borland.Vcl.TmssCreateMode AState) {
  return new Thtmleditor(AOwner, Dummy, AState);
  }
 }
#region Property Implementations
#endregion Property Implementations

#region Event Dispatch Methods
#endregion Event Dispatch Methods

#region Methods
#endregion Methods
} //class Thtmleditor
} //namespace htmlprop
