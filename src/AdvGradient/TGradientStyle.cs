/*
 * Keeps the colours of a gradient (border, start, end and the two mirror colours) plus a direction
 * flag, and reports colour changes through a single change handler. The colour setters store a new
 * value and call Changed only when it differs from the current one, and Changed invokes the
 * handler held in FOnChange if one is set. Assign copies the colours from another instance and
 * notifies once for the whole copy. Persistence and class-information calls are forwarded to
 * helper classes, and a nested metaclass holds a shared instance and builds new objects.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl;

namespace AdvGradient {
[TUnitNameAttribute("AdvGradient")]
public partial class TGradientStyle : System.MarshalByRefObject, IPersistent {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTGradientStyle : TClass {
 /// <summary>
 /// Shared metaclass object, set once by the static constructor below; the static class-information
 /// methods further down receive it as their Self argument.
 /// </summary>
 public static MetaTGradientStyle Instance;
 public MetaTGradientStyle() { FInstanceTypeHandle = typeof(TGradientStyle).TypeHandle; }
 /// <summary>
 /// Instance is assigned before TGradientStyle's own static constructor is forced to run, so
 /// anything that constructor triggers already finds the metaclass set.
 /// </summary>
 static MetaTGradientStyle() { Instance = new MetaTGradientStyle(); RuntimeHelpers.RunClassConstructor(typeof(TGradientStyle).TypeHandle); }
  public virtual object Create() {
  return new TGradientStyle();
  }
 }
/// <summary>
/// Colour fields behind the public properties; the constructor seeds them directly and the Set
/// methods change them afterwards.
/// </summary>
internal TColor FBorderColor;
internal TColor FColorFrom;
internal TColor FColorTo;
internal TColor FColorMirrorFrom;
internal TColor FColorMirrorTo;
internal bool FDirection;
/// <summary>
/// Holds at most one handler at a time; there is no list of subscribers.
/// </summary>
internal TNotifyEvent FOnChange;
#region Property Implementations
/// <summary>
/// Each colour setter follows the same pattern: store and notify only on a real change, so
/// assigning the current value again, e.g. BorderColor = BorderColor, raises no notification.
/// </summary>
internal void SetBorderColor([In] TColor Value) {
if (FBorderColor != Value) {
  FBorderColor = Value;
  Changed();
}
}
internal void SetColorFrom([In] TColor Value) {
if (FColorFrom != Value) {
  FColorFrom = Value;
  Changed();
}
}
internal void SetColorTo([In] TColor Value) {
if (FColorTo != Value) {
  FColorTo = Value;
  Changed();
}
}
internal void SetColorMirrorFrom([In] TColor Value) {
if (FColorMirrorFrom != Value) {
  FColorMirrorFrom = Value;
  Changed();
}
}
internal void SetColorMirrorTo([In] TColor Value) {
if (FColorMirrorTo != Value) {
  FColorMirrorTo = Value;
  Changed();
}
}
/// <summary>
/// DefaultValueAttribute tells designers and serializers which value counts as the property's
/// default, for resetting it and for deciding whether it needs storing.
/// </summary>
[BrowsableAttribute(true),DefaultValueAttribute(-16777203)]
public TColor BorderColor {
 get { return FBorderColor; } 
 [param: In]
 set { SetBorderColor(value); } 
}
[DefaultValueAttribute(-16777203),BrowsableAttribute(true)]
public TColor ColorFrom {
 get { return FColorFrom; } 
 [param: In]
 set { SetColorFrom(value); } 
}
[BrowsableAttribute(true),DefaultValueAttribute(536870911)]
public TColor ColorTo {
 get { return FColorTo; } 
 [param: In]
 set { SetColorTo(value); } 
}
[BrowsableAttribute(true),DefaultValueAttribute(536870911)]
public TColor ColorMirrorFrom {
 get { return FColorMirrorFrom; } 
 [param: In]
 set { SetColorMirrorFrom(value); } 
}
[BrowsableAttribute(true),DefaultValueAttribute(536870911)]
public TColor ColorMirrorTo {
 get { return FColorMirrorTo; } 
 [param: In]
 set { SetColorMirrorTo(value); } 
}
/// <summary>
/// Direction writes its field directly, so unlike the colour properties a change here does not go
/// through Changed.
/// </summary>
[BrowsableAttribute(true),DefaultValueAttribute((short)0)]
public bool Direction {
 get { return FDirection; } 
 set { FDirection = value; } 
}
/// <summary>
/// Adding a handler overwrites any earlier one, so only the last subscriber is called; removing
/// clears the handler only when the given delegate is the same reference as the stored one, and
/// otherwise leaves it in place.
/// </summary>
public event TNotifyEvent OnChange {
 [MethodImpl(MethodImplOptions.Synchronized)]
 add { set_OnChange(value); }
 [MethodImpl(MethodImplOptions.Synchronized)]
 remove { if (ReferenceEquals(get_OnChange(), value)) set_OnChange(null); }
}
#endregion Property Implementations

#region Event Dispatch Methods
#endregion Event Dispatch Methods

#region Methods
/// <summary>
/// Called after a colour change and after Assign; with no handler stored it does nothing.
/// </summary>
protected internal void Changed() {
 if (FOnChange != null) {
  FOnChange(this);
 }
}
/// <summary>
/// The persistence members forward to TPersistentHelper, and the explicit IPersistent versions
/// route interface calls into the virtual ones so subclass overrides still take effect.
/// </summary>
protected internal virtual void AssignTo(MarshalByRefObject Dest) {
TPersistentHelper.AssignTo(this, Dest);
} // TGradientStyle.AssignTo
void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
protected internal virtual void DefineProperties(TFiler Filer) {
TPersistentHelper.DefineProperties(this, Filer);
} // TGradientStyle.DefineProperties
void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
protected internal virtual MarshalByRefObject GetOwner() {
return TPersistentHelper.GetOwner(this);
} // TGradientStyle.GetOwner
MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }
/// <summary>
/// Helper setup runs first, then the defaults go straight into the fields, bypassing the setters,
/// so no Changed call happens during construction; Direction keeps the bool default of false.
/// </summary>
public TGradientStyle() {
TPersistentHelper.Create(this);
 FColorFrom = TColor.clHighlight;
 FColorTo = TColor.clNone;
 FColorMirrorFrom = TColor.clNone;
 FColorMirrorTo = TColor.clNone;
 FBorderColor = TColor.clHighlight;
} // TGradientStyle.Create
public void Free() {
TObjectHelper.Free(this);
} // TGradientStyle.Free
/// <summary>
/// Copies only when Source is a TGradientStyle, reading through its public getters, then raises one
/// Changed for the whole copy rather than one per colour; a source of any other type leaves this
/// object untouched and fires nothing.
/// </summary>
public virtual void Assign(MarshalByRefObject Source) {
if (Source is TGradientStyle) {
  FBorderColor = ((TGradientStyle)Source).BorderColor;
  FColorTo = ((TGradientStyle)Source).ColorTo;
  FColorFrom = ((TGradientStyle)Source).ColorFrom;
  FColorMirrorTo = ((TGradientStyle)Source).ColorMirrorTo;
  FColorMirrorFrom = ((TGradientStyle)Source).ColorMirrorFrom;
  Changed();
 }
} // TGradientStyle.Assign
public virtual string GetNamePath() {
return TPersistentHelper.GetNamePath(this);
} // TGradientStyle.GetNamePath
public virtual IDesignerNotify GetRootDesigner() {
return TPersistentHelper.GetRootDesigner(this);
} // TGradientStyle.GetRootDesigner
[return: TAliasType(typeof(TClass))]
public TClass ClassType() {
return TObjectHelper.ClassType(this);
} // TGradientStyle.ClassType
/// <summary>
/// Class-level queries take the metaclass as an explicit Self parameter and forward it to
/// TObjectHelper.
/// </summary>
[TMethod(4)]
public static string ClassName(MetaTGradientStyle Self) {
return TObjectHelper.ClassName(Self);
} // TGradientStyle.ClassName
[TMethod(4)]
public static bool ClassNameIs(MetaTGradientStyle Self, [In] string Name) {
return TObjectHelper.ClassNameIs(Self, Name);
} // TGradientStyle.ClassNameIs
[TMethod(4)]
[return: TAliasType(typeof(TClass))]
public static TClass ClassParent(MetaTGradientStyle Self) {
return TObjectHelper.ClassParent(Self);
} // TGradientStyle.ClassParent
[TMethod(4)]
public static Type ClassInfo(MetaTGradientStyle Self) {
return TObjectHelper.ClassInfo(Self);
} // TGradientStyle.ClassInfo
[TMethod(4)]
public static bool InheritsFrom(MetaTGradientStyle Self, TClass AClass) {
return TObjectHelper.InheritsFrom(Self, AClass);
} // TGradientStyle.InheritsFrom
[TMethod(4)]
public static MemberInfo MethodAddress(MetaTGradientStyle Self, [In] string AName) {
return TObjectHelper.MethodAddress(Self, AName);
} // TGradientStyle.MethodAddress
[TMethod(4)]
public static string MethodName(MetaTGradientStyle Self, MemberInfo ACode) {
return TObjectHelper.MethodName(Self, ACode);
} // TGradientStyle.MethodName
public object FieldAddress([In] string AName) {
return TObjectHelper.FieldAddress(this, AName);
} // TGradientStyle.FieldAddress
public void Dispatch(ref object Message) {
TObjectHelper.Dispatch(this, ref Message);
} // TGradientStyle.Dispatch
/// <summary>
/// Synchronized instance methods lock on this object, the same lock held by the event's add and
/// remove, so handler reads and writes through these accessors do not interleave.
/// </summary>
[MethodImpl(MethodImplOptions.Synchronized)]
public TNotifyEvent get_OnChange() {
return FOnChange;
}
[MethodImpl(MethodImplOptions.Synchronized)]
public void set_OnChange(TNotifyEvent Value) {
FOnChange = Value;
}
#endregion Methods
} //class TGradientStyle
} //namespace AdvGradient
