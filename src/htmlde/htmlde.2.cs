using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using AdvGradient;
using HTMLText;
using PictureContainer;


using Borland.Delphi;
using Borland.Vcl.Design;

namespace htmlde {
[TUnitNameAttribute("htmlde")]
public partial class THTMLDefaultEditor : Borland.Vcl.Design.TDefaultEditor {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLDefaultEditor : Borland.Vcl.Design.TDefaultEditor.__nf1fa68e3a089feab30addd2b {
 public static MetaTHTMLDefaultEditor Instance;
 /// <summary>
 /// The metaclass links to the parent editor metaclass, so inherited class-reference queries walk
 /// up to TDefaultEditor.
 /// </summary>
 public MetaTHTMLDefaultEditor() { FInstanceTypeHandle = typeof(THTMLDefaultEditor).TypeHandle; FClassParent = __nf1fa68e3a089feab30addd2b.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMLDefaultEditor() { Instance = new MetaTHTMLDefaultEditor(); RuntimeHelpers.RunClassConstructor(typeof(THTMLDefaultEditor).TypeHandle); }
  /// <summary>
  /// The designer creates the editor through this factory, passing the component being edited and
  /// the active designer.
  /// </summary>
  public override object __n44d8890f883820620ec58307(Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) {
  object result;
  result = new THTMLDefaultEditor(AComponent, ADesigner);
  return result;
  }
 }
#region Event Dispatch Methods
#endregion Event Dispatch Methods

#region Methods
#endregion Methods
} //class THTMLDefaultEditor

[TUnitNameAttribute("htmlde")]
public partial class THTMLTextProperty : Borland.Vcl.Design.TClassProperty {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLTextProperty : Borland.Vcl.Design.TClassProperty.__n7f8f04b40defd0366e2f9c53 {
 public static MetaTHTMLTextProperty Instance;
 public MetaTHTMLTextProperty() { FInstanceTypeHandle = typeof(THTMLTextProperty).TypeHandle; FClassParent = __n7f8f04b40defd0366e2f9c53.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMLTextProperty() { Instance = new MetaTHTMLTextProperty(); RuntimeHelpers.RunClassConstructor(typeof(THTMLTextProperty).TypeHandle); }
  /// <summary>
  /// The designer calls this factory with the number of selected components that share the
  /// property, and the editor must accept that count.
  /// </summary>
  public override object __n44d8890f883820620ec58307([In] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
  object result;
  result = new THTMLTextProperty(ADesigner, APropCount);
  return result;
  }
 }
#region Event Dispatch Methods
#endregion Event Dispatch Methods
#region Methods
#endregion Methods
} //class THTMLTextProperty

[TUnitNameAttribute("htmlde")]
public partial class THTMLStringProperty : Borland.Vcl.Design.TClassProperty {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLStringProperty : Borland.Vcl.Design.TClassProperty.__n7f8f04b40defd0366e2f9c53 {
 public static MetaTHTMLStringProperty Instance;
 public MetaTHTMLStringProperty() { FInstanceTypeHandle = typeof(THTMLStringProperty).TypeHandle; FClassParent = __n7f8f04b40defd0366e2f9c53.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMLStringProperty() { Instance = new MetaTHTMLStringProperty(); RuntimeHelpers.RunClassConstructor(typeof(THTMLStringProperty).TypeHandle); }
  /// <summary>
  /// The same factory pattern as THTMLTextProperty applies, with one property editor built for each
  /// designer selection.
  /// </summary>
  public override object __n44d8890f883820620ec58307([In] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
  object result;
  result = new THTMLStringProperty(ADesigner, APropCount);
  return result;
  }
 }
#region Methods
#endregion Methods
} //class THTMLStringProperty
} //namespace htmlde
