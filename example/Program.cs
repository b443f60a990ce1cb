// The example plays a VCL application's part: a form holding a THTMLStaticText, a THTMListBox,
// a TPictureContainer with a picture and a THTMLImage. Each OnAnchorClick writes what was
// clicked to standard output. Pass a picture file to show it (default: a generated PNG).
using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using HTMLText;
using HTMListB;
using PictureContainer;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		string picture = args.Length > 0 ? args[0] : MakePicture();

		var form = new TForm(null) { Caption = "HTML components", Width = 520, Height = 340 };

		var text = new THTMLStaticText(form) { Parent = form, Left = 10, Top = 10, Width = 240, Height = 150 };
		text.BevelOuter = TBevelCut.bvRaised;
		text.BevelInner = TBevelCut.bvLowered;
		text.BevelWidth = (TBevelWidth)2;
		text.Color = TColor.clWhite;
		text.HTMLText.Text = "<b>Bold</b>, <i>italic</i> and <u>underlined</u> text<br>" +
			"<font color=\"#C00000\" size=\"12\">a red font</font>, <a href=\"details\">a link</a>, <a href=\"http://example.org\">a web link</a><br>" +
			"<ul><li>first<li><blink>blinking</blink></ul><img src=\"logo\"> a picture from the container<br>more<br>lines<br>below<br>and<br>further";
		text.OnAnchorClick += (s, a) => Console.WriteLine("THTMLStaticText anchor: " + a);
		text.OnAnchorEnter += (s, a) => Console.WriteLine("THTMLStaticText enter: " + a);
		text.OnAnchorExit += (s, a) => Console.WriteLine("THTMLStaticText exit");
		text.OnAnchorKeypress += (s, a) => Console.WriteLine("THTMLStaticText key on anchor: " + a);
		text.AnchorHint = true;
		text.ShowHint = true;
		text.Hover = true;
		text.HoverColor = TColor.clYellow;
		text.MiniScroll = true;
		text.AutoScroll = true;
		text.EnableBlink = true;

		var list = new THTMListBox(form) { Parent = form, Left = 260, Top = 10, Width = 240, Height = 150 };
		list.Items.Add("<b>First</b> item");
		list.Items.Add("Second item with <a href=\"two\">a link</a>");
		list.Items.Add("<font color=\"clblue\">Third</font> item<br>on two lines");
		list.Items.Add("<a href=\"http://example.org/\">web</a> <blink>blinking</blink> <img src=\"logo\">");
		list.ItemIndex = 1;
		list.OnAnchorClick += (s, i, a) => Console.WriteLine("THTMListBox anchor: item " + i + ", " + a);
		list.SetComponentStyle(AdvStyleIF.TTMSStyle.tsOffice2007Luna);
		list.ShowHint = list.AnchorHint = list.ItemHint = list.IncrLookup = list.EnableBlink = true;
		list.OnAnchorHint += (object s, int i, ref string a) => a = "item " + i + ": " + a;

		var container = new TPictureContainer(form);
		TPictureItem item = container.Items.Add();
		item.Name = "logo";
		item.Picture.LoadFromFile(picture);
		text.PictureContainer = container;
		list.PictureContainer = container;

		var image = new THTMLImage(form) { Parent = form, Left = 10, Top = 170, Width = 120, Height = 120 };
		image.HTMLPicture.LoadFromFile(picture);
		image.PicturePosition = TPicturePosition.bpCenter;

		Forms.Application.CreateForm(form);
		Forms.Application.Run();
	}

	/// <summary>A small PNG drawn here, so the example needs no file of its own.</summary>
	static string MakePicture()
	{
		string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "htmlexample.png");
		using (var b = new System.Drawing.Bitmap(48, 48))
		using (var g = System.Drawing.Graphics.FromImage(b))
		{
			g.Clear(System.Drawing.Color.LightSkyBlue);
			g.FillEllipse(System.Drawing.Brushes.OrangeRed, 8, 8, 32, 32);
			b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
		}
		return path;
	}
}
