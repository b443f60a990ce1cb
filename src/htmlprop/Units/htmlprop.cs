/*
 * Supplies case-insensitive substring search. IPos upper-cases both strings and hands them to Pos.
 * PosFrom trims the head of the text so the search begins at a given 1-based position. The static
 * constructor first runs seventeen unit constructors, HTMLText among them.
 */
using System;
using System.Runtime.CompilerServices;

using HTMLText;

namespace htmlprop.Units
{
	public sealed class htmlprop
	{
		/// <summary>
		/// A single shared slot for an editor, visible to every user of this class.
		/// </summary>
		public static  Thtmleditor htmleditor;
		static htmlprop()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HTMLText.Units.HTMLText).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			Initialize();
		}
		
		internal static int IPos(string substr, string s)
		{
			// Pos is 1-based and returns 0 when the substring is absent. For example, IPos("b",
			// "abc") searches "ABC" for "B" and returns 2.
			return Borland.Delphi.Units.System.Pos(Borland.Vcl.Units.SysUtils.UpperCase(substr), Borland.Vcl.Units.SysUtils.UpperCase(s));
			
		}
		
		internal static int PosFrom(int selpos, string substr, string s)
		{
			// The result is relative to the trimmed text. PosFrom(3, "x", "aaxa") drops "aa",
			// searches "xa" and returns 1, not 3. Math.Min keeps Remove in range when selpos is
			// past the end. A null s, or a selpos of 1 or less, searches the whole string.
			if (s != null && selpos > 1)
				s = s.Remove(0, Math.Min(selpos - 1, s.Length));
			return IPos(substr, s);
			
		}
		
		
		public static void Initialize()
		{
		}
		
		
		
	}
	
}
