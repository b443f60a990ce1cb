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
 public partial class MetaThtmleditor : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
 public static MetaThtmleditor Instance;
 public MetaThtmleditor() { FInstanceTypeHandle = typeof(Thtmleditor).TypeHandle; FClassParent = __n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c; }
 static MetaThtmleditor() { Instance = new MetaThtmleditor(); RuntimeHelpers.RunClassConstructor(typeof(Thtmleditor).TypeHandle); }
  /// <summary>
  /// This is the single-owner constructor path that the form designer uses to build the editor
  /// form.
  /// </summary>
  public override object __n44d8890f883820620ec58307(Component aOwner) {
  object result;
  result = new Thtmleditor(aOwner);
  return result;
  }
  /// <summary>
  /// This overload forwards the dummy argument and the state unchanged; both default to zero when
  /// the caller omits them.
  /// </summary>
  public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((Borland.Vcl.TmssCreateMode)0)] Borland.Vcl.TmssCreateMode AState) {
  object result;
  result = new Thtmleditor(AOwner, Dummy, AState);
  return result;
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
