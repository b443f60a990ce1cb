// Stand-in for VCL.NET's message records and their dispatch to [MessageMethod] handlers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Borland.Vcl
{
	/// <summary>A window message: Msg, WParam, LParam and the handler's Result.</summary>
	public class TMessage
	{
		public int Msg, WParam, LParam, Result;
		/// <summary>An object passed by reference in place of LParam (Perform with ref object).</summary>
		public object LParamObject;

		static readonly Dictionary<Type, Dictionary<int, MethodInfo>> FHandlers = new Dictionary<Type, Dictionary<int, MethodInfo>>();

		/// <summary>The handler of message Msg on type t: the most derived method marked with its number.</summary>
		internal static MethodInfo HandlerOf(Type t, int Msg)
		{
			Dictionary<int, MethodInfo> map;
			lock (FHandlers)
				if (!FHandlers.TryGetValue(t, out map))
				{
					map = new Dictionary<int, MethodInfo>();
					for (Type k = t; k != null; k = k.BaseType)
						foreach (MethodInfo m in k.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						{
							var a = m.GetCustomAttribute<Borland.Delphi.MessageMethodAttribute>();
							if (a != null && !map.ContainsKey(a.Msg)) map[a.Msg] = m;
						}
					FHandlers[t] = map;
				}
			MethodInfo r;
			return map.TryGetValue(Msg, out r) ? r : null;
		}

		/// <summary>Calls Self's handler for the message, converting the record to the handler's type; false when it has none.</summary>
		internal static bool Invoke(object Self, MethodInfo m, ref object Message)
		{
			Type pt = m.GetParameters()[0].ParameterType.GetElementType();
			TMessage src = (TMessage)Message;
			TMessage arg = pt.IsInstanceOfType(src) ? src : (TMessage)Activator.CreateInstance(pt);
			if (arg != src) arg.CopyFrom(src);
			object[] args = { arg };
			m.Invoke(Self, args);
			TMessage back = (TMessage)args[0];
			if (back != src) src.CopyFrom(back);
			return true;
		}

		public static void DispatchTo(object Self, ref object Message)
		{
			if (Message is TMessage msg)
			{
				MethodInfo m = HandlerOf(Self.GetType(), msg.Msg);
				if (m != null) Invoke(Self, m, ref Message);
			}
		}

		protected internal virtual void CopyFrom(TMessage M)
		{
			Msg = M.Msg; WParam = M.WParam; LParam = M.LParam; Result = M.Result; LParamObject = M.LParamObject;
		}
	}

	public class TWMKey : TMessage
	{
		public ushort CharCode { get { return (ushort)WParam; } set { WParam = value; } }
		public int KeyData { get { return LParam; } set { LParam = value; } }
	}
	public class TWMPaint : TMessage { public uint DC { get { return (uint)WParam; } } }
	public class TWMTimer : TMessage { public int TimerID { get { return WParam; } } }
	public class TWMSize : TMessage
	{
		public int SizeType { get { return WParam; } }
		public ushort Width { get { return (ushort)(LParam & 0xFFFF); } }
		public ushort Height { get { return (ushort)((LParam >> 16) & 0xFFFF); } }
	}
	public class TWMSetFocus : TMessage { }
	public class TWMKillFocus : TMessage { }
	public class TWMEraseBkgnd : TMessage { }

	/// <summary>What a hint about to show says and where.</summary>
	public class THintInfo
	{
		public TControl HintControl;
		public TPoint CursorPos, HintPos;
		public TRect CursorRect;
		public string HintStr = "";
		public int HideTimeout;
	}

	public class TCMHintInfo : TMessage
	{
		public THintInfo HintInfo { get { return (THintInfo)LParamObject; } set { LParamObject = value; } }
	}
}
