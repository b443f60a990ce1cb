using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using AdvGradient;
using PictureContainer;

namespace HTMListB {
[TUnitNameAttribute("HTMListB")]
public partial class EHTMListBoxError : System.Exception {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaEHTMListBoxError : Borland.Delphi.__na21253d601aa31a4612b438b {
 public static MetaEHTMListBoxError Instance;
 /// <summary>
 /// The exception metaclass has no parent link set, unlike the component metaclasses.
 /// </summary>
 public MetaEHTMListBoxError() { FInstanceTypeHandle = typeof(EHTMListBoxError).TypeHandle; }
 static MetaEHTMListBoxError() { Instance = new MetaEHTMListBoxError(); RuntimeHelpers.RunClassConstructor(typeof(EHTMListBoxError).TypeHandle); }
  public virtual object __n44d8890f883820620ec58307() {
  object result;
  result = new EHTMListBoxError();
  return result;
  }
  /// <summary>
  /// Each factory overload mirrors a standard exception constructor, so raising the error by class
  /// reference keeps the message and the inner exception.
  /// </summary>
  public virtual object __n44d8890f883820620ec58307(string message) {
  object result;
  result = new EHTMListBoxError(message);
  return result;
  }
  public virtual object __n44d8890f883820620ec58307(string message, Exception innerException) {
  object result;
  result = new EHTMListBoxError(message, innerException);
  return result;
  }
 }
} //class EHTMListBoxError

[TUnitNameAttribute("HTMListB")]
public partial class THTMListBox : Borland.Vcl.TCustomListBox, AdvStyleIF.ITMSStyle {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMListBox : Borland.Vcl.TCustomListBox.__n5afdc34f78a814b0e2751639 {
 public static MetaTHTMListBox Instance;
 public MetaTHTMListBox() { FInstanceTypeHandle = typeof(THTMListBox).TypeHandle; FClassParent = __n5afdc34f78a814b0e2751639.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMListBox() { Instance = new MetaTHTMListBox(); RuntimeHelpers.RunClassConstructor(typeof(THTMListBox).TypeHandle); }
  /// <summary>
  /// The form designer creates the list box with this owner, and the owner frees it along with the
  /// form.
  /// </summary>
  public override object __n44d8890f883820620ec58307(Component aOwner) {
  object result;
  result = new THTMListBox(aOwner);
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMListBox
} //namespace HTMListB
