// Stand-in for Delphi's IDE design-time units (DesignIntf, DesignEditors): the form designer, the registries
// of component and property editors and the look-ups in them, component editors and property editors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Borland.Vcl.Design
{
	public enum TPropertyAttribute : byte { paValueList, paSubProperties, paDialog, paMultiSelect, paAutoUpdate, paSortList, paReadOnly }
	[Flags] public enum TPropertyAttributes : int { paValueList = 1, paSubProperties = 2, paDialog = 4, paMultiSelect = 8, paAutoUpdate = 16, paSortList = 32, paReadOnly = 64 }

	/// <summary>The form designer the editors report changes to.</summary>
	public interface IDesigner
	{
		void Modified();
	}

	/// <summary>The designer of one form: it counts the changes reported to it.</summary>
	public class TFormDesigner : IDesigner
	{
		public readonly Component Root;
		public int ModifiedCount;
		public TFormDesigner(Component Root) { this.Root = Root; }
		public void Modified() { ModifiedCount++; }
	}

	public interface IProperty
	{
		string GetName();
		void Edit();
	}

	/// <summary>A property editor for one property of the selected components.</summary>
	public class TPropertyEditor : IProperty
	{
		readonly IDesigner FDesigner;
		readonly List<object> FComponents = new List<object>();
		PropertyInfo FProp;
		public TPropertyEditor(IDesigner ADesigner, int APropCount) { FDesigner = ADesigner; }
		public IDesigner Designer { get { return FDesigner; } }
		/// <summary>Points the editor at property Prop of Instance (the designer does this before use).</summary>
		public void SetPropEntry(int Index, object Instance, PropertyInfo Prop)
		{
			while (FComponents.Count <= Index) FComponents.Add(null);
			FComponents[Index] = Instance;
			FProp = Prop;
		}
		public object GetComponent(int Index) { return FComponents[Index]; }
		public virtual string GetName() { return FProp.Name; }
		public virtual TPropertyAttributes GetAttributes() { return TPropertyAttributes.paMultiSelect; }
		public virtual void Edit() { }
		public virtual string GetValue() { return Convert.ToString(FProp.GetValue(GetComponent(0), null)); }
		public virtual void SetValue(string Value) { SetStrValue(Value); }
		public object GetObjValue() { return FProp.GetValue(GetComponent(0), null); }
		public string GetStrValue() { return (string)FProp.GetValue(GetComponent(0), null); }
		public void SetObjValue(object Value) { foreach (object c in FComponents) FProp.SetValue(c, Value, null); Modified(); }
		public void SetStrValue(string Value) { foreach (object c in FComponents) FProp.SetValue(c, Value, null); Modified(); }
		public void Modified() { FDesigner?.Modified(); }
	}

	public class TClassProperty : TPropertyEditor
	{
		public class MetaTClassProperty : Borland.Delphi.TClass
		{
			public static new MetaTClassProperty Instance = new MetaTClassProperty { FInstanceTypeHandle = typeof(TClassProperty).TypeHandle };
			public virtual object Create(IDesigner ADesigner, int APropCount) { return new TClassProperty(ADesigner, APropCount); }
		}
		public TClassProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
		public override TPropertyAttributes GetAttributes() { return TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSubProperties | TPropertyAttributes.paReadOnly; }
	}

	/// <summary>A component editor: verbs, and Edit on a double click.</summary>
	public class TComponentEditor
	{
		readonly Component FComponent; readonly IDesigner FDesigner;
		public TComponentEditor(Component AComponent, IDesigner ADesigner) { FComponent = AComponent; FDesigner = ADesigner; }
		public Component Component { get { return FComponent; } }
		public IDesigner Designer { get { return FDesigner; } }
		public virtual void Edit() { if (GetVerbCount() > 0) ExecuteVerb(0); }
		public virtual void ExecuteVerb(int Index) { }
		public virtual string GetVerb(int Index) { return ""; }
		public virtual int GetVerbCount() { return 0; }
	}

	public class TDefaultEditor : TComponentEditor
	{
		public class MetaTDefaultEditor : Borland.Delphi.TClass
		{
			public static new MetaTDefaultEditor Instance = new MetaTDefaultEditor { FInstanceTypeHandle = typeof(TDefaultEditor).TypeHandle };
			public virtual object Create(Component AComponent, IDesigner ADesigner) { return new TDefaultEditor(AComponent, ADesigner); }
		}
		public TDefaultEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) { }
		protected internal virtual void EditProperty(IProperty Prop, ref bool Continue) { }
		/// <summary>Hands each published property of the component, with its editor, to EditProperty until it clears Continue.</summary>
		public override void Edit()
		{
			bool Continue = true;
			foreach (PropertyInfo p in Component.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (Continue && p.CanRead && p.GetIndexParameters().Length == 0) EditProperty(Units.DesignIntf.GetPropertyEditor(Component, p, Designer), ref Continue);
		}
	}
}

namespace Borland.Vcl.Design.Units
{
	using Borland.Delphi;

	/// <summary>DesignIntf: the registries of component and property editors, and the look-ups the IDE makes in them.</summary>
	public sealed class DesignIntf
	{
		class PropertyEntry { public Type PropertyType; public TClass ComponentClass; public string PropertyName; public TClassProperty.MetaTClassProperty EditorClass; }
		static readonly List<KeyValuePair<TClass, TDefaultEditor.MetaTDefaultEditor>> FComponentEditors = new List<KeyValuePair<TClass, TDefaultEditor.MetaTDefaultEditor>>();
		static readonly List<PropertyEntry> FPropertyEditors = new List<PropertyEntry>();

		public static void RegisterComponentEditor(TClass ComponentClass, TDefaultEditor.MetaTDefaultEditor ComponentEditor)
		{
			FComponentEditors.Add(new KeyValuePair<TClass, TDefaultEditor.MetaTDefaultEditor>(ComponentClass, ComponentEditor));
		}
		/// <summary>ComponentClass null stands for any class, PropertyName "" for any property of that type.</summary>
		public static void RegisterPropertyEditor(Type PropertyType, TClass ComponentClass, string PropertyName, TClassProperty.MetaTClassProperty EditorClass)
		{
			FPropertyEditors.Add(new PropertyEntry { PropertyType = PropertyType, ComponentClass = ComponentClass, PropertyName = PropertyName ?? "", EditorClass = EditorClass });
		}
		/// <summary>A new editor of the class registered last for a class the component is of; TDefaultEditor when there is none.</summary>
		public static TComponentEditor GetComponentEditor(Component Component, IDesigner Designer)
		{
			var cls = TDefaultEditor.MetaTDefaultEditor.Instance;
			foreach (var e in FComponentEditors) if (e.Key.InstanceType.IsInstanceOfType(Component)) cls = e.Value;
			return (TComponentEditor)cls.Create(Component, Designer);
		}
		/// <summary>The editor for the property, pointed at it: of the class registered last for its type (or a base of it),
		/// the component's class and its name; a plain TPropertyEditor when none is.</summary>
		public static TPropertyEditor GetPropertyEditor(Component Component, PropertyInfo Prop, IDesigner Designer)
		{
			PropertyEntry found = null;
			foreach (PropertyEntry e in FPropertyEditors)
				if (e.PropertyType.IsAssignableFrom(Prop.PropertyType) && (e.ComponentClass == null || e.ComponentClass.InstanceType.IsInstanceOfType(Component))
					&& (e.PropertyName == "" || string.Equals(e.PropertyName, Prop.Name, StringComparison.OrdinalIgnoreCase)))
					found = e;
			TPropertyEditor ed = found != null ? (TPropertyEditor)found.EditorClass.Create(Designer, 1) : new TPropertyEditor(Designer, 1);
			ed.SetPropEntry(0, Component, Prop);
			return ed;
		}
		public static TPropertyEditor GetPropertyEditor(Component Component, string PropName, IDesigner Designer)
		{
			return GetPropertyEditor(Component, (PropertyInfo)Borland.Vcl.Units.TypInfo.GetPropInfo(Component.GetType(), PropName), Designer);
		}
	}
	public sealed class DesignEditors { }
}
