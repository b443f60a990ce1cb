// Stand-in for Borland.Delphi (VCL.NET's RTL): class references, the TObject helper, the
// attributes the compiler emits, LongBool and the System unit's string routines.
using System;
using System.Reflection;

namespace Borland.Delphi
{
	/// <summary>TObject's class reference type: the metaclass object of a class.</summary>
	public class TClass
	{
		protected internal RuntimeTypeHandle FInstanceTypeHandle;
		protected internal TClass FClassParent;
		public Type InstanceType { get { return Type.GetTypeFromHandle(FInstanceTypeHandle); } }
		public static TClass Instance = new TClass { FInstanceTypeHandle = typeof(object).TypeHandle };
	}

	public enum MethodKind { mkProcedure, mkFunction, mkConstructor, mkDestructor, mkClassProcedure, mkClassFunction = 4 }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TUnitNameAttribute : Attribute { public TUnitNameAttribute(string name) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TMethodAttribute : Attribute { public TMethodAttribute(uint kind) { } public TMethodAttribute(MethodKind kind) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TAliasTypeAttribute : Attribute { public TAliasTypeAttribute(Type t) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TIdentifierAttribute : Attribute { public TIdentifierAttribute(string name) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class IInterfaceAttribute : Attribute { }

	/// <summary>Marks a message handler with the message number it answers.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class MessageMethodAttribute : Attribute
	{
		public readonly int Msg;
		public MessageMethodAttribute(int msg) { Msg = msg; }
	}

	/// <summary>A 32-bit Windows BOOL: any non-zero value is true.</summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct LongBool
	{
		public int Value;
		public LongBool(int v) { Value = v; }
		public static implicit operator bool(LongBool b) { return b.Value != 0; }
		/// <summary>
		/// True converts to 1 in this stub, whereas Delphi stores a True LongBool as -1, with all
		/// bits set; both still read back as true.
		/// </summary>
		public static implicit operator LongBool(bool b) { return new LongBool(b ? 1 : 0); }
		public static explicit operator LongBool(int v) { return new LongBool(v); }
	}

	/// <summary>TObject's methods for any .NET object.</summary>
	public static class TObjectHelper
	{
		public static void Free(object Self) { (Self as IDisposable)?.Dispose(); }
		static Type TypeOf(object Self) { return Self is TClass c ? c.InstanceType : Self.GetType(); }
		public static TClass ClassType(object Self) { return new TClass { FInstanceTypeHandle = TypeOf(Self).TypeHandle }; }
		public static string ClassName(object Self) { return TypeOf(Self).Name; }
		public static bool ClassNameIs(object Self, string Name) { return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase); }
		public static TClass ClassParent(object Self)
		{
			Type b = TypeOf(Self).BaseType;
			return b == null ? null : new TClass { FInstanceTypeHandle = b.TypeHandle };
		}
		public static Type ClassInfo(object Self) { return TypeOf(Self); }
		public static bool InheritsFrom(object Self, TClass AClass) { return AClass != null && AClass.InstanceType.IsAssignableFrom(TypeOf(Self)); }
		public static MemberInfo MethodAddress(object Self, string AName) { return TypeOf(Self).GetMethod(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase); }
		public static string MethodName(object Self, MemberInfo ACode) { return ACode?.Name ?? ""; }
		public static object FieldAddress(object Self, string AName)
		{
			return TypeOf(Self).GetField(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(Self);
		}
		public static void Dispatch(object Self, ref object Message) { Borland.Vcl.TMessage.DispatchTo(Self, ref Message); }
	}

	/// <summary>Exception's class methods: creation through a class reference.</summary>
	public static class ExceptionHelper
	{
		static Exception Make(TClass Self, string msg) { return (Exception)Activator.CreateInstance(Self.InstanceType, msg); }
		public static Exception CreateFmt(TClass Self, string Msg, object[] Args) { return Make(Self, Borland.Vcl.Units.SysUtils.Format(Msg, Args)); }
		public static Exception CreateHelp(TClass Self, string Msg, int AHelpContext) { var e = Make(Self, Msg); e.HelpLink = AHelpContext.ToString(); return e; }
		public static Exception CreateFmtHelp(TClass Self, string Msg, object[] Args, int AHelpContext) { var e = CreateFmt(Self, Msg, Args); e.HelpLink = AHelpContext.ToString(); return e; }
		public static int HResult(Exception e) { return System.Runtime.InteropServices.Marshal.GetHRForException(e); }
	}
}

namespace Borland.Delphi.Units
{
	/// <summary>The System unit: 1-based string routines.</summary>
	public sealed class System
	{
		public static int Pos(string substr, string s)
		{
			if (string.IsNullOrEmpty(substr) || s == null) return 0;
			return s.IndexOf(substr, StringComparison.Ordinal) + 1;
		}
		public static string Copy(string s, int index, int count)
		{
			s = s ?? "";
			if (index < 1) index = 1;
			if (index > s.Length || count <= 0) return "";
			return s.Substring(index - 1, Math.Min(count, s.Length - index + 1));
		}
		public static void Delete(ref string s, int index, int count)
		{
			s = s ?? "";
			if (index < 1 || index > s.Length || count <= 0) return;
			s = s.Remove(index - 1, Math.Min(count, s.Length - index + 1));
		}
		public static void Insert(string source, ref string s, int index)
		{
			s = s ?? "";
			if (string.IsNullOrEmpty(source)) return;
			if (index < 1) index = 1;
			if (index > s.Length + 1) index = s.Length + 1;
			s = s.Insert(index - 1, source);
		}
		/// <summary>Val for integers: Code is 0, or the 1-based position of the first bad character.</summary>
		public static int _ValLong(string s, ref int Code)
		{
			s = s ?? "";
			int i = 0, n = s.Length;
			while (i < n && s[i] == ' ') i++;
			bool neg = false;
			if (i < n && (s[i] == '-' || s[i] == '+')) { neg = s[i] == '-'; i++; }
			bool hex = false;
			if (i < n && s[i] == '$') { hex = true; i++; }
			else if (i + 1 < n && s[i] == '0' && (s[i + 1] == 'x' || s[i + 1] == 'X')) { hex = true; i += 2; }
			long v = 0;
			int start = i;
			for (; i < n; i++)
			{
				int d = hex ? Uri.IsHexDigit(s[i]) ? Convert.ToInt32(s[i].ToString(), 16) : -1 : (s[i] >= '0' && s[i] <= '9' ? s[i] - '0' : -1);
				if (d < 0) { Code = i + 1; return (int)(neg ? -v : v); }
				v = v * (hex ? 16 : 10) + d;
			}
			Code = i == start ? n + 1 : 0;
			return (int)(neg ? -v : v);
		}
	}
}
