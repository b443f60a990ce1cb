// Stand-in for VCL.NET's Classes unit: persistence and component helpers (component ownership,
// names, notifications), lists, string lists, collections, streams and threads.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("HTMLStaticTextPkgD2005")]
[assembly: InternalsVisibleTo("HTMLStaticTextPkgD2005.Tests")]

namespace Borland.Vcl
{
	public interface IPersistent
	{
		void AssignTo(MarshalByRefObject Dest);
		void DefineProperties(TFiler Filer);
		MarshalByRefObject GetOwner();
	}

	public interface IComponent
	{
		void SetName(string NewName);
		void GetChildren(TGetChildProc Proc, Component Root);
		Component GetChildOwner();
		Component GetChildParent();
		void Loaded();
		void Notification(Component AComponent, TOperation Operation);
		void PaletteCreated();
		void ReadState(TReader Reader);
		void SetChildOrder(Component Child, int Order);
		void Updating();
		void Updated();
		void ValidateRename(Component AComponent, string CurName, string NewName);
		void ValidateContainer(Component AComponent);
		void ValidateInsert(Component AComponent);
		void WriteState(TWriter Writer);
	}

	public interface IDesignerNotify { void Modified(); void Notification(MarshalByRefObject AnObject, TOperation Operation); }
	public interface IStream { }

	/// <summary>TStreamAdapter: a TStream seen as an IStream.</summary>
	public class TStreamAdapter : IStream
	{
		public readonly TStream Stream;
		public TStreamAdapter(TStream Stream) { this.Stream = Stream; }
	}

	public class TFiler { }
	public class TReader : TFiler { }
	public class TWriter : TFiler { }
	public class TBasicAction : Component { }
	public class TComponentSite : ISite
	{
		public IComponent Component { get; set; }
		System.ComponentModel.IComponent ISite.Component { get { return (System.ComponentModel.IComponent)Component; } }
		public IContainer Container { get { return null; } }
		public bool DesignMode { get { return false; } }
		public string Name { get; set; }
		public object GetService(Type serviceType) { return null; }
	}

	/// <summary>Walks the components a component owns.</summary>
	public class TComponentEnumerator
	{
		readonly List<Component> FList; int FIndex = -1;
		public TComponentEnumerator(List<Component> list) { FList = list; }
		public Component Current { get { return FList[FIndex]; } }
		public bool MoveNext() { return ++FIndex < FList.Count; }
	}

	/// <summary>TPersistent's methods for any object.</summary>
	public static class TPersistentHelper
	{
		public static void Create(object Self) { }
		public static void Assign(object Self, MarshalByRefObject Source)
		{
			if (Source is IPersistent p) { p.AssignTo((MarshalByRefObject)Self); return; }
			AssignError(Self, Source);
		}
		public static void AssignTo(object Self, MarshalByRefObject Dest) { AssignError(Dest, Self); }
		/// <summary>
		/// This stub throws InvalidOperationException, while VCL raises EConvertError for a failed
		/// assignment. The message format is the same.
		/// </summary>
		static void AssignError(object Dest, object Source)
		{
			throw new InvalidOperationException(string.Format("Cannot assign a {0} to a {1}", Source == null ? "nil" : Source.GetType().Name, Dest.GetType().Name));
		}
		public static void DefineProperties(object Self, TFiler Filer) { }
		public static MarshalByRefObject GetOwner(object Self) { return null; }
		public static string GetNamePath(object Self) { return Self.GetType().Name; }
		public static IDesignerNotify GetRootDesigner(object Self) { return null; }
	}

	/// <summary>TComponent's methods for any Component: owner, owned components, name, tag, state and notifications.</summary>
	public static class TComponentHelper
	{
		internal class Data
		{
			public string Name = "";
			public object Tag = 0;
			public Component Owner;
			public readonly List<Component> Components = new List<Component>();
			public readonly List<Component> FreeNotifies = new List<Component>();
			public TComponentState State;
			public bool Gone;
		}
		static readonly ConditionalWeakTable<Component, Data> FData = new ConditionalWeakTable<Component, Data>();
		internal static Data Of(Component c) { return FData.GetValue(c, k => new Data()); }

		public static void Create(Component Self, Component AOwner)
		{
			Of(Self);
			Self.Disposed += (s, e) => HandleDisposed(Self, s, e);
			if (AOwner != null) InsertComponent(AOwner, Self);
		}
		public static TComponentState get_ComponentState(Component Self) { return Of(Self).State; }
		public static void set_ComponentState(Component Self, TComponentState Value) { Of(Self).State = Value; }
		public static Component get_Owner(Component Self) { return Of(Self).Owner; }
		public static int get_ComponentCount(Component Self) { return Of(Self).Components.Count; }
		public static Component get_Components(Component Self, int Index) { return Of(Self).Components[Index]; }
		public static string GetName(Component Self) { return Of(Self).Name; }
		/// <summary>
		/// This stub renames without any check, so an invalid identifier or a name a sibling
		/// already uses is accepted. VCL's SetName raises an exception in both cases.
		/// </summary>
		public static void SetName(Component Self, string NewName) { ChangeName(Self, NewName); }
		public static void ChangeName(Component Self, string NewName) { Of(Self).Name = NewName ?? ""; }
		public static bool stored_Name(Component Self) { return true; }
		public static object GetTag(Component Self) { return Of(Self).Tag; }
		public static void SetTag(Component Self, object Value) { Of(Self).Tag = Value; }
		public static void DefineProperties(Component Self, TFiler Filer) { }
		public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }
		public static Component GetChildOwner(Component Self) { return null; }
		public static Component GetChildParent(Component Self) { return Self; }
		public static MarshalByRefObject GetOwner(Component Self) { return Of(Self).Owner; }
		public static TComponentSite GetSiteObject(Component Self) { return Self.Site as TComponentSite; }

		/// <summary>A component that goes tells those that asked for it and its owner's components, then frees what it owns.</summary>
		public static void HandleDisposed(Component Self, object Sender, EventArgs Args)
		{
			Data d = Of(Self);
			if (d.Gone) return;
			d.Gone = true;
			d.State |= TComponentState.csDestroying;
			foreach (Component c in d.FreeNotifies.ToArray()) Notify(c, Self, TOperation.opRemove);
			d.FreeNotifies.Clear();
			if (d.Owner != null) RemoveComponent(d.Owner, Self);
			DestroyComponents(Self);
		}
		static void Notify(Component Target, Component AComponent, TOperation Operation)
		{
			(Target as IComponent)?.Notification(AComponent, Operation);
		}
		public static void Loaded(Component Self) { Of(Self).State &= ~TComponentState.csLoading; }
		/// <summary>Passes the notice on to every owned component, as TComponent.Notification does.</summary>
		public static void Notification(Component Self, Component AComponent, TOperation Operation)
		{
			Data d = Of(Self);
			if (Operation == TOperation.opRemove) d.FreeNotifies.Remove(AComponent);
			foreach (Component c in d.Components.ToArray()) Notify(c, AComponent, Operation);
		}
		public static void PaletteCreated(Component Self) { }
		public static void ReadState(Component Self, TReader Reader) { }
		public static void SetAncestor(Component Self, bool Value) { }
		public static void SetDesigning(Component Self, bool Value, bool SetChildren)
		{
			Data d = Of(Self);
			d.State = Value ? d.State | TComponentState.csDesigning : d.State & ~TComponentState.csDesigning;
			if (SetChildren) foreach (Component c in d.Components) SetDesigning(c, Value, true);
		}
		public static void SetInline(Component Self, bool Value) { }
		public static void SetDesignInstance(Component Self, bool Value) { }
		public static void SetChildOrder(Component Self, Component Child, int Order) { }
		public static void Updating(Component Self) { }
		public static void Updated(Component Self) { }
		public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
		{
			if (AComponent != null && !string.IsNullOrEmpty(NewName) && FindComponent(Self, NewName) is Component c && c != AComponent)
				throw new InvalidOperationException("A component named " + NewName + " already exists");
		}
		public static void ValidateContainer(Component Self, Component AComponent) { }
		public static void ValidateInsert(Component Self, Component AComponent) { }
		public static void WriteState(Component Self, TWriter Writer) { }
		public static void DestroyComponents(Component Self)
		{
			Data d = Of(Self);
			while (d.Components.Count > 0)
			{
				Component c = d.Components[d.Components.Count - 1];
				RemoveComponent(Self, c);
				Borland.Delphi.TObjectHelper.Free(c);
			}
		}
		public static void Destroying(Component Self) { Of(Self).State |= TComponentState.csDestroying; }
		public static bool ExecuteAction(Component Self, TBasicAction Action) { return false; }
		public static bool UpdateAction(Component Self, TBasicAction Action) { return false; }
		/// <summary>
		/// An empty AName here matches the first owned component whose name is still empty, since
		/// names start as "". VCL's FindComponent returns nil for an empty name.
		/// </summary>
		public static Component FindComponent(Component Self, string AName)
		{
			foreach (Component c in Of(Self).Components)
				if (string.Equals(GetName(c), AName, StringComparison.OrdinalIgnoreCase)) return c;
			return null;
		}
		public static void FreeNotification(Component Self, Component AComponent)
		{
			if (AComponent == null) return;
			if (!Of(AComponent).FreeNotifies.Contains(Self)) Of(AComponent).FreeNotifies.Add(Self);
			if (!Of(Self).FreeNotifies.Contains(AComponent)) Of(Self).FreeNotifies.Add(AComponent);
		}
		public static void RemoveFreeNotification(Component Self, Component AComponent)
		{
			if (AComponent == null) return;
			Of(AComponent).FreeNotifies.Remove(Self);
			Of(Self).FreeNotifies.Remove(AComponent);
		}
		public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(Of(Self).Components); }
		public static Component GetParentComponent(Component Self) { return null; }
		public static string GetNamePath(Component Self) { return GetName(Self); }
		public static bool HasParent(Component Self) { return false; }
		/// <summary>
		/// Unlike VCL, this stub runs no ValidateRename on insert, so two owned components can
		/// share a name. It also copies csDesigning to the inserted component only, whereas VCL's
		/// SetDesigning passes the flag on to that component's own children too.
		/// </summary>
		public static void InsertComponent(Component Self, Component AComponent)
		{
			Data c = Of(AComponent);
			if (c.Owner != null) RemoveComponent(c.Owner, AComponent);
			Of(Self).Components.Add(AComponent);
			c.Owner = Self;
			c.State |= Of(Self).State & TComponentState.csDesigning;
			Notify(Self, AComponent, TOperation.opInsert);
		}
		/// <summary>The owner and its components hear opRemove before the component leaves the list.</summary>
		public static void RemoveComponent(Component Self, Component AComponent)
		{
			Notify(Self, AComponent, TOperation.opRemove);
			Of(Self).Components.Remove(AComponent);
			Of(AComponent).Owner = null;
		}
		public static void SetParentComponent(Component Self, Component Value) { }
		public static void SetSubComponent(Component Self, bool IsSubComponent) { }
		public static bool IsImplementorOf(Component Self, object I) { return I == Self; }
		public static bool ReferenceInterface(Component Self, object I, TOperation Operation) { return I is Component; }
		public static void ChangeComponentName(Component Instance, string NewName) { ChangeName(Instance, NewName); }
		public static void SetComponentParent(Component Instance, Component Parent) { }
		public static void UpdateRegistry(object Self, bool Register, string ClassID, string ProgID) { }
	}

	/// <summary>TPersistent: the base of assignable objects.</summary>
	public class TPersistent : MarshalByRefObject, IPersistent
	{
		protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
		protected internal virtual void DefineProperties(TFiler Filer) { }
		void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
		protected internal virtual MarshalByRefObject GetOwner() { return null; }
		MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
	}

	/// <summary>TComponent: a Component with owner, name and notifications.</summary>
	public class TComponent : Component, IComponent, IPersistent
	{
		public TComponent(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		bool FDestroyed;
		/// <summary>Free ends here: Destroy runs once, then the component's Disposed notices go out.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && !FDestroyed) { FDestroyed = true; TComponentHelper.Destroying(this); Destroy(); }
			base.Dispose(disposing);
		}
		public virtual void Destroy() { }
		public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
		public string Name { get { return TComponentHelper.GetName(this); } set { TComponentHelper.SetName(this, value); } }
		public object Tag { get { return TComponentHelper.GetTag(this); } set { TComponentHelper.SetTag(this, value); } }
		public Component Owner { get { return TComponentHelper.get_Owner(this); } }
		public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
		public int ComponentCount { get { return TComponentHelper.get_ComponentCount(this); } }
		public Component get_Components(int Index) { return TComponentHelper.get_Components(this, Index); }
		public Component FindComponent(string AName) { return TComponentHelper.FindComponent(this, AName); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
		protected internal virtual void Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
		protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		void IComponent.SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
		void IComponent.GetChildren(TGetChildProc Proc, Component Root) { }
		Component IComponent.GetChildOwner() { return null; }
		Component IComponent.GetChildParent() { return this; }
		void IComponent.Loaded() { Loaded(); }
		void IComponent.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
		void IComponent.PaletteCreated() { }
		void IComponent.ReadState(TReader Reader) { }
		void IComponent.SetChildOrder(Component Child, int Order) { }
		void IComponent.Updating() { }
		void IComponent.Updated() { }
		void IComponent.ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		void IComponent.ValidateContainer(Component AComponent) { }
		void IComponent.ValidateInsert(Component AComponent) { }
		void IComponent.WriteState(TWriter Writer) { }
		void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
		void IPersistent.DefineProperties(TFiler Filer) { }
		MarshalByRefObject IPersistent.GetOwner() { return Owner; }
	}

	/// <summary>TList: a list of object references.</summary>
	public class TList : IDisposable
	{
		public class MetaTList : Borland.Delphi.TClass
		{
			public static new MetaTList Instance = new MetaTList { FInstanceTypeHandle = typeof(TList).TypeHandle };
			public virtual object Create() { return new TList(); }
		}
		readonly List<object> FItems = new List<object>();
		public int Count { get { return FItems.Count; } }
		public object this[int Index] { get { return FItems[Index]; } set { FItems[Index] = value; } }
		public int Add(object Item) { FItems.Add(Item); return FItems.Count - 1; }
		public void Insert(int Index, object Item) { FItems.Insert(Index, Item); }
		public void Delete(int Index) { FItems.RemoveAt(Index); }
		public int Remove(object Item) { int i = FItems.IndexOf(Item); if (i >= 0) FItems.RemoveAt(i); return i; }
		public int IndexOf(object Item) { return FItems.IndexOf(Item); }
		public virtual void Clear() { FItems.Clear(); }
		public virtual void Dispose() { Clear(); }
		public void Free() { Dispose(); }
	}

	/// <summary>TStrings: a list of strings with associated objects.</summary>
	public abstract class TStrings : TPersistent
	{
		int FUpdateCount;
		public abstract int Count { get; }
		protected internal abstract string Get(int Index);
		protected internal abstract void Put(int Index, string S);
		protected internal abstract object GetObject(int Index);
		protected internal abstract void PutObject(int Index, object AObject);
		public abstract void Insert(int Index, string S);
		public abstract void Delete(int Index);
		public abstract void Clear();
		protected internal virtual void SetUpdateState(bool Updating) { }
		public string this[int Index] { get { return Get(Index); } set { Put(Index, value); } }
		public string get_Strings(int Index) { return Get(Index); }
		public void set_Strings(int Index, string Value) { Put(Index, Value); }
		public object get_Objects(int Index) { return GetObject(Index); }
		public void set_Objects(int Index, object Value) { PutObject(Index, Value); }
		public virtual int Add(string S) { int i = Count; Insert(i, S); return i; }
		public int AddObject(string S, object AObject) { int i = Add(S); PutObject(i, AObject); return i; }
		public int IndexOf(string S)
		{
			for (int i = 0; i < Count; i++) if (string.Equals(Get(i), S, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}
		public void BeginUpdate() { if (FUpdateCount++ == 0) SetUpdateState(true); }
		public void EndUpdate() { if (--FUpdateCount == 0) SetUpdateState(false); }
		/// <summary>The lines, each ended by CRLF; set splits on CRLF, CR or LF.</summary>
		public string Text
		{
			get { var b = new System.Text.StringBuilder(); for (int i = 0; i < Count; i++) b.Append(Get(i)).Append("\r\n"); return b.ToString(); }
			set
			{
				BeginUpdate();
				try
				{
					Clear();
					string v = value ?? "";
					int p = 0;
					while (p < v.Length)
					{
						int e = v.IndexOfAny(new[] { '\r', '\n' }, p);
						if (e < 0) { Add(v.Substring(p)); break; }
						Add(v.Substring(p, e - p));
						p = e + (v[e] == '\r' && e + 1 < v.Length && v[e + 1] == '\n' ? 2 : 1);
					}
				}
				finally { EndUpdate(); }
			}
		}
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TStrings s)
			{
				BeginUpdate();
				try { Clear(); for (int i = 0; i < s.Count; i++) AddObject(s.Get(i), s.GetObject(i)); }
				finally { EndUpdate(); }
			}
			else base.Assign(Source);
		}
	}

	/// <summary>TStringList: strings kept in memory, optionally sorted, with OnChange.</summary>
	public class TStringList : TStrings, IDisposable
	{
		readonly List<KeyValuePair<string, object>> FList = new List<KeyValuePair<string, object>>();
		bool FSorted, FUpdating;
		public TNotifyEvent OnChange;
		public TNotifyEvent OnChanging;
		public override int Count { get { return FList.Count; } }
		protected internal override string Get(int Index) { return FList[Index].Key; }
		protected internal override void Put(int Index, string S) { Changing(); FList[Index] = new KeyValuePair<string, object>(S, FList[Index].Value); Changed(); }
		protected internal override object GetObject(int Index) { return FList[Index].Value; }
		protected internal override void PutObject(int Index, object AObject) { Changing(); FList[Index] = new KeyValuePair<string, object>(FList[Index].Key, AObject); Changed(); }
		/// <summary>
		/// A sorted Add always inserts, after any equal strings; for example, with "a","b",
		/// Add("B") goes to index 2. VCL's default Duplicates setting, dupIgnore, would instead
		/// return 1 and leave the list unchanged.
		/// </summary>
		public override int Add(string S)
		{
			if (!FSorted) return base.Add(S);
			int i = 0;
			while (i < Count && string.Compare(Get(i), S, StringComparison.OrdinalIgnoreCase) <= 0) i++;
			Insert(i, S);
			return i;
		}
		/// <summary>
		/// This stub does no sorted check here or in Put, so both can break the order. VCL raises
		/// EStringListError when either is called on a sorted list.
		/// </summary>
		public override void Insert(int Index, string S) { Changing(); FList.Insert(Index, new KeyValuePair<string, object>(S, null)); Changed(); }
		public override void Delete(int Index) { Changing(); FList.RemoveAt(Index); Changed(); }
		public override void Clear() { if (FList.Count == 0) return; Changing(); FList.Clear(); Changed(); }
		public bool Sorted { get { return FSorted; } set { FSorted = value; if (value) Sort(); } }
		public void Sort()
		{
			Changing();
			var sorted = new List<KeyValuePair<string, object>>(FList);
			sorted.Sort((a, b) => string.Compare(a.Key, b.Key, StringComparison.OrdinalIgnoreCase));
			FList.Clear(); FList.AddRange(sorted);
			Changed();
		}
		protected internal override void SetUpdateState(bool Updating) { FUpdating = Updating; if (Updating) Changing(); else Changed(); }
		protected virtual void Changing() { if (!FUpdating) OnChanging?.Invoke(this); }
		protected virtual void Changed() { if (!FUpdating) OnChange?.Invoke(this); }
		public void Dispose() { }
	}

	/// <summary>TCollectionItem: an item that belongs to a TCollection.</summary>
	public class TCollectionItem : TPersistent, IDisposable
	{
		public class MetaTCollectionItem : Borland.Delphi.TClass
		{
			public static new MetaTCollectionItem Instance = new MetaTCollectionItem { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle };
			public virtual object Create(TCollection Collection) { return new TCollectionItem(Collection); }
		}
		TCollection FCollection;
		public TCollectionItem(TCollection Collection) { this.Collection = Collection; }
		public TCollection Collection
		{
			get { return FCollection; }
			set { if (FCollection == value) return; FCollection?.RemoveItem(this); value?.InsertItem(this); }
		}
		internal void SetCollectionField(TCollection c) { FCollection = c; }
		public int Index { get { return FCollection == null ? -1 : FCollection.IndexOfItem(this); } }
		public virtual void Destroy() { Collection = null; }
		bool FDisposed;
		public void Dispose() { if (!FDisposed) { FDisposed = true; Destroy(); } }
	}

	/// <summary>TCollection: items of one class, made through its class reference.</summary>
	public class TCollection : TPersistent, IDisposable
	{
		public class MetaTCollection : Borland.Delphi.TClass
		{
			public static new MetaTCollection Instance = new MetaTCollection { FInstanceTypeHandle = typeof(TCollection).TypeHandle };
			public virtual object Create(Component AOwner) { throw new NotSupportedException("TCollection is made with an item class"); }
		}
		readonly List<TCollectionItem> FItems = new List<TCollectionItem>();
		readonly TCollectionItem.MetaTCollectionItem FItemClass;
		public TCollection(TCollectionItem.MetaTCollectionItem ItemClass) { FItemClass = ItemClass; }
		public int Count { get { return FItems.Count; } }
		public TCollectionItem get_Items(int Index) { return FItems[Index]; }
		public void set_Items(int Index, TCollectionItem Value) { SetItem(Index, Value); }
		protected internal void SetItem(int Index, TCollectionItem Value) { FItems[Index].Assign(Value); }
		public TCollectionItem Add() { return (TCollectionItem)FItemClass.Create(this); }
		public TCollectionItem Insert(int Index)
		{
			TCollectionItem item = Add();
			FItems.Remove(item);
			FItems.Insert(Index, item);
			return item;
		}
		public void Delete(int Index) { FItems[Index].Free(); }
		public void Clear() { while (FItems.Count > 0) FItems[FItems.Count - 1].Free(); }
		internal void InsertItem(TCollectionItem Item) { FItems.Add(Item); Item.SetCollectionField(this); }
		internal void RemoveItem(TCollectionItem Item) { FItems.Remove(Item); Item.SetCollectionField(null); }
		internal int IndexOfItem(TCollectionItem Item) { return FItems.IndexOf(Item); }
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TCollection c)
			{
				Clear();
				for (int i = 0; i < c.Count; i++) Add().Assign(c.get_Items(i));
			}
			else base.Assign(Source);
		}
		public virtual void Dispose() { Clear(); }
	}

	/// <summary>TStream: a stream of bytes.</summary>
	public abstract class TStream : TPersistent, IDisposable
	{
		protected internal abstract Stream Data { get; }
		public long Position { get { return Data.Position; } set { Data.Position = value; } }
		public long Size { get { return Data.Length; } set { Data.SetLength(value); } }
		public int Read(byte[] Buffer, int Count) { return Data.Read(Buffer, 0, Count); }
		public int Read(ref byte Value, int Count)
		{
			var b = new byte[1];
			int n = Data.Read(b, 0, Math.Min(Count, 1));
			if (n == 1) Value = b[0];
			return n;
		}
		public int Read(ref ushort Value, int Count)
		{
			var b = new byte[2];
			int n = Data.Read(b, 0, Math.Min(Count, 2));
			if (n == 2) Value = BitConverter.ToUInt16(b, 0);
			return n;
		}
		public int Write(byte[] Buffer, int Count) { Data.Write(Buffer, 0, Count); return Count; }
		public long Seek(long Offset, SeekOrigin Origin) { return Data.Seek(Offset, Origin); }
		/// <summary>Copies Count bytes from Source's position, or all of Source from its start when Count is 0.</summary>
		public long CopyFrom(TStream Source, long Count)
		{
			if (Count == 0) { Source.Position = 0; Count = Source.Size; }
			var buf = new byte[Count];
			int n = Source.Data.Read(buf, 0, (int)Count);
			Data.Write(buf, 0, n);
			return n;
		}
		public virtual void Dispose() { Data.Dispose(); }
	}

	public class TCustomMemoryStream : TStream
	{
		protected MemoryStream FData = new MemoryStream();
		protected internal override Stream Data { get { return FData; } }
		public byte[] Memory { get { return FData.ToArray(); } }
		public void SaveToStream(TStream Stream) { Stream.Write(FData.ToArray(), (int)FData.Length); }
		public void SaveToFile(string FileName) { File.WriteAllBytes(FileName, FData.ToArray()); }
	}

	/// <summary>TMemoryStream: a growable stream in memory.</summary>
	public class TMemoryStream : TCustomMemoryStream
	{
		public void Clear() { FData.SetLength(0); }
		/// <summary>Replaces the contents with all of Stream and rewinds.</summary>
		public void LoadFromStream(TStream Stream)
		{
			Stream.Position = 0;
			var buf = new byte[Stream.Size];
			Stream.Data.Read(buf, 0, buf.Length);
			FData = new MemoryStream();
			FData.Write(buf, 0, buf.Length);
			FData.Position = 0;
		}
		public void LoadFromFile(string FileName)
		{
			byte[] buf = File.ReadAllBytes(FileName);
			FData = new MemoryStream();
			FData.Write(buf, 0, buf.Length);
			FData.Position = 0;
		}
	}

	/// <summary>TResourceStream: a resource of the program, read from its embedded resources by name.</summary>
	public class TResourceStream : TCustomMemoryStream
	{
		/// <summary>
		/// This stub ignores Instance and ResType and finds the resource by name alone, or by the
		/// ID's decimal text. When it is missing, this stub throws IOException, while VCL raises
		/// EResNotFound.
		/// </summary>
		public TResourceStream(int Instance, string ResName, int ResType) { Load(ResName); }
		public TResourceStream(int Instance, int ResID, int ResType, int Dummy) { Load(ResID.ToString()); }
		void Load(string name)
		{
			using (Stream s = Borland.Vcl.Units.WinUtils.FindResourceStream(name))
			{
				if (s == null) throw new IOException("Resource " + name + " not found");
				s.CopyTo(FData);
			}
			FData.Position = 0;
		}
	}

	public delegate void TThreadMethod();

	/// <summary>TThread: a thread that runs Execute; Synchronize runs a method on the thread that made it.</summary>
	public abstract class TThread : IDisposable
	{
		public class MetaTThread : Borland.Delphi.TClass
		{
			public static new MetaTThread Instance = new MetaTThread { FInstanceTypeHandle = typeof(TThread).TypeHandle };
		}
		readonly System.Threading.Thread FThread;
		readonly System.Threading.SynchronizationContext FSync;
		public bool FreeOnTerminate;
		public bool Terminated { get; private set; }
		public bool Finished { get; private set; }
		protected internal abstract void Execute();
		protected TThread(bool CreateSuspended)
		{
			FSync = System.Threading.SynchronizationContext.Current;
			FThread = new System.Threading.Thread(Run) { IsBackground = true };
			if (!CreateSuspended) FThread.Start();
		}
		void Run() { try { Execute(); } finally { Finished = true; if (FreeOnTerminate) Dispose(); } }
		public void Resume() { FThread.Start(); }
		public void Terminate() { Terminated = true; }
		public void WaitFor() { FThread.Join(); }
		/// <summary>
		/// When the creating thread had no SynchronizationContext, this stub runs Method right away
		/// on the calling worker thread. VCL always runs it on the main thread.
		/// </summary>
		protected void Synchronize(TThreadMethod Method)
		{
			if (FSync != null) FSync.Send(_ => Method(), null); else Method();
		}
		/// <summary>
		/// This stub does nothing here, so a running thread keeps going after Free. VCL's
		/// destructor terminates a thread that has not finished and waits for it.
		/// </summary>
		public virtual void Dispose() { }
		public void Free() { Dispose(); }
	}
}
