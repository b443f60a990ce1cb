using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace PictureContainer {
[TUnitNameAttribute("PictureContainer")]
public partial class THTMLPicture : Borland.Vcl.TGraphic, IDisposable {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLPicture : Borland.Vcl.TGraphic.__n74807abc91a3f6f35d8a4ebf {
 public static MetaTHTMLPicture Instance;
 public MetaTHTMLPicture() { FInstanceTypeHandle = typeof(THTMLPicture).TypeHandle; FClassParent = __n74807abc91a3f6f35d8a4ebf.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMLPicture() { Instance = new MetaTHTMLPicture(); RuntimeHelpers.RunClassConstructor(typeof(THTMLPicture).TypeHandle); }
  /// <summary>
  /// The picture is created without an owner; whoever creates it must release it, since the class
  /// implements IDisposable.
  /// </summary>
  public override object __n44d8890f883820620ec58307() {
  object result;
  result = new THTMLPicture();
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLPicture

[TUnitNameAttribute("PictureContainer")]
public partial class TDownLoadThread : Borland.Vcl.TThread {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTDownLoadThread : Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a {
 public static MetaTDownLoadThread Instance;
 public MetaTDownLoadThread() { FInstanceTypeHandle = typeof(TDownLoadThread).TypeHandle; FClassParent = __n91075248e8f09c5a3bfe1d5a.__nb235c1e93c71e7796b98d39c; }
 static MetaTDownLoadThread() { Instance = new MetaTDownLoadThread(); RuntimeHelpers.RunClassConstructor(typeof(TDownLoadThread).TypeHandle); }
  /// <summary>
  /// Each download thread is bound to a single picture passed at creation and has no parameterless
  /// path.
  /// </summary>
  public virtual object __n44d8890f883820620ec58307(THTMLPicture aHTMLPicture) {
  object result;
  result = new TDownLoadThread(aHTMLPicture);
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class TDownLoadThread

[TUnitNameAttribute("PictureContainer")]
public partial class THTMLPictureCache : Borland.Vcl.TList {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLPictureCache : Borland.Vcl.TList.__n0e4d4525bb9617f3d90c531d {
 public static MetaTHTMLPictureCache Instance;
 public MetaTHTMLPictureCache() { FInstanceTypeHandle = typeof(THTMLPictureCache).TypeHandle; FClassParent = __n0e4d4525bb9617f3d90c531d.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMLPictureCache() { Instance = new MetaTHTMLPictureCache(); RuntimeHelpers.RunClassConstructor(typeof(THTMLPictureCache).TypeHandle); }
  /// <summary>
  /// The cache is created empty and takes no owner.
  /// </summary>
  public override object __n44d8890f883820620ec58307() {
  object result;
  result = new THTMLPictureCache();
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLPictureCache

[TUnitNameAttribute("PictureContainer")]
public partial class THTMLImage : Borland.Vcl.TGraphicControl {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLImage : Borland.Vcl.TGraphicControl.__n1c5ec5da141d933a6ea26611 {
 public static MetaTHTMLImage Instance;
 public MetaTHTMLImage() { FInstanceTypeHandle = typeof(THTMLImage).TypeHandle; FClassParent = __n1c5ec5da141d933a6ea26611.__nb235c1e93c71e7796b98d39c; }
 static MetaTHTMLImage() { Instance = new MetaTHTMLImage(); RuntimeHelpers.RunClassConstructor(typeof(THTMLImage).TypeHandle); }
  /// <summary>
  /// The image control is created with its owning component, the same way as the other visual
  /// controls.
  /// </summary>
  public override object __n44d8890f883820620ec58307(Component aOwner) {
  object result;
  result = new THTMLImage(aOwner);
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLImage

[TUnitNameAttribute("PictureContainer")]
public partial class TPictureItem : Borland.Vcl.TCollectionItem {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTPictureItem : Borland.Vcl.TCollectionItem.__n60825413b35711fca7359582 {
 public static MetaTPictureItem Instance;
 public MetaTPictureItem() { FInstanceTypeHandle = typeof(TPictureItem).TypeHandle; FClassParent = __n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c; }
 static MetaTPictureItem() { Instance = new MetaTPictureItem(); RuntimeHelpers.RunClassConstructor(typeof(TPictureItem).TypeHandle); }
  /// <summary>
  /// A collection item must be created with its collection, which adds the item to that collection.
  /// </summary>
  public override object __n44d8890f883820620ec58307(TCollection Collection) {
  object result;
  result = new TPictureItem(Collection);
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class TPictureItem

[TUnitNameAttribute("PictureContainer")]
public partial class TPictureCollection : Borland.Vcl.TCollection {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTPictureCollection : Borland.Vcl.TCollection.__n9b6f30f05d18bef4c68d63d9 {
 public static MetaTPictureCollection Instance;
 public MetaTPictureCollection() { FInstanceTypeHandle = typeof(TPictureCollection).TypeHandle; FClassParent = __n9b6f30f05d18bef4c68d63d9.__nb235c1e93c71e7796b98d39c; }
 static MetaTPictureCollection() { Instance = new MetaTPictureCollection(); RuntimeHelpers.RunClassConstructor(typeof(TPictureCollection).TypeHandle); }
  /// <summary>
  /// The picture collection takes a component as its owner, which the streaming system uses to
  /// resolve name paths.
  /// </summary>
  public override object __n44d8890f883820620ec58307(Component AOwner) {
  object result;
  result = new TPictureCollection(AOwner);
  return result;
  }
 }
#region Method Binding
#endregion Method Binding
} //class TPictureCollection
} //namespace PictureContainer
