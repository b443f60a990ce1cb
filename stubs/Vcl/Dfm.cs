// Stand-in for VCL.NET's form streaming (Classes' TReader) over a text .dfm: it makes the form's
// components by class name, sets their properties, hooks their events to the form's methods by
// name and fills the form's fields.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Borland.Vcl
{
	internal class TDfmReader
	{
		/// <summary>A bare identifier in a value: an enumeration value, True/False, a method or a component name.</summary>
		class Ident { public string Name; }
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;
		readonly TForm FRoot;
		readonly string S;
		int P;
		readonly List<Action> FFixups = new List<Action>();
		readonly List<Component> FLoaded = new List<Component>();
		static readonly Dictionary<string, Type> FTypes = new Dictionary<string, Type>();

		TDfmReader(TForm Root, string Text) { FRoot = Root; S = Text; }

		public static void Load(TForm Root, Stream Source)
		{
			var r = new TDfmReader(Root, new StreamReader(Source).ReadToEnd());
			r.ReadObject(null);
			foreach (Action a in r.FFixups) a();
			foreach (Component c in r.FLoaded) ((IComponent)c).Loaded();
		}

		void Skip() { while (P < S.Length && char.IsWhiteSpace(S[P])) P++; }
		bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '-'; }
		string Word() { Skip(); int b = P; while (P < S.Length && IsWordChar(S[P])) P++; if (b == P) throw Error("a name"); return S.Substring(b, P - b); }
		string PeekWord() { int p = P; try { return Word(); } catch (FormatException) { return ""; } finally { P = p; } }
		void Expect(char c) { Skip(); if (P >= S.Length || S[P] != c) throw Error("'" + c + "'"); P++; }
		Exception Error(string what) { return new FormatException(".dfm: " + what + " expected at offset " + P); }

		/// <summary>object Name: Class, its properties, its child objects, end.</summary>
		void ReadObject(object Parent)
		{
			Word();
			string name = Word();
			Expect(':');
			string cls = Word();
			// Every child is created here, whether it was read under object or inherited. VCL's
			// reader makes no new component for an inherited entry: it finds the one the ancestor
			// form already made and sets its properties.
			object o = Parent == null ? FRoot : Create(cls, name, Parent);
			if (Parent == null) TComponentHelper.SetName(FRoot, name);
			while (true)
			{
				string w = PeekWord();
				if (string.Equals(w, "end", StringComparison.OrdinalIgnoreCase)) { Word(); break; }
				// Only object and inherited open a child here. A Delphi text .dfm may also use
				// inline for an embedded frame, which VCL reads; this stub would take inline as a
				// property name and then fail on the missing '='.
				if (string.Equals(w, "object", StringComparison.OrdinalIgnoreCase) || string.Equals(w, "inherited", StringComparison.OrdinalIgnoreCase)) { ReadObject(o); continue; }
				string prop = Word();
				Expect('=');
				SetPath(o, prop, ReadValue());
			}
		}

		/// <summary>Makes the component, owned by the form, names it, puts it in the form's field of that name and under its parent.</summary>
		Component Create(string ClassName, string Name, object Parent)
		{
			Type t;
			lock (FTypes)
				if (!FTypes.TryGetValue(ClassName, out t))
				{
					foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type[] types;
						try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
						foreach (Type k in types)
							if (k != null && k.Name == ClassName && typeof(Component).IsAssignableFrom(k)) t = k;
					}
					FTypes[ClassName] = t ?? throw new TypeLoadException(".dfm: no class " + ClassName);
				}
			var c = (Component)Activator.CreateInstance(t, new object[] { FRoot });
			TComponentHelper.SetName(c, Name);
			TComponentHelper.set_ComponentState(c, TComponentHelper.get_ComponentState(c) | TComponentState.csLoading);
			FLoaded.Add(c);
			FRoot.GetType().GetField(Name, Any)?.SetValue(FRoot, c);
			if (c is TControl ctl && Parent is TWinControl w) ctl.Parent = w;
			else if (c is TMenuItem m) (Parent is TPopupMenu pm ? pm.Items : (TMenuItem)Parent).Add(m);
			return c;
		}

		/// <summary>A number, a string (quoted parts, #codes, joined by +), an identifier, a set [..] or a list (..).</summary>
		object ReadValue()
		{
			Skip();
			char c = S[P];
			if (c == '[')
			{
				P++;
				var set = new List<string>();
				for (Skip(); S[P] != ']'; Skip()) { set.Add(Word()); Skip(); if (S[P] == ',') P++; }
				P++;
				return set;
			}
			if (c == '(')
			{
				P++;
				var list = new List<object>();
				for (Skip(); S[P] != ')'; Skip()) list.Add(ReadValue());
				P++;
				return list;
			}
			if (c == '\'' || c == '#')
			{
				var b = new StringBuilder();
				while (true)
				{
					if (S[P] == '\'') { int e = P + 1; while (true) { if (S[e] == '\'' && (e + 1 >= S.Length || S[e + 1] != '\'')) break; if (S[e] == '\'') e++; b.Append(S[e]); e++; } P = e + 1; }
					else if (S[P] == '#') { P++; int e = P; while (char.IsDigit(S[e])) e++; b.Append((char)int.Parse(S.Substring(P, e - P))); P = e; }
					else { Skip(); if (P < S.Length && S[P] == '+') { P++; Skip(); continue; } break; }
				}
				return b.ToString();
			}
			// A text .dfm value may also be a float, binary data in braces or a collection in
			// angle brackets, all of which VCL reads. Here Word reads a float such as 1.5 as one
			// name, which fails int.TryParse and becomes an Ident, and a brace or angle bracket
			// fails in Word.
			string w = Word();
			int n;
			if (int.TryParse(w, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
			return new Ident { Name = w };
		}

		/// <summary>Sets a property given as a dotted path (Font.Style, Items.Strings) on o.</summary>
		void SetPath(object o, string Path, object Value)
		{
			string[] parts = Path.Split('.');
			for (int i = 0; i < parts.Length - 1; i++) o = Get(o, parts[i]);
			string name = parts[parts.Length - 1];
			if (o is TStrings strings && string.Equals(name, "Strings", StringComparison.OrdinalIgnoreCase))
			{
				strings.Clear();
				foreach (object v in (List<object>)Value) strings.Add(Convert.ToString(v, CultureInfo.InvariantCulture));
				return;
			}
			Type t = o.GetType();
			foreach (PropertyInfo p in t.GetProperties(Any))
				if (p.CanWrite && p.GetIndexParameters().Length == 0 && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) { Assign(p.PropertyType, Value, v => p.SetValue(o, v, null)); return; }
			FieldInfo f = t.GetField(name, Any);
			if (f != null) { Assign(f.FieldType, Value, v => f.SetValue(o, v)); return; }
			EventInfo e = t.GetEvent(name, Any);
			if (e != null) { Assign(e.EventHandlerType, Value, v => e.AddEventHandler(o, (Delegate)v)); return; }
			MethodInfo m = t.GetMethod("set_" + name, Any);
			if (m != null) { Assign(m.GetParameters()[0].ParameterType, Value, v => m.Invoke(o, new[] { v })); return; }
			throw new MissingMemberException(t.Name, name);
		}

		static object Get(object o, string Name)
		{
			foreach (PropertyInfo p in o.GetType().GetProperties(Any))
				if (p.GetIndexParameters().Length == 0 && string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase)) return p.GetValue(o, null);
			return o.GetType().GetField(Name, Any).GetValue(o);
		}

		/// <summary>Converts the value to type T and sets it; a component named by an identifier is set once all are made.</summary>
		void Assign(Type T, object Value, Action<object> Set)
		{
			var id = Value as Ident;
			if (typeof(Delegate).IsAssignableFrom(T)) Set(Delegate.CreateDelegate(T, FRoot, id.Name, true));
			else if (T.IsEnum && Value is List<string> set)
			{
				long v = 0;
				foreach (string s in set) v |= Convert.ToInt64(Enum.Parse(T, s, true));
				Set(Enum.ToObject(T, v));
			}
			else if (T.IsEnum) Set(id != null ? Enum.Parse(T, id.Name, true) : Enum.ToObject(T, Value));
			else if (T == typeof(bool)) Set(string.Equals(id.Name, "True", StringComparison.OrdinalIgnoreCase));
			else if (id != null) FFixups.Add(() => Set(string.Equals(id.Name, FRoot.Name, StringComparison.OrdinalIgnoreCase) ? FRoot : TComponentHelper.FindComponent(FRoot, id.Name)));
			else Set(Convert.ChangeType(Value, T, CultureInfo.InvariantCulture));
		}
	}
}
