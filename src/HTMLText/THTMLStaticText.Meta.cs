/*
 * Registers class-level information for the HTML static text control: a shared metaclass linked to
 * the static-text base metaclass, whose Create builds a new control for the given owner.
 */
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
 public partial class MetaTHTMLStaticText : Borland.Vcl.TCustomStaticText.MetaTCustomStaticText {
 public static MetaTHTMLStaticText Instance;
 /// <summary>
 /// FClassParent chains this metaclass to the base metaclass, so class-parent lookups continue from
 /// there.
 /// </summary>
 public MetaTHTMLStaticText() { FInstanceTypeHandle = typeof(THTMLStaticText).TypeHandle; FClassParent = MetaTCustomStaticText.Instance; }
 static MetaTHTMLStaticText() { Instance = new MetaTHTMLStaticText(); RuntimeHelpers.RunClassConstructor(typeof(THTMLStaticText).TypeHandle); }
  public override object Create(Component AOwner) {
  return new THTMLStaticText(AOwner);
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLStaticText
} //namespace HTMLText
