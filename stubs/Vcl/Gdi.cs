// Stand-in for GDI: device contexts, fonts and regions as numbered handles over System.Drawing,
// and text measured and drawn the way DrawText does it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Borland.Vcl
{
	/// <summary>A drawing surface with the state GDI keeps for it.</summary>
	internal sealed class GdiDC
	{
		public Graphics G;
		public Bitmap Bitmap;
		public Action Release;
		public uint Font;
		public TColor TextColor = TColor.clBlack, BkColor = TColor.clWhite;
		public int BkMode = 2;
		public TRect? Clip;
	}

	internal sealed class GdiFont
	{
		public tagLOGFONT Lf;
		Font FFont;
		public Font Font
		{
			get
			{
				if (FFont == null)
				{
					var style = FontStyle.Regular;
					if (Lf.lfWeight >= 600) style |= FontStyle.Bold;
					if (Lf.lfItalic != 0) style |= FontStyle.Italic;
					if (Lf.lfUnderline != 0) style |= FontStyle.Underline;
					if (Lf.lfStrikeOut != 0) style |= FontStyle.Strikeout;
					float px = Lf.lfHeight == 0 ? 11 : Math.Abs(Lf.lfHeight) * (Lf.lfHeight > 0 ? 0.8f : 1f);
					FFont = new Font(string.IsNullOrEmpty(Lf.lfFaceName) ? "Tahoma" : Lf.lfFaceName, px, style, GraphicsUnit.Pixel);
				}
				return FFont;
			}
		}
	}

	internal sealed class GdiRegion { public TRect Rect; }

	internal static class Gdi
	{
		static readonly Dictionary<uint, object> FObjects = new Dictionary<uint, object>();
		static uint FNext = 0x100;
		static uint FDefaultFont;
		static readonly Bitmap FScreen = new Bitmap(1, 1);

		public static uint Add(object o) { lock (FObjects) { uint h = FNext++; FObjects[h] = o; return h; } }
		public static T Get<T>(uint h) where T : class { lock (FObjects) { object o; return FObjects.TryGetValue(h, out o) ? o as T : null; } }
		public static void Remove(uint h) { lock (FObjects) FObjects.Remove(h); }

		public static uint DefaultFont
		{
			get
			{
				if (FDefaultFont == 0) FDefaultFont = Add(new GdiFont { Lf = new tagLOGFONT { lfHeight = -11, lfWeight = 400, lfFaceName = "Tahoma" } });
				return FDefaultFont;
			}
		}

		/// <summary>A new device context over g; release runs when it is released.</summary>
		public static uint CreateDC(Graphics g, Action release, Bitmap bitmap = null)
		{
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			return Add(new GdiDC { G = g, Release = release, Font = DefaultFont, Bitmap = bitmap });
		}
		public static Bitmap BitmapOf(uint hdc) { return Get<GdiDC>(hdc)?.Bitmap; }
		public static uint ScreenDC() { return CreateDC(Graphics.FromImage(FScreen), null); }
		public static void ReleaseDC(uint hdc)
		{
			var dc = Get<GdiDC>(hdc);
			if (dc == null) return;
			Remove(hdc);
			dc.Release?.Invoke();
		}
		public static GdiDC DC(uint hdc)
		{
			var dc = Get<GdiDC>(hdc);
			if (dc == null) throw new ArgumentException("Not a device context: " + hdc);
			return dc;
		}
		public static Color ToColor(TColor c) { int v = Units.Graphics.ColorToRGB(c); return Color.FromArgb(v & 0xFF, (v >> 8) & 0xFF, (v >> 16) & 0xFF); }
		public static Rectangle ToRectangle(TRect r) { return Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom); }

		public static Font FontOf(GdiDC dc) { return (Get<GdiFont>(dc.Font) ?? Get<GdiFont>(DefaultFont)).Font; }
		public static int Escapement(GdiDC dc) { return Get<GdiFont>(dc.Font)?.Lf.lfEscapement ?? 0; }

		static readonly StringFormat Fmt = MakeFormat();
		static StringFormat MakeFormat()
		{
			var f = (StringFormat)StringFormat.GenericTypographic.Clone();
			f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
			return f;
		}

		/// <summary>The width of s in the DC's font, in whole pixels.</summary>
		public static int TextWidth(GdiDC dc, string s)
		{
			if (string.IsNullOrEmpty(s)) return 0;
			return (int)Math.Ceiling(dc.G.MeasureString(s, FontOf(dc), PointF.Empty, Fmt).Width);
		}
		public static int LineHeight(GdiDC dc)
		{
			Font f = FontOf(dc);
			return (int)Math.Ceiling(f.GetHeight(dc.G));
		}

		/// <summary>The cell's ascent of f in whole pixels: where DrawText puts the baseline below the cell's top.</summary>
		static int Ascent(Font f) { return (int)Math.Round(f.FontFamily.GetCellAscent(f.Style) * f.Size / f.FontFamily.GetEmHeight(f.Style)); }

		/// <summary>
		/// How far below its cell's ascent libgdiplus puts the baseline of f (about two pixels, which
		/// would push descenders out of the cell): the bottom of an "H" drawn at the top of a bitmap,
		/// less the ascent. Kept for each face, size and weight.
		/// </summary>
		static readonly Dictionary<string, int> FDrops = new Dictionary<string, int>();
		static int Drop(Font f)
		{
			FontStyle style = f.Style & (FontStyle.Bold | FontStyle.Italic);
			string key = f.Name + "|" + f.Size + "|" + style;
			int drop;
			lock (FDrops)
				if (FDrops.TryGetValue(key, out drop)) return drop;
			int size = (int)Math.Ceiling(f.Size) * 3 + 8;
			using (var probe = new Font(f.FontFamily, f.Size, style, GraphicsUnit.Pixel))
			using (var b = new Bitmap(size, size))
			using (var g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
				g.DrawString("H", probe, Brushes.Black, 0, 0, Fmt);
				int bottom = 0;
				for (int y = 0; y < size; y++)
					for (int x = 0; x < size; x++)
						if (b.GetPixel(x, y).R < 128) { bottom = y + 1; break; }
				drop = bottom - Ascent(probe);
			}
			lock (FDrops) FDrops[key] = drop;
			return drop;
		}

		/// <summary>How many leading characters of s fit in maxExtent pixels.</summary>
		public static int Fit(GdiDC dc, string s, int maxExtent)
		{
			int lo = 0, hi = s.Length;
			while (lo < hi)
			{
				int mid = (lo + hi + 1) / 2;
				if (TextWidth(dc, s.Substring(0, mid)) <= maxExtent) lo = mid; else hi = mid - 1;
			}
			return lo;
		}

		/// <summary>Without DT_NOPREFIX, "&amp;&amp;" shows one '&amp;' and a single '&amp;' is dropped.</summary>
		static string StripPrefix(string s)
		{
			var b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '&') { if (i + 1 < s.Length && s[i + 1] == '&') { b.Append('&'); i++; } continue; }
				b.Append(s[i]);
			}
			return b.ToString();
		}

		const uint DT_CENTER = 1, DT_RIGHT = 2, DT_VCENTER = 4, DT_BOTTOM = 8, DT_WORDBREAK = 0x10, DT_SINGLELINE = 0x20,
			DT_NOCLIP = 0x100, DT_CALCRECT = 0x400, DT_NOPREFIX = 0x800, DT_END_ELLIPSIS = 0x8000;

		/// <summary>DrawText: measures (DT_CALCRECT) or draws text in r; returns the text height.</summary>
		public static int DrawText(uint hdc, string s, int count, ref TRect r, uint fmt)
		{
			GdiDC dc = DC(hdc);
			s = s ?? "";
			if (count >= 0 && count < s.Length) s = s.Substring(0, count);
			if ((fmt & DT_NOPREFIX) == 0) s = StripPrefix(s);
			int lh = LineHeight(dc);
			var lines = new List<string>();
			if ((fmt & DT_SINGLELINE) != 0) lines.Add(s.Replace("\r", "").Replace("\n", ""));
			else
				foreach (string para in s.Replace("\r\n", "\n").Split('\n'))
				{
					if ((fmt & DT_WORDBREAK) == 0) { lines.Add(para); continue; }
					string rest = para;
					do
					{
						int n = Fit(dc, rest, r.Right - r.Left);
						if (n < rest.Length)
						{
							int sp = rest.LastIndexOf(' ', Math.Max(0, n - 1), n);
							if (sp > 0) n = sp + 1; else if (n == 0) n = 1;
						}
						lines.Add(rest.Substring(0, n).TrimEnd(' '));
						rest = rest.Substring(n);
					} while (rest.Length > 0);
				}
			int width = 0;
			foreach (string l in lines) width = Math.Max(width, TextWidth(dc, l));
			int height = lh * lines.Count;
			if ((fmt & DT_CALCRECT) != 0)
			{
				r.Right = r.Left + width;
				r.Bottom = r.Top + height;
				return height;
			}
			int y = r.Top;
			if ((fmt & DT_SINGLELINE) != 0 && (fmt & DT_BOTTOM) != 0) y = r.Bottom - height;
			else if ((fmt & DT_SINGLELINE) != 0 && (fmt & DT_VCENTER) != 0) y = r.Top + (r.Bottom - r.Top - height) / 2;
			Font font = FontOf(dc);
			int drop = Drop(font);
			GraphicsState saved = dc.G.Save();
			try
			{
				if ((fmt & DT_NOCLIP) == 0) dc.G.IntersectClip(ToRectangle(r));
				int esc = Escapement(dc);
				using (var brush = new SolidBrush(ToColor(dc.TextColor)))
					foreach (string l0 in lines)
					{
						string l = l0;
						if ((fmt & DT_END_ELLIPSIS) != 0 && TextWidth(dc, l) > r.Right - r.Left)
						{
							int n = Fit(dc, l, r.Right - r.Left - TextWidth(dc, "..."));
							l = l.Substring(0, n) + "...";
						}
						int w = TextWidth(dc, l);
						int x = (fmt & DT_CENTER) != 0 ? r.Left + (r.Right - r.Left - w) / 2 : (fmt & DT_RIGHT) != 0 ? r.Right - w : r.Left;
						if (dc.BkMode == 2)
							using (var bk = new SolidBrush(ToColor(dc.BkColor))) dc.G.FillRectangle(bk, x, y, w, lh);
						if (esc != 0)
						{
							GraphicsState st = dc.G.Save();
							dc.G.TranslateTransform(x, y);
							dc.G.RotateTransform(-esc / 10f);
							dc.G.DrawString(l, font, brush, 0, -drop, Fmt);
							dc.G.Restore(st);
						}
						else dc.G.DrawString(l, font, brush, x, y - drop, Fmt);
						// Small underlined fonts lose their underline in libgdiplus, so it is drawn here,
						// on the row under the baseline.
						if (font.Underline && esc == 0)
						{
							int baseline = y + Ascent(font);
							using (var pen = new Pen(ToColor(dc.TextColor))) dc.G.DrawLine(pen, x, baseline, x + w - 1, baseline);
						}
						y += lh;
					}
			}
			finally { dc.G.Restore(saved); }
			return height;
		}
	}
}
