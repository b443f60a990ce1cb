/*
 * Supplies shared metaclasses for the list box's error exception and for the HTML list box
 * control. Each metaclass records its class's type handle, and its Create overloads call the
 * matching constructors, so code holding only the metaclass can build instances. Only the list box
 * metaclass links to a base metaclass.
 */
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
 public partial class MetaEHTMListBoxError : Borland.Delphi.TClass {
 public static MetaEHTMListBoxError Instance;
 public MetaEHTMListBoxError() { FInstanceTypeHandle = typeof(EHTMListBoxError).TypeHandle; }
 static MetaEHTMListBoxError() { Instance = new MetaEHTMListBoxError(); RuntimeHelpers.RunClassConstructor(typeof(EHTMListBoxError).TypeHandle); }
  public virtual object Create() {
  return new EHTMListBoxError();
  }
  /// <summary>
  /// The overloads mirror the usual exception constructors: none, message only, or message plus an
  /// inner exception, each passed straight through.
  /// </summary>
  public virtual object Create(string message) {
  return new EHTMListBoxError(message);
  }
  public virtual object Create(string message, Exception innerException) {
  return new EHTMListBoxError(message, innerException);
  }
 }
} //class EHTMListBoxError

[TUnitNameAttribute("HTMListB")]
public partial class THTMListBox : Borland.Vcl.TCustomListBox, AdvStyleIF.ITMSStyle {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMListBox : Borland.Vcl.TCustomListBox.MetaTCustomListBox {
 public static MetaTHTMListBox Instance;
 public MetaTHTMListBox() { FInstanceTypeHandle = typeof(THTMListBox).TypeHandle; FClassParent = MetaTCustomListBox.Instance; }
 static MetaTHTMListBox() { Instance = new MetaTHTMListBox(); RuntimeHelpers.RunClassConstructor(typeof(THTMListBox).TypeHandle); }
  /// <summary>
  /// Overrides the base list-box factory, so a caller holding the base metaclass type still gets
  /// this list box when given this Instance.
  /// </summary>
  public override object Create(Component aOwner) {
  return new THTMListBox(aOwner);
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMListBox
} //namespace HTMListB
