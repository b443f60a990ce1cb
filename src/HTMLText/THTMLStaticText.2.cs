using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using AdvGradient;

namespace HTMLText {
[TUnitNameAttribute("HTMLText")]
public partial class THTMLStaticText : Borland.Vcl.TCustomStaticText {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLStaticText : Borland.Vcl.TCustomStaticText.__n099ba22332f3e4659fffb8bf {
 public static MetaTHTMLStaticText Instance;
 public MetaTHTMLStaticText() { FInstanceTypeHandle = typeof(THTMLStaticText).TypeHandle; FClassParent = __n099ba22332f3e4659fffb8bf.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMLStaticText() { Instance = new MetaTHTMLStaticText(); RuntimeHelpers.RunClassConstructor(typeof(THTMLStaticText).TypeHandle); }
  /// <summary>
  /// The form designer creates the label through this factory with the owning component, which then
  /// owns the label's lifetime.
  /// </summary>
  public override object __n44d8890f883820620ec58307(Component AOwner) {
  object result;
  result = new THTMLStaticText(AOwner);
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLStaticText
} //namespace HTMLText
