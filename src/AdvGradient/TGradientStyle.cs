using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl;

namespace AdvGradient {
[TUnitNameAttribute("AdvGradient")]
public partial class TGradientStyle : System.MarshalByRefObject, __n529e580687b6b2426e710764 {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTGradientStyle : __na21253d601aa31a4612b438b {
 public static MetaTGradientStyle Instance;
 /// <summary>
 /// Each metaclass records the type handle of the class it describes, so class-reference calls such
 /// as ClassName and InheritsFrom resolve against TGradientStyle.
 /// </summary>
 public MetaTGradientStyle() { FInstanceTypeHandle = typeof(TGradientStyle).TypeHandle; }
 /// <summary>
 /// Creating the single metaclass instance and then forcing the class constructor of TGradientStyle
 /// ensures both are initialised before any class-reference call is made.
 /// </summary>
 static MetaTGradientStyle() { Instance = new MetaTGradientStyle(); RuntimeHelpers.RunClassConstructor(typeof(TGradientStyle).TypeHandle); }
  /// <summary>
  /// Creates a new TGradientStyle through the metaclass, so callers holding only a class reference
  /// get an instance with the default colours set by the constructor.
  /// </summary>
  public virtual object __n44d8890f883820620ec58307() {
  object result;
  result = new TGradientStyle();
  return result;
  }
 }
internal TColor FBorderColor;
internal TColor FColorFrom;
internal TColor FColorTo;
internal TColor FColorMirrorFrom;
internal TColor FColorMirrorTo;
internal bool FDirection;
internal TNotifyEvent FOnChange;
#region Property Implementations
/// <summary>
/// Each colour setter raises OnChange only when the value differs, so assigning the current colour
/// again never triggers a repaint or notification.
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
/// The default values here must match the colours assigned in the constructor; otherwise the
/// streaming system writes or omits properties wrongly.
/// </summary>
[BrowsableAttribute(true),DefaultValueAttribute(-16777203)]
public TColor BorderColor {
 get { TColor result; result = FBorderColor; return result; } 
 [param: In]
 set { SetBorderColor(value); } 
}
[DefaultValueAttribute(-16777203),BrowsableAttribute(true)]
public TColor ColorFrom {
 get { TColor result; result = FColorFrom; return result; } 
 [param: In]
 set { SetColorFrom(value); } 
}
[BrowsableAttribute(true),DefaultValueAttribute(536870911)]
public TColor ColorTo {
 get { TColor result; result = FColorTo; return result; } 
 [param: In]
 set { SetColorTo(value); } 
}
[BrowsableAttribute(true),DefaultValueAttribute(536870911)]
public TColor ColorMirrorFrom {
 get { TColor result; result = FColorMirrorFrom; return result; } 
 [param: In]
 set { SetColorMirrorFrom(value); } 
}
[BrowsableAttribute(true),DefaultValueAttribute(536870911)]
public TColor ColorMirrorTo {
 get { TColor result; result = FColorMirrorTo; return result; } 
 [param: In]
 set { SetColorMirrorTo(value); } 
}
/// <summary>
/// Direction has no setter method, so changing it never raises OnChange; listeners are not told
/// when only the direction changes.
/// </summary>
[BrowsableAttribute(true),DefaultValueAttribute((short)0)]
public bool Direction {
 get { bool result; result = FDirection; return result; } 
 set { FDirection = value; } 
}
/// <summary>
/// The event holds a single handler: adding replaces any existing one, and removing clears it only
/// when the same handler is passed.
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
/// Called after every effective change; with no handler assigned it does nothing.
/// </summary>
protected internal void Changed() {
 if (FOnChange != null) {
  FOnChange(this);
 }
}
protected internal virtual void AssignTo(MarshalByRefObject Dest) {
TPersistentHelper.AssignTo(this, Dest);
} // TGradientStyle.AssignTo
void __n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
protected internal virtual void DefineProperties(TFiler Filer) {
TPersistentHelper.DefineProperties(this, Filer);
} // TGradientStyle.DefineProperties
void __n529e580687b6b2426e710764.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
protected internal virtual MarshalByRefObject GetOwner() {
MarshalByRefObject result;
result = TPersistentHelper.GetOwner(this);
return result;
} // TGradientStyle.GetOwner
MarshalByRefObject __n529e580687b6b2426e710764.GetOwner() { return GetOwner(); }
/// <summary>
/// The persistent helper is set up before the fields are written, so later Assign and GetOwner
/// calls find it in place.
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
/// Copies the five colours straight into the fields, bypassing the setters, and then raises
/// OnChange exactly once instead of once per colour. Direction is not copied, and a source of any
/// other type is ignored without error.
/// </summary>
public virtual void Assign(MarshalByRefObject Source) {
if (Source is TGradientStyle) {
  FBorderColor = ((TGradientStyle)(object)Source).BorderColor;
  FColorTo = ((TGradientStyle)(object)Source).ColorTo;
  FColorFrom = ((TGradientStyle)(object)Source).ColorFrom;
  FColorMirrorTo = ((TGradientStyle)(object)Source).ColorMirrorTo;
  FColorMirrorFrom = ((TGradientStyle)(object)Source).ColorMirrorFrom;
  Changed();
 }
} // TGradientStyle.Assign
public virtual string GetNamePath() {
string result;
result = TPersistentHelper.GetNamePath(this);
return result;
} // TGradientStyle.GetNamePath
public virtual IDesignerNotify GetRootDesigner() {
IDesignerNotify result;
result = TPersistentHelper.GetRootDesigner(this);
return result;
} // TGradientStyle.GetRootDesigner
[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public __na21253d601aa31a4612b438b ClassType() {
__na21253d601aa31a4612b438b result;
result = TObjectHelper.ClassType(this);
return result;
} // TGradientStyle.ClassType
[TMethod(4)]
public static string ClassName(MetaTGradientStyle Self) {
string result;
result = TObjectHelper.ClassName(Self);
return result;
} // TGradientStyle.ClassName
[TMethod(4)]
public static bool ClassNameIs(MetaTGradientStyle Self, [In] string Name) {
bool result;
result = TObjectHelper.ClassNameIs(Self, Name);
return result;
} // TGradientStyle.ClassNameIs
[TMethod(4)]
[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public static __na21253d601aa31a4612b438b ClassParent(MetaTGradientStyle Self) {
__na21253d601aa31a4612b438b result;
result = TObjectHelper.ClassParent(Self);
return result;
} // TGradientStyle.ClassParent
[TMethod(4)]
public static Type ClassInfo(MetaTGradientStyle Self) {
Type result;
result = TObjectHelper.ClassInfo(Self);
return result;
} // TGradientStyle.ClassInfo
[TMethod(4)]
public static bool InheritsFrom(MetaTGradientStyle Self, __na21253d601aa31a4612b438b AClass) {
bool result;
result = TObjectHelper.InheritsFrom(Self, AClass);
return result;
} // TGradientStyle.InheritsFrom
[TMethod(4)]
public static MemberInfo MethodAddress(MetaTGradientStyle Self, [In] string AName) {
MemberInfo result;
result = TObjectHelper.MethodAddress(Self, AName);
return result;
} // TGradientStyle.MethodAddress
[TMethod(4)]
public static string MethodName(MetaTGradientStyle Self, MemberInfo ACode) {
string result;
result = TObjectHelper.MethodName(Self, ACode);
return result;
} // TGradientStyle.MethodName
public object FieldAddress([In] string AName) {
object result;
result = TObjectHelper.FieldAddress(this, AName);
return result;
} // TGradientStyle.FieldAddress
public void Dispatch(ref object Message) {
TObjectHelper.Dispatch(this, ref Message);
} // TGradientStyle.Dispatch
/// <summary>
/// Reads and writes of the handler are synchronised on the instance, matching the synchronised add
/// and remove accessors.
/// </summary>
[MethodImpl(MethodImplOptions.Synchronized)]
public TNotifyEvent get_OnChange() {
TNotifyEvent result;
result = FOnChange;
return result;
}
[MethodImpl(MethodImplOptions.Synchronized)]
public void set_OnChange(TNotifyEvent Value) {
FOnChange = Value;
}
#endregion Methods
} //class TGradientStyle
} //namespace AdvGradient
