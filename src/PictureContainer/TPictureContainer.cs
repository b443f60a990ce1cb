/*
 * Declares a COM picture interface, signatures for download events, a picture placement enum, and
 * a component, TPictureContainer, that owns a TPictureCollection exposed through Items. The
 * constructor first registers the component with its owner through TComponentHelper, then creates
 * the collection with the container as its owner; Dispose frees that collection once. Most other
 * members forward to TComponentHelper, TPersistentHelper or TObjectHelper and pass this along.
 * Each explicit IComponent or IPersistent member calls the matching protected virtual method, so a
 * subclass override also runs when the call comes through the interface. A nested metaclass
 * provides a shared instance and a virtual factory for building containers by class.
 */
namespace PictureContainer
{
	/// <summary>
	/// COM picture interface, bound by the given interface GUID. Every method returns its HRESULT
	/// as an int instead of throwing, so callers must check the code. Results come back through out
	/// parameters, and GDI handles are carried as uint.
	/// </summary>
	[System.Runtime.InteropServices.ComImport][System.Runtime.InteropServices.GuidAttribute("7BF80980-BF32-101A-8BBB-00AA00300CAB")]public interface IPicture
	{
		/// <summary>
		/// Reads the picture's GDI handle into an out parameter. The method does not take ownership
		/// of the handle or release it.
		/// </summary>
		[return: Borland.Vcl.HRESULT]
int get_Handle(out uint handle);
		[return: Borland.Vcl.HRESULT]
int get_hPal(out uint handle);
		[return: Borland.Vcl.HRESULT]
int get_Type(out short typ);
		[return: Borland.Vcl.HRESULT]
int get_Width(out int width);
		[return: Borland.Vcl.HRESULT]
int get_Height(out int height);
		/// <summary>
		/// Draws the picture into the device context dc. The x, y, cx, cy values give the
		/// destination rectangle. The xSrc, ySrc, cxSrc, cySrc values give the source area in the
		/// picture's own units. rcWBounds is passed by reference as an input-only bounds rectangle.
		/// </summary>
		[return: Borland.Vcl.HRESULT]
int Render([Borland.Vcl.HDC]  uint dc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, [System.Runtime.InteropServices.InAttribute]Borland.Vcl.TRect rcWBounds);
		[return: Borland.Vcl.HRESULT]
int set_hPal(uint hpal);
		[return: Borland.Vcl.HRESULT]
int get_CurDC([Borland.Vcl.HDC]  out uint dcOut);
		/// <summary>
		/// Selects the picture into dcIn. It returns the device context the picture was previously
		/// selected into, along with the bitmap handle, so the caller can restore the earlier
		/// state.
		/// </summary>
		[return: Borland.Vcl.HRESULT]
int SelectPicture([Borland.Vcl.HDC]  uint dcIn, [Borland.Vcl.HDC]  out uint hdcOut, out uint bmpOut);
		[return: Borland.Vcl.HRESULT]
int get_KeepOriginalFormat(out Borland.Delphi.LongBool fkeep);
		[return: Borland.Vcl.HRESULT]
int put_KeepOriginalFormat(Borland.Delphi.LongBool fkeep);
		[return: Borland.Vcl.HRESULT]
int PictureChanged();
		/// <summary>
		/// Writes the picture to an IStream and reports the number of bytes written in cbSize.
		/// fSaveMemCopy selects whether a kept in-memory copy is saved.
		/// </summary>
		[return: Borland.Vcl.HRESULT]
int SaveAsFile([System.Runtime.InteropServices.InAttribute]Borland.Vcl.IStream stream, Borland.Delphi.LongBool fSaveMemCopy, out int cbSize);
		[return: Borland.Vcl.HRESULT]
int get_Attributes(out int dwAttr);
	}
	
	/// <summary>
	/// Cancel is passed by ref, so a handler can set it to true to ask the raiser to stop the
	/// download. The raiser decides what happens next.
	/// </summary>
	public delegate void TDownloadCancelEvent(object Sender, ref bool Cancel);
	
	/// <summary>
	/// dwSize is the amount received so far and dwTotSize is the expected total. Both are unsigned,
	/// so neither can be negative.
	/// </summary>
	public delegate void TDownloadProgressEvent(object Sender, uint dwSize, uint dwTotSize);
	
	public delegate void TDownloadCompleteEvent(object Sender);
	
	/// <summary>
	/// Carries the error as a string rather than an exception object.
	/// </summary>
	public delegate void TDownloadErrorEvent(object Sender, string err);
	
	/// <summary>
	/// Backed by a byte, so a stored value fits in one byte. The first four members place the
	/// picture at a corner.
	/// </summary>
	public enum TPicturePosition : byte
	{
		bpTopLeft,
		bpTopRight,
		bpBottomLeft,
		bpBottomRight,
		/// <summary>
		/// Tiled repeats the picture across the area, and Stretched scales it to fill the area.
		/// </summary>
		bpCenter,
		bpTiled,
		bpStretched
	}
	
	[Borland.Delphi.TUnitName("PictureContainer")]public partial class TPictureContainer : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponent, Borland.Vcl.IPersistent
	{
		/// <summary>
		/// The collection this container owns. It is created in the constructor and freed in
		/// Dispose.
		/// </summary>
		internal PictureContainer.TPictureCollection FItems;
		/// <summary>
		/// Set after the first Dispose completes, so later Dispose calls do nothing.
		/// </summary>
		internal bool Disposed_;
		/// <summary>
		/// Replaces the reference to the collection outright. No items are copied, and the old
		/// collection is not freed here.
		/// </summary>
		internal void SetItems([System.Runtime.InteropServices.InAttribute]PictureContainer.TPictureCollection Value)
		{
			FItems = Value;
		}
		
		internal string GetVersion()
		{
			int d = GetVersionNr();
			return Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.Windows.HiWord((uint)d) >> 8) + "." + Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.Windows.HiWord((uint)d) & 255) + "." + Borland.Vcl.Units.SysUtils.IntToStr((d & 0xFFFF) >> 8) + "." + Borland.Vcl.Units.SysUtils.IntToStr(d & 255);
		}
		
		/// <summary>
		/// Has an empty body, so assigning Version has no effect. The value read back always comes
		/// from GetVersionNr.
		/// </summary>
		internal void SetVersion([System.Runtime.InteropServices.InAttribute]string Value)
		{
		}
		
		/// <summary>
		/// MakeWord(0, 1) puts 1 in the high byte, which gives 0x0100. MakeLong then places that
		/// word in the high half above a zero low word, so the result is 0x01000000.
		/// </summary>
		internal int GetVersionNr()
		{
			return Borland.Vcl.Units.Windows.MakeLong(Borland.Vcl.Units.Windows.MakeWord(0, 0), Borland.Vcl.Units.Windows.MakeWord(0, 1));
		}
		
		/// <summary>
		/// The order matters. TComponentHelper.Create must link the component to AOwner before the
		/// collection is built, because the collection receives this container as its owner.
		/// </summary>
		public TPictureContainer(System.ComponentModel.Component AOwner) : base()
		{
			Borland.Vcl.TComponentHelper.Create(this, AOwner);
			FItems = new PictureContainer.TPictureCollection(this);
		}
		
		/// <summary>
		/// Frees the collection before base disposal, while the container is still intact. The flag
		/// is set only after both steps return.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FItems.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Visible in the designer. Reads return the owned collection directly, and writes go
		/// through SetItems.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]public PictureContainer.TPictureCollection Items
		{
			get
			{
				return FItems;
			}
			[param: System.Runtime.InteropServices.InAttribute]set
			{
				SetItems(value);
			}
		}
		
		/// <summary>
		/// Visible in the designer. The value is computed on each read, and writes are ignored by
		/// SetVersion.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]public string Version
		{
			get
			{
				return GetVersion();
			}
			[param: System.Runtime.InteropServices.InAttribute]set
			{
				SetVersion(value);
			}
		}
		
		/// <summary>
		/// Naming is handled by TComponentHelper. The get_ and set_ pairs below expose the same
		/// name through accessor methods.
		/// </summary>
		[return: Borland.Vcl.TComponentName]protected internal string GetName()
		{
			return Borland.Vcl.TComponentHelper.GetName(this);
		}
		
		[return: Borland.Vcl.TComponentName]public string get_Name()
		{
			return GetName();
		}
		
		protected internal virtual void SetName([System.Runtime.InteropServices.InAttribute][Borland.Vcl.TComponentName()]string NewName)
		{
			Borland.Vcl.TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// Explicit IComponent implementation. It routes to the virtual SetName so that an override
		/// also applies to calls made through the interface.
		/// </summary>
		void Borland.Vcl.IComponent.SetName(string NewName)
		{
			SetName(NewName);
		}
		public void set_Name([System.Runtime.InteropServices.InAttribute][Borland.Vcl.TComponentName()]string NewName)
		{
			SetName(NewName);
		}
		
		/// <summary>
		/// Reports whether the name should be written when the component is streamed. The decision
		/// belongs to TComponentHelper.
		/// </summary>
		public bool stored_Name()
		{
			return Borland.Vcl.TComponentHelper.stored_Name(this);
		}
		
		[return: Borland.Vcl.Variant()]protected internal object GetTag()
		{
			return Borland.Vcl.TComponentHelper.GetTag(this);
		}
		
		/// <summary>
		/// Visible in the designer. Holds any object through TComponentHelper rather than a field
		/// in this class.
		/// </summary>
		[Borland.Vcl.Variant()][System.ComponentModel.BrowsableAttribute(true)]public object Tag
		{
			[return: Borland.Vcl.Variant()]get
			{
				return GetTag();
			}
			[param: Borland.Vcl.Variant()]set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Borland.Vcl.Variant()]object Value)
		{
			Borland.Vcl.TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([System.Runtime.InteropServices.InAttribute][Borland.Vcl.TComponentName()]string NewName)
		{
			Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// Lets the streaming filer define extra properties. The explicit IPersistent version below
		/// forwards here.
		/// </summary>
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.IPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		/// <summary>
		/// Passes each child component to Proc so the filer can stream it, relative to Root.
		/// </summary>
		protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}
		void Borland.Vcl.IComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return Borland.Vcl.TComponentHelper.GetChildOwner(this);
		}
		System.ComponentModel.Component Borland.Vcl.IComponent.GetChildOwner()
		{
			return GetChildOwner();
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return Borland.Vcl.TComponentHelper.GetChildParent(this);
		}
		System.ComponentModel.Component Borland.Vcl.IComponent.GetChildParent()
		{
			return GetChildParent();
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Borland.Vcl.TComponentHelper.GetOwner(this);
		}
		System.MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
		{
			return GetOwner();
		}
		
		protected internal Borland.Vcl.TComponentSite GetSiteObject()
		{
			return Borland.Vcl.TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		/// <summary>
		/// Called after the component has been read from a stream. Subclasses can override it to
		/// finish setup, and the IComponent call reaches the override.
		/// </summary>
		protected internal virtual void Loaded()
		{
			Borland.Vcl.TComponentHelper.Loaded(this);
		}
		void Borland.Vcl.IComponent.Loaded()
		{
			Loaded();
		}
		
		/// <summary>
		/// Receives notice when AComponent is inserted or removed, as given by Operation, so stale
		/// references can be cleared.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
		}
		void Borland.Vcl.IComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			Borland.Vcl.TComponentHelper.PaletteCreated(this);
		}
		void Borland.Vcl.IComponent.PaletteCreated()
		{
			PaletteCreated();
		}
		
		/// <summary>
		/// ReadState and WriteState, further down, are the streaming entry points. Both forward the
		/// reader or writer to TComponentHelper.
		/// </summary>
		protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
		{
			Borland.Vcl.TComponentHelper.ReadState(this, Reader);
		}
		void Borland.Vcl.IComponent.ReadState(Borland.Vcl.TReader Reader)
		{
			ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true, which also applies the designing state to owned
		/// components.
		/// </summary>
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)]bool SetChildren)
		{
			Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			Borland.Vcl.TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void Borland.Vcl.IComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			Borland.Vcl.TComponentHelper.Updating(this);
		}
		void Borland.Vcl.IComponent.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			Borland.Vcl.TComponentHelper.Updated(this);
		}
		void Borland.Vcl.IComponent.Updated()
		{
			Updated();
		}
		
		/// <summary>
		/// Checks a proposed rename of AComponent from CurName to NewName. TComponentHelper decides
		/// whether it is accepted.
		/// </summary>
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.InAttribute]string CurName, [System.Runtime.InteropServices.InAttribute]string NewName)
		{
			Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void Borland.Vcl.IComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}
		void Borland.Vcl.IComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}
		void Borland.Vcl.IComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
		{
			Borland.Vcl.TComponentHelper.WriteState(this, Writer);
		}
		void Borland.Vcl.IComponent.WriteState(Borland.Vcl.TWriter Writer)
		{
			WriteState(Writer);
		}
		
		/// <summary>
		/// Frees the components owned by this container, which is separate from freeing its picture
		/// collection.
		/// </summary>
		public void DestroyComponents()
		{
			Borland.Vcl.TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			Borland.Vcl.TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
		{
			return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
		}
		
		/// <summary>
		/// Searches the components owned by this container for one named AName.
		/// </summary>
		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.InAttribute]string AName)
		{
			return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
		}
		
		/// <summary>
		/// Asks to be notified through Notification when AComponent is freed.
		/// RemoveFreeNotification, below, cancels that request.
		/// </summary>
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public Borland.Vcl.TComponentEnumerator GetEnumerator()
		{
			return Borland.Vcl.TComponentHelper.GetEnumerator(this);
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return Borland.Vcl.TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return Borland.Vcl.TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return Borland.Vcl.TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
		{
			return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
		}
		
		/// <summary>
		/// Takes the interface as a plain object. IsImplementorOf and ReferenceInterface both defer
		/// to TComponentHelper.
		/// </summary>
		public bool IsImplementorOf([System.Runtime.InteropServices.InAttribute][Borland.Delphi.IInterface]object I)
		{
			return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([System.Runtime.InteropServices.InAttribute][Borland.Delphi.IInterface]object I, Borland.Vcl.TOperation Operation)
		{
			return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		/// <summary>
		/// Static helpers that act on any component passed as Instance, not on this container.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.InAttribute]string NewName)
		{
			Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}
		void Borland.Vcl.IPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		
		/// <summary>
		/// Copies state from Source through TPersistentHelper, which may in turn call AssignTo on
		/// the source.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}
		
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Releases the object through TObjectHelper.Free. It is separate from the guarded Dispose
		/// above.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]public Borland.Delphi.TClass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The class-level methods below take the metaclass as Self in place of an instance. The
		/// Borland.Delphi.TMethod attribute carries the value 4u.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]public static string ClassName(PictureContainer.TPictureContainer.MetaTPictureContainer Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Borland.Delphi.TMethod(4u)]public static bool ClassNameIs(PictureContainer.TPictureContainer.MetaTPictureContainer Self, [System.Runtime.InteropServices.InAttribute]string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Borland.Delphi.TMethod(4u)][return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]public static Borland.Delphi.TClass ClassParent(PictureContainer.TPictureContainer.MetaTPictureContainer Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Borland.Delphi.TMethod(4u)]public static System.Type ClassInfo(PictureContainer.TPictureContainer.MetaTPictureContainer Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Borland.Delphi.TMethod(4u)]public static bool InheritsFrom(PictureContainer.TPictureContainer.MetaTPictureContainer Self, Borland.Delphi.TClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Borland.Delphi.TMethod(4u)]public static System.Reflection.MemberInfo MethodAddress(PictureContainer.TPictureContainer.MetaTPictureContainer Self, [System.Runtime.InteropServices.InAttribute]string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Borland.Delphi.TMethod(4u)]public static string MethodName(PictureContainer.TPictureContainer.MetaTPictureContainer Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.InAttribute]string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by ref so that a handler found by TObjectHelper.Dispatch can change
		/// it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the class constructor of the PictureContainer.Units.PictureContainer type to run
		/// before this type is used.
		/// </summary>
		static TPictureContainer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(PictureContainer.Units.PictureContainer)).TypeHandle);
		}
		/// <summary>
		/// Metaclass for TPictureContainer. It records the instance type handle so that class-level
		/// calls and the Create factory work without an existing container.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)][System.CLSCompliant(false)]public class MetaTPictureContainer : Borland.Delphi.TClass
		{
			/// <summary>
			/// Shared metaclass object, assigned once in the static constructor.
			/// </summary>
			public static MetaTPictureContainer Instance;
			public MetaTPictureContainer() : base()
			{
				FInstanceTypeHandle = (typeof(PictureContainer.TPictureContainer)).TypeHandle;
			}
			
			/// <summary>
			/// Creates the shared instance first, then makes sure the TPictureContainer static
			/// constructor has run.
			/// </summary>
			static MetaTPictureContainer()
			{
				Instance = new PictureContainer.TPictureContainer.MetaTPictureContainer();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(PictureContainer.TPictureContainer)).TypeHandle);
			}
			
			/// <summary>
			/// Virtual factory. It returns a new container owned by AOwner, typed as object, so a
			/// metaclass subclass can produce a different type.
			/// </summary>
			public virtual object Create(System.ComponentModel.Component AOwner)
			{
				return new TPictureContainer(AOwner);
			}
			
			/// <summary>
			/// Registers or unregisters using ClassID and ProgID, depending on Register. The work
			/// is done by TComponentHelper.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.InAttribute]string ClassID, [System.Runtime.InteropServices.InAttribute]string ProgID)
			{
				Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			
		}
		
		
	}
	
}
