/*
 * Declares shared metaclasses for six picture-related classes: a graphic, a download thread, a
 * picture cache list, an image control, a collection item and its collection. Each metaclass
 * stores its class's type handle and a link to its base metaclass, and each static constructor
 * creates the shared Instance and then forces the described class's static constructor to run. The
 * Create methods differ in what they need: nothing for the graphic and the cache, an owner for the
 * control and the collection, a collection for the item, and a picture for the thread.
 */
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
 public partial class MetaTHTMLPicture : Borland.Vcl.TGraphic.MetaTGraphic {
 public static MetaTHTMLPicture Instance;
 /// <summary>
 /// FClassParent points at the graphic base metaclass, so class-parent queries on this metaclass go
 /// on to that base.
 /// </summary>
 public MetaTHTMLPicture() { FInstanceTypeHandle = typeof(THTMLPicture).TypeHandle; FClassParent = MetaTGraphic.Instance; }
 static MetaTHTMLPicture() { Instance = new MetaTHTMLPicture(); RuntimeHelpers.RunClassConstructor(typeof(THTMLPicture).TypeHandle); }
  public override object Create() {
  return new THTMLPicture();
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLPicture

[TUnitNameAttribute("PictureContainer")]
public partial class TDownLoadThread : Borland.Vcl.TThread {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTDownLoadThread : Borland.Vcl.TThread.MetaTThread {
 public static MetaTDownLoadThread Instance;
 public MetaTDownLoadThread() { FInstanceTypeHandle = typeof(TDownLoadThread).TypeHandle; FClassParent = MetaTThread.Instance; }
 static MetaTDownLoadThread() { Instance = new MetaTDownLoadThread(); RuntimeHelpers.RunClassConstructor(typeof(TDownLoadThread).TypeHandle); }
  /// <summary>
  /// Declared virtual rather than override, so this is a new Create whose picture argument is
  /// handed to the thread's constructor; it is reached through a MetaTDownLoadThread reference.
  /// </summary>
  public virtual object Create(THTMLPicture aHTMLPicture) {
  return new TDownLoadThread(aHTMLPicture);
  }
 }
#region Method Binding
#endregion Method Binding
} //class TDownLoadThread

[TUnitNameAttribute("PictureContainer")]
public partial class THTMLPictureCache : Borland.Vcl.TList {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLPictureCache : Borland.Vcl.TList.MetaTList {
 public static MetaTHTMLPictureCache Instance;
 public MetaTHTMLPictureCache() { FInstanceTypeHandle = typeof(THTMLPictureCache).TypeHandle; FClassParent = MetaTList.Instance; }
 /// <summary>
 /// Instance is set before RunClassConstructor, so if the cache's static constructor reads the
 /// metaclass it already finds it.
 /// </summary>
 static MetaTHTMLPictureCache() { Instance = new MetaTHTMLPictureCache(); RuntimeHelpers.RunClassConstructor(typeof(THTMLPictureCache).TypeHandle); }
  public override object Create() {
  return new THTMLPictureCache();
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLPictureCache

[TUnitNameAttribute("PictureContainer")]
public partial class THTMLImage : Borland.Vcl.TGraphicControl {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTHTMLImage : Borland.Vcl.TGraphicControl.MetaTGraphicControl {
 public static MetaTHTMLImage Instance;
 public MetaTHTMLImage() { FInstanceTypeHandle = typeof(THTMLImage).TypeHandle; FClassParent = MetaTGraphicControl.Instance; }
 static MetaTHTMLImage() { Instance = new MetaTHTMLImage(); RuntimeHelpers.RunClassConstructor(typeof(THTMLImage).TypeHandle); }
  /// <summary>
  /// Builds the image control for the given owner component.
  /// </summary>
  public override object Create(Component aOwner) {
  return new THTMLImage(aOwner);
  }
 }
#region Method Binding
#endregion Method Binding
} //class THTMLImage

[TUnitNameAttribute("PictureContainer")]
public partial class TPictureItem : Borland.Vcl.TCollectionItem {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTPictureItem : Borland.Vcl.TCollectionItem.MetaTCollectionItem {
 public static MetaTPictureItem Instance;
 public MetaTPictureItem() { FInstanceTypeHandle = typeof(TPictureItem).TypeHandle; FClassParent = MetaTCollectionItem.Instance; }
 static MetaTPictureItem() { Instance = new MetaTPictureItem(); RuntimeHelpers.RunClassConstructor(typeof(TPictureItem).TypeHandle); }
  /// <summary>
  /// The collection argument is passed unchanged to the item constructor.
  /// </summary>
  public override object Create(TCollection Collection) {
  return new TPictureItem(Collection);
  }
 }
#region Method Binding
#endregion Method Binding
} //class TPictureItem

[TUnitNameAttribute("PictureContainer")]
public partial class TPictureCollection : Borland.Vcl.TCollection {
 [CLSCompliantAttribute(false),ComVisibleAttribute(false)]
 public partial class MetaTPictureCollection : Borland.Vcl.TCollection.MetaTCollection {
 public static MetaTPictureCollection Instance;
 public MetaTPictureCollection() { FInstanceTypeHandle = typeof(TPictureCollection).TypeHandle; FClassParent = MetaTCollection.Instance; }
 static MetaTPictureCollection() { Instance = new MetaTPictureCollection(); RuntimeHelpers.RunClassConstructor(typeof(TPictureCollection).TypeHandle); }
  /// <summary>
  /// The collection is built from an owner component, passed unchanged to its constructor.
  /// </summary>
  public override object Create(Component AOwner) {
  return new TPictureCollection(AOwner);
  }
 }
#region Method Binding
#endregion Method Binding
} //class TPictureCollection
} //namespace PictureContainer
