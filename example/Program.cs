// The example plays a VCL application's part: a form holding a THTMLStaticText, a THTMListBox,
// a TPictureContainer with a picture and a THTMLImage. Each OnAnchorClick writes what was
// clicked to standard output. Pass a picture file to show it (default: a generated PNG).
// With --design it plays Delphi's IDE instead (see Design).
using System;
using System.Linq;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Design.Units;
using Borland.Vcl.Units;
using htmlde;
using htmlprop;
using HTMLText;
using HTMListB;
using PictureContainer;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "--design") { Design(args.Length < 2 || args[1] != "manual"); return; }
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

	/// <summary>The IDE's part: registers the package, lists the palette, puts a THTMLStaticText on a form, runs its
	/// component editor's "HTML Editor" verb and the property editors of HTMLText and of Hint (THTMLStringProperty,
	/// registered here). Unless "manual" follows, a scripted user edits in each dialog and accepts it.</summary>
	static void Design(bool auto)
	{
		htmstreg.Units.htmstreg.Register();
		PictureContainerReg.Units.PictureContainerReg.Register();
		foreach (var page in Classes.Palette) Console.WriteLine("Palette page " + page.Key + ": " + string.Join(", ", page.Value.Select(c => c.InstanceType.Name)));
		var form = new TForm(null) { Caption = "Designed form", Width = 300, Height = 120 };
		var text = new THTMLStaticText(form) { Parent = form, Width = 280, Height = 100, URLColor = TColor.clGreen, Hint = "A <i>hint</i>" };
		text.HTMLText.Text = "Some <i>HTML</i> text with <a href=\"here\">a link</a>\r\nand a <font color=\"#C00000\">second</font> line";
		var designer = new TFormDesigner(form);
		TComponentEditor editor = DesignIntf.GetComponentEditor(text, designer);
		Console.WriteLine("Component editor " + editor.GetType().Name + ", verbs: " + string.Join(", ", Enumerable.Range(0, editor.GetVerbCount()).Select(editor.GetVerb)));
		if (auto) User("Some", 4000);
		editor.ExecuteVerb(0);
		Console.WriteLine("HTMLText after the HTML Editor verb: " + text.HTMLText.Text);
		TPropertyEditor prop = DesignIntf.GetPropertyEditor(text, "HTMLText", designer);
		Console.WriteLine(prop.GetType().Name + " " + prop.GetName() + " = " + prop.GetValue() + ", " + prop.GetAttributes());
		if (auto) User("text", 1000);
		prop.Edit();
		Console.WriteLine("HTMLText after its property editor: " + text.HTMLText.Text);
		DesignIntf.RegisterPropertyEditor(typeof(string), THTMLStaticText.MetaTHTMLStaticText.Instance, "Hint", THTMLStringProperty.MetaTHTMLStringProperty.Instance);
		prop = DesignIntf.GetPropertyEditor(text, "Hint", designer);
		Console.WriteLine(prop.GetType().Name + " " + prop.GetName() + " = " + prop.GetValue() + ", " + prop.GetAttributes());
		if (auto) User("hint", 1000);
		prop.Edit();
		Console.WriteLine("Hint after its property editor: " + text.Hint);
		Console.WriteLine("The designer was told of " + designer.ModifiedCount + " changes");
		if (!auto) editor.ExecuteVerb(1);
	}

	/// <summary>A scripted user for the next dialog: once it shows, selects word in the memo and clicks Bold, then after wait ms clicks Accept.</summary>
	static void User(string word, int wait)
	{
		var t = new System.Windows.Forms.Timer { Interval = 500 };
		bool edited = false;
		t.Tick += (s, e) =>
		{
			var ed = Forms.Screen.ActiveForm as Thtmleditor;
			if (ed == null) return;
			if (!edited) { ed.Memo1.SelStart = ed.Memo1.Lines.Text.IndexOf(word); ed.Memo1.SelLength = word.Length; ed.BoldButton.Click(); edited = true; t.Interval = wait; }
			else { t.Dispose(); ed.AcceptBtn.Click(); }
		};
		t.Start();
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
