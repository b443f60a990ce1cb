// Stand-in for the VCL.NET unit classes that src/ calls or initialises: SysUtils, Types, Graphics,
// Messages, Controls, Forms, Dialogs, ExtCtrls, TypInfo, WinUtils, Classes and the empty ones.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Borland.Vcl.Units
{
	/// <summary>
	/// Static classes named after Delphi units expose a small selection of routines and constants;
	/// several are built on Windows Forms, reflection and manifest resources instead of the Win32
	/// API, and some behave differently from the library, as noted where they do.
	/// </summary>
	public sealed class SysUtils
	{
		public static string UpperCase(string S) { return (S ?? "").ToUpperInvariant(); }
		public static string LowerCase(string S) { return (S ?? "").ToLowerInvariant(); }
		public static string IntToStr(int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string IntToHex(int Value, int Digits) { return Value.ToString("X" + Digits, CultureInfo.InvariantCulture); }
		public static int CompareStr(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }
		public static int CompareText(string S1, string S2) { return string.CompareOrdinal(UpperCase(S1), UpperCase(S2)); }
		public static int AnsiCompareStr(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCulture); }
		public static bool FileExists(string FileName) { return File.Exists(FileName); }
		public static string Format(string Fmt, object[] Args)
		{
			int n = 0;
			// Each specifier becomes the next {n} with its width, precision and type letter
			// dropped, so %x prints decimal and %.2f uses default formatting, unlike Delphi's
			// Format; %% is left as two percent signs, where Delphi gives one.
			string net = System.Text.RegularExpressions.Regex.Replace(Fmt ?? "", "%[-0-9.]*[dsxefgnmp]", m => "{" + n++ + "}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return string.Format(CultureInfo.InvariantCulture, net, Args);
		}
		/// <summary>Replaces the first match, or every match with rfReplaceAll.</summary>
		public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
		{
			S = S ?? "";
			if (string.IsNullOrEmpty(OldPattern)) return S;
			var cmp = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			var b = new System.Text.StringBuilder();
			int p = 0;
			while (true)
			{
				int i = S.IndexOf(OldPattern, p, cmp);
				if (i < 0) break;
				b.Append(S, p, i - p).Append(NewPattern);
				p = i + OldPattern.Length;
				if ((Flags & TReplaceFlags.rfReplaceAll) == 0) break;
			}
			return b.Append(S, p, S.Length - p).ToString();
		}
	}

	public sealed class Types
	{
		/// <summary>The Win32 stand-in's entry points are handed to the forwarding library before Windows is used.</summary>
		static Types() { Borland.Vcl.Win32Forwarder.Register(); }
		public static TRect Rect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }
		public static TPoint Point(int X, int Y) { return new TPoint(X, Y); }
		public static bool PtInRect(TRect Rect, TPoint P) { return P.X >= Rect.Left && P.X < Rect.Right && P.Y >= Rect.Top && P.Y < Rect.Bottom; }
		public static bool EqualRect(TRect R1, TRect R2) { return R1.Left == R2.Left && R1.Top == R2.Top && R1.Right == R2.Right && R1.Bottom == R2.Bottom; }
		public static bool OffsetRect(ref TRect Rect, int DX, int DY) { Rect.Left += DX; Rect.Right += DX; Rect.Top += DY; Rect.Bottom += DY; return true; }
	}

	public sealed class Graphics
	{
		public const TColor clBlack = TColor.clBlack, clMaroon = TColor.clMaroon, clGreen = TColor.clGreen, clOlive = TColor.clOlive,
			clNavy = TColor.clNavy, clPurple = TColor.clPurple, clTeal = TColor.clTeal, clGray = TColor.clGray, clSilver = TColor.clSilver,
			clRed = TColor.clRed, clLime = TColor.clLime, clYellow = TColor.clYellow, clBlue = TColor.clBlue, clFuchsia = TColor.clFuchsia,
			clAqua = TColor.clAqua, clWhite = TColor.clWhite, clNone = TColor.clNone, clDefault = TColor.clDefault,
			clScrollBar = TColor.clScrollBar, clBackground = TColor.clBackground, clActiveCaption = TColor.clActiveCaption,
			clInactiveCaption = TColor.clInactiveCaption, clMenu = TColor.clMenu, clWindow = TColor.clWindow, clWindowFrame = TColor.clWindowFrame,
			clMenuText = TColor.clMenuText, clWindowText = TColor.clWindowText, clCaptionText = TColor.clCaptionText,
			clActiveBorder = TColor.clActiveBorder, clInactiveBorder = TColor.clInactiveBorder, clAppWorkSpace = TColor.clAppWorkSpace,
			clHighlight = TColor.clHighlight, clHighlightText = TColor.clHighlightText, clBtnFace = TColor.clBtnFace,
			clBtnShadow = TColor.clBtnShadow, clGrayText = TColor.clGrayText, clBtnText = TColor.clBtnText,
			clInactiveCaptionText = TColor.clInactiveCaptionText, clBtnHighlight = TColor.clBtnHighlight, cl3DDkShadow = TColor.cl3DDkShadow,
			cl3DLight = TColor.cl3DLight, clInfoText = TColor.clInfoText, clInfoBk = TColor.clInfoBk;

		/// <summary>The classic Windows values of the 25 system colours, as 0x00BBGGRR.</summary>
		static readonly int[] SystemColors = {
			0xC8C8C8, 0x000000, 0xD1B499, 0xDBCDBF, 0xF0F0F0, 0xFFFFFF, 0x646464, 0x000000, 0x000000, 0x000000,
			0xB4B4B4, 0xFCF7F4, 0xABABAB, 0xD77800, 0xFFFFFF, 0xF0F0F0, 0xA0A0A0, 0x6D6D6D, 0x000000, 0x000000,
			0xFFFFFF, 0x696969, 0xE3E3E3, 0x000000, 0xE1FFFF };

		/// <summary>A system colour becomes its RGB value; clNone and clDefault stay as they are.</summary>
		public static int ColorToRGB(TColor Color)
		{
			int c = (int)Color;
			// A system colour is read from the fixed table above rather than from GetSysColor as
			// in the VCL, so it does not follow the user's current Windows colour settings.
			if (c < 0) { int i = c & 0xFF; return i < SystemColors.Length ? SystemColors[i] : 0; }
			return c;
		}
		/// <summary>
		/// Both DIB routines here throw NotImplementedException, where the VCL fills in the sizes
		/// and bits of the bitmap.
		/// </summary>
		public static void GetDIBSizes(uint Bitmap, ref uint InfoHeaderSize, ref uint ImageSize)
		{
			throw new NotImplementedException("GetDIBSizes");
		}
		public static bool GetDIB(uint Bitmap, uint Palette, IntPtr BitmapInfo, ref byte[] Bits)
		{
			throw new NotImplementedException("GetDIB");
		}
	}

	public sealed class Messages
	{
		public const int WM_DESTROY = 0x0002, WM_SIZE = 0x0005, WM_SETFOCUS = 0x0007, WM_KILLFOCUS = 0x0008, WM_PAINT = 0x000F,
			WM_ERASEBKGND = 0x0014, WM_KEYDOWN = 0x0100, WM_CHAR = 0x0102, WM_TIMER = 0x0113, WM_HSCROLL = 0x0114, WM_VSCROLL = 0x0115,
			WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;
		public const int LB_ADDSTRING = 0x0180, LB_INSERTSTRING = 0x0181, LB_DELETESTRING = 0x0182, LB_RESETCONTENT = 0x0184,
			LB_SETSEL = 0x0185, LB_SETCURSEL = 0x0186, LB_GETSEL = 0x0187, LB_GETCURSEL = 0x0188, LB_GETCOUNT = 0x018B,
			LB_GETTOPINDEX = 0x018E, LB_GETHORIZONTALEXTENT = 0x0193, LB_SETHORIZONTALEXTENT = 0x0194, LB_SETTOPINDEX = 0x0197,
			LB_GETITEMRECT = 0x0198, LB_SETITEMHEIGHT = 0x01A0, LB_GETITEMHEIGHT = 0x01A1, LB_ITEMFROMPOINT = 0x01A9;
		public const int SB_LEFT = 6;
		public const int CM_BASE = 0xB000, CM_ENABLEDCHANGED = CM_BASE + 12, CM_MOUSEENTER = CM_BASE + 19, CM_MOUSELEAVE = CM_BASE + 20,
			CM_WANTSPECIALKEY = CM_BASE + 30, CM_HINTSHOW = CM_BASE + 48;
	}

	public sealed class Controls
	{
		public const TCursor crDefault = TCursor.crDefault, crArrow = TCursor.crArrow, crHandPoint = TCursor.crHandPoint;
	}

	public sealed class Forms
	{
		public static readonly TApplication Application = new TApplication();
		public static readonly TScreen Screen = new TScreen();
	}

	public sealed class Dialogs
	{
		/// <summary>A Windows Forms message box; the result is the pressed button's TModalResult.</summary>
		public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
		{
			var icon = DlgType == TMsgDlgType.mtError ? System.Windows.Forms.MessageBoxIcon.Error : DlgType == TMsgDlgType.mtWarning ? System.Windows.Forms.MessageBoxIcon.Warning :
				DlgType == TMsgDlgType.mtConfirmation ? System.Windows.Forms.MessageBoxIcon.Question : System.Windows.Forms.MessageBoxIcon.Information;
			// Only a Yes/No pair (when mbYes is in Buttons) or a single OK button is shown, unlike
			// the VCL, which shows every requested button; HelpCtx is ignored, and mtCustom gets
			// the information icon.
			bool yesNo = ((int)Buttons & (1 << (int)TMsgDlgBtn.mbYes)) != 0;
			var r = System.Windows.Forms.MessageBox.Show(Msg, System.Windows.Forms.Application.ProductName,
				yesNo ? System.Windows.Forms.MessageBoxButtons.YesNo : System.Windows.Forms.MessageBoxButtons.OK, icon);
			return r == System.Windows.Forms.DialogResult.Yes ? (int)TModalResult.mrYes : r == System.Windows.Forms.DialogResult.No ? (int)TModalResult.mrNo : (int)TModalResult.mrOk;
		}
		/// <summary>A small Windows Forms dialog with the prompt, an edit holding Value, OK and Cancel; OK stores the edit's text.</summary>
		public static bool InputQuery(string ACaption, string APrompt, ref string Value)
		{
			var W = System.Windows.Forms.DialogResult.OK;
			using (var f = new System.Windows.Forms.Form { Text = ACaption, ClientSize = new System.Drawing.Size(300, 90), StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen,
				FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false })
			{
				var edit = new System.Windows.Forms.TextBox { Text = Value, Left = 8, Top = 28, Width = 284 };
				var ok = new System.Windows.Forms.Button { Text = "OK", DialogResult = W, Left = 136, Top = 58 };
				var cancel = new System.Windows.Forms.Button { Text = "Cancel", DialogResult = System.Windows.Forms.DialogResult.Cancel, Left = 217, Top = 58 };
				f.Controls.AddRange(new System.Windows.Forms.Control[] { new System.Windows.Forms.Label { Text = APrompt, Left = 8, Top = 8, AutoSize = true }, edit, ok, cancel });
				f.AcceptButton = ok; f.CancelButton = cancel;
				if (f.ShowDialog() != W) return false;
				Value = edit.Text;
				return true;
			}
		}
	}

	public sealed class ExtCtrls
	{
		/// <summary>Draws a Width-pixel frame, top/left in TopColor and bottom/right in BottomColor, shrinking Rect.</summary>
		public static void Frame3D(TCanvas Canvas, ref TRect Rect, TColor TopColor, TColor BottomColor, int Width)
		{
			Canvas.Pen.Width = 1;
			Rect.Bottom--; Rect.Right--;
			for (int i = 0; i < Width; i++)
			{
				Canvas.Pen.Color = TopColor;
				Canvas.MoveTo(Rect.Left, Rect.Bottom); Canvas.LineTo(Rect.Left, Rect.Top); Canvas.LineTo(Rect.Right, Rect.Top);
				Canvas.Pen.Color = BottomColor;
				Canvas.LineTo(Rect.Right, Rect.Bottom); Canvas.LineTo(Rect.Left - 1, Rect.Bottom);
				Rect.Left++; Rect.Top++; Rect.Right--; Rect.Bottom--;
			}
			Rect.Bottom++; Rect.Right++;
		}
	}

	/// <summary>Run-time type information by reflection: published properties are public properties.</summary>
	public sealed class TypInfo
	{
		public static MemberInfo GetPropInfo(Type TypeInfo, string PropName)
		{
			return TypeInfo?.GetProperty(PropName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy);
		}
		public static object GetObjectProp(object Instance, MemberInfo PropInfo, Type MinClass)
		{
			// MinClass is ignored here, whereas Delphi's GetObjectProp returns nil when the object
			// is not of that class or a descendant.
			return ((PropertyInfo)PropInfo).GetValue(Instance, null);
		}
	}

	public sealed class WinUtils
	{
		/// <summary>
		/// A fixed value is returned rather than the handle of the running module.
		/// </summary>
		public static int HInstance() { return 0x400000; }
		/// <summary>The program's embedded resource of that name (any assembly loaded, the entry one first).</summary>
		internal static Stream FindResourceStream(string name)
		{
			var asms = new System.Collections.Generic.List<Assembly>();
			if (Assembly.GetEntryAssembly() != null) asms.Add(Assembly.GetEntryAssembly());
			asms.AddRange(AppDomain.CurrentDomain.GetAssemblies());
			foreach (Assembly a in asms)
			{
				if (a.IsDynamic) continue;
				foreach (string n in a.GetManifestResourceNames())
					if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase) || n.EndsWith("." + name, StringComparison.OrdinalIgnoreCase))
						return a.GetManifestResourceStream(n);
			}
			return null;
		}
	}

	public sealed class Classes
	{
		/// <summary>The component palette: page name to the classes put on it, in order.</summary>
		public static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Borland.Delphi.TClass>> Palette =
			new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Borland.Delphi.TClass>>();
		public static void RegisterComponents(string Page, Borland.Delphi.TClass[] ComponentClasses)
		{
			if (!Palette.TryGetValue(Page, out var list)) Palette[Page] = list = new System.Collections.Generic.List<Borland.Delphi.TClass>();
			list.AddRange(ComponentClasses);
		}
	}

	// Units that src/ only initialises.
	public sealed class StdCtrls { }
	public sealed class ComObj { }
	public sealed class Variants { }
	public sealed class Menus { }
	public sealed class ImgList { }
	public sealed class ComCtrls { }
	public sealed class ToolWin { }
	public sealed class Db { }
}
