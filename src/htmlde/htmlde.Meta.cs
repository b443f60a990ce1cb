/*
 * Declares shared metaclasses for three design-time classes: a default component editor and two
 * class-property editors. The editor metaclass creates instances from the component being edited
 * and the designer, while the two property metaclasses create them from a designer and a property
 * count. As in the other metaclasses, each static constructor sets Instance and then forces the
 * described class's static constructor to run, and FClassParent ties each to its design-time base
 * metaclass.
 */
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
 public partial class MetaTHTMLDefaultEditor : Borland.Vcl.Design.TDefaultEditor.MetaTDefaultEditor {
 public static MetaTHTMLDefaultEditor Instance;
 public MetaTHTMLDefaultEditor() { FInstanceTypeHandle = typeof(THTMLDefaultEditor).TypeHandle; FClassParent = MetaTDefaultEditor.Instance; }
 static MetaTHTMLDefaultEditor() { Instance = new MetaTHTMLDefaultEditor(); RuntimeHelpers.RunClassConstructor(typeof(THTMLDefaultEditor).TypeHandle); }
  /// <summary>
  /// Overrides the base editor factory, so code holding only the base metaclass type still builds
  /// this editor when given this Instance.
  /// </summary>
  public override object Create(Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) {
  return new THTMLDefaultEditor(AComponent, ADesigner);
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
 public partial class MetaTHTMLTextProperty : Borland.Vcl.Design.TClassProperty.MetaTClassProperty {
 public static MetaTHTMLTextProperty Instance;
 public MetaTHTMLTextProperty() { FInstanceTypeHandle = typeof(THTMLTextProperty).TypeHandle; FClassParent = MetaTClassProperty.Instance; }
 static MetaTHTMLTextProperty() { Instance = new MetaTHTMLTextProperty(); RuntimeHelpers.RunClassConstructor(typeof(THTMLTextProperty).TypeHandle); }
  /// <summary>
  /// Both arguments go unchanged to the constructor; the two property metaclasses share this
  /// signature and differ only in the type they build.
  /// </summary>
  public override object Create([In] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
  return new THTMLTextProperty(ADesigner, APropCount);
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
 public partial class MetaTHTMLStringProperty : Borland.Vcl.Design.TClassProperty.MetaTClassProperty {
 public static MetaTHTMLStringProperty Instance;
 public MetaTHTMLStringProperty() { FInstanceTypeHandle = typeof(THTMLStringProperty).TypeHandle; FClassParent = MetaTClassProperty.Instance; }
 static MetaTHTMLStringProperty() { Instance = new MetaTHTMLStringProperty(); RuntimeHelpers.RunClassConstructor(typeof(THTMLStringProperty).TypeHandle); }
  /// <summary>
  /// Same factory shape as the text property metaclass, building the string property editor
  /// instead.
  /// </summary>
  public override object Create([In] Borland.Vcl.Design.IDesigner ADesigner, int APropCount) {
  return new THTMLStringProperty(ADesigner, APropCount);
  }
 }
#region Methods
#endregion Methods
} //class THTMLStringProperty
} //namespace htmlde
