/*
 * Checks the design-time side of the package: registration fills the palette and the editor
 * registries, the component and property editors open the Thtmleditor dialog and write its memo
 * back, and the dialog's view and buttons edit the memo's HTML. The static constructor registers
 * once for the whole class, so every test sees the registries filled. Modal dialogs are driven
 * through WhenShown, which has to be set up before the call that shows them, because that call
 * blocks until the dialog closes.
 */
using System;
using System.Reflection;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Design.Units;
using Borland.Vcl.Units;
using HTMLText;
using htmlde;
using htmlprop;
using Xunit;

namespace HTMLStaticTextPkgD2005.Tests
{
	/// <summary>The design-time part: registration, the component and property editors, the editor dialog's view and buttons.</summary>
	public class DesignTests
	{
		static DesignTests() { htmstreg.Units.htmstreg.Register(); PictureContainerReg.Units.PictureContainerReg.Register(); }

		/// <summary>Runs act on the HTML editor dialog once it shows modally (as a user would, from the message loop).</summary>
		static void WhenShown(Action<Thtmleditor> act)
		{
			// The 100 ms timer ticks from the message loop that the modal dialog runs, so act gets
			// the dialog while the showing call is still blocked; the timer is disposed on the
			// first tick that finds the dialog, so act runs only once.
			var t = new System.Windows.Forms.Timer { Interval = 100 };
			t.Tick += (s, e) => { if (Forms.Screen.ActiveForm is Thtmleditor ed) { t.Dispose(); act(ed); } };
			t.Start();
		}

		static Thtmleditor Editor(string text, int selStart, int selLength)
		{
			// The dialog is built but not shown; selStart and selLength are character offsets into
			// the memo, so 4 and 3 on "abc def" select "def".
			var ed = new Thtmleditor(null);
			ed.Memo1.Lines.Text = text;
			ed.Memo1.SelStart = selStart;
			ed.Memo1.SelLength = selLength;
			return ed;
		}

		[Fact]
		public void RegisterPutsTheControlsOnThePaletteAndTheEditorsInTheRegistries()
		{
			var page = Classes.Palette["BRIRENEX HTML"];
			Assert.Contains(page, c => c.InstanceType == typeof(THTMLStaticText));
			Assert.Contains(page, c => c.InstanceType == typeof(PictureContainer.TPictureContainer));
			var text = new THTMLStaticText(null);
			var d = new TFormDesigner(null);
			Assert.IsType<THTMLDefaultEditor>(DesignIntf.GetComponentEditor(text, d));
			Assert.IsType<THTMLTextProperty>(DesignIntf.GetPropertyEditor(text, "HTMLText", d));
			Assert.IsType<TPropertyEditor>(DesignIntf.GetPropertyEditor(text, "Hint", d));
		}

		[Fact]
		public void ComponentEditorEditOpensTheHTMLTextEditorAndAcceptWritesTheLinesBack()
		{
			var text = new THTMLStaticText(null) { URLColor = TColor.clGreen };
			text.HTMLText.Text = "one\r\ntwo";
			var d = new TFormDesigner(null);
			TComponentEditor editor = DesignIntf.GetComponentEditor(text, d);
			Assert.Equal(new[] { "HTML Editor", "About" }, new[] { editor.GetVerb(0), editor.GetVerb(1) });
			TColor previewUrl = TColor.clNone;
			WhenShown(ed => { previewUrl = ed.HTMLStaticText1.URLColor; ed.Memo1.Lines.Add("three"); ed.AcceptBtn.Click(); });
			editor.Edit();
			Assert.Equal(TColor.clGreen, previewUrl);
			// The accepted lines come back with a line break after each, the added "three"
			// included.
			Assert.Equal("one\r\ntwo\r\nthree\r\n", text.HTMLText.Text);
			Assert.Equal(1, d.ModifiedCount);
		}

		[Fact]
		public void StringPropertyEditorJoinsTheLinesOnAcceptAndLeavesTheValueOnCancel()
		{
			DesignIntf.RegisterPropertyEditor(typeof(string), THTMLStaticText.MetaTHTMLStaticText.Instance, "Hint", THTMLStringProperty.MetaTHTMLStringProperty.Instance);
			var text = new THTMLStaticText(null) { Hint = "<b>a</b>" };
			var d = new TFormDesigner(null);
			TPropertyEditor prop = DesignIntf.GetPropertyEditor(text, "Hint", d);
			Assert.Equal("(HTMLString)", prop.GetValue());
			Assert.Equal(TPropertyAttributes.paDialog, prop.GetAttributes());
			WhenShown(ed => { ed.Memo1.Lines.Text = "x"; ed.CancelBtn.Click(); });
			prop.Edit();
			Assert.Equal("<b>a</b>", text.Hint);
			Assert.Equal(0, d.ModifiedCount);
			WhenShown(ed => { ed.Memo1.Lines.Add("<i>b</i>"); ed.AcceptBtn.Click(); });
			prop.Edit();
			// The memo opened with the current hint as its line, and Accept joins the lines with
			// nothing between them: "<b>a</b>" and the added "<i>b</i>" give "<b>a</b><i>b</i>".
			Assert.Equal("<b>a</b><i>b</i>", text.Hint);
			Assert.Equal(1, d.ModifiedCount);
		}

		[Fact]
		public void TheDialogsViewIsReadFromItsDfmWithFieldsFilledAndEventsHooked()
		{
			var ed = new Thtmleditor(null);
			// Each public field declared on Thtmleditor must have been set while the dialog's view
			// was read; the field name is the failure message.
			foreach (FieldInfo f in typeof(Thtmleditor).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				Assert.True(f.GetValue(ed) != null, f.Name);
			Assert.Same(ed.ToolBar1, ed.BoldButton.Parent);
			Assert.Same(ed, ed.Memo1.Parent);
			Assert.Same(ed.ImageList1, ed.ToolBar1.Images);
			Assert.Equal("BoldButtonClick", ed.BoldButton.get_OnClick().Method.Name);
			Assert.Equal("Memo1KeyUp", ed.Memo1.OnKeyUp.Method.Name);
			Assert.Equal("HTMLStaticText1AnchorEnter", ed.HTMLStaticText1.get_OnAnchorEnter().Method.Name);
			Assert.Equal(5, ed.PopupMenu1.Items.Count);
			Assert.False(ed.dbfields.Visible);
			Assert.True(ed.ToolButton9.Down);
			// OnCreate ran FormCreate: the font names are listed and the first size chosen.
			Assert.True(ed.Fontname.Items.Count > 0);
			Assert.Equal("8", ed.FontSize.Items[ed.FontSize.ItemIndex]);
		}

		[Fact]
		public void ButtonsWrapAndUnwrapTheSelectionAndThePreviewFollowsWhilePreviewIsDown()
		{
			var ed = Editor("abc def", 4, 3);
			ed.BoldButton.Click();
			Assert.Equal("abc <B>def</B>\r\n", ed.Memo1.Lines.Text);
			Assert.Equal("abc <B>def</B>", ed.HTMLStaticText1.HTMLText[0]);
			ed.UpdateButtons();
			Assert.True(ed.BoldButton.Down);
			ed.BoldButton.Click();
			Assert.Equal("abc def\r\n", ed.Memo1.Lines.Text);
			// ToolButton9 starts down; clicking it stops the preview from following the memo, so
			// after the list button the preview still shows "abc def" from before.
			ed.ToolButton9.Click();
			ed.ListButton.Click();
			Assert.Equal("abc <UL>def</UL>\r\n", ed.Memo1.Lines.Text);
			Assert.Equal("abc def", ed.HTMLStaticText1.HTMLText[0]);
		}

		[Fact]
		public void FontSizeReplacesTheSizeOfTheEnclosingFontTag()
		{
			// Offset 16 lies inside "abc", one past the 15 characters of the opening tag; item 4
			// of the size list, whose item 0 is "8", is "12", which replaces the 8 in that tag.
			var ed = Editor("<FONT size=\"8\">abc</FONT>", 16, 1);
			ed.FontSize.ItemIndex = 4;
			ed.FontSizeChange(ed.FontSize);
			Assert.Equal("<FONT size=\"12\" >abc</FONT>\r\n", ed.Memo1.Lines.Text);
		}

		[Fact]
		public void LinkButtonAsksForTheAnchorAndWrapsTheSelection()
		{
			var ed = Editor("abc def", 0, 3);
			ed.Show();
			// The timer finds the prompt the link button opens as a visible form with an accept
			// button, puts "x.htm" in each of its text boxes and accepts, while URLButton.Click
			// waits for it.
			var t = new System.Windows.Forms.Timer { Interval = 100 };
			t.Tick += (s, e) =>
			{
				foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
				{
					if (f.AcceptButton == null || !f.Visible) continue;
					t.Dispose();
					foreach (System.Windows.Forms.Control c in f.Controls) if (c is System.Windows.Forms.TextBox box) box.Text = "x.htm";
					f.AcceptButton.PerformClick();
					return;
				}
			};
			t.Start();
			try
			{
				ed.URLButton.Click();
				Assert.Equal("<A href=\"x.htm\">abc</A> def\r\n", ed.Memo1.Lines.Text);
			}
			finally { ed.Close(); ed.Free(); }
		}
	}
}
