/*
 * Implements a modal form for editing HTML-like markup in a memo, with a live preview control
 * beside it. Toolbar handlers wrap the current selection in tag pairs or remove them. HasTags
 * decides whether the caret sits inside a pair by looking back for a start tag and forward for its
 * end tag. InsertTags, RemoveTags and ChangeTagProp rewrite the whole memo text and then restore
 * the selection. UpdateButtons mirrors the tags around the caret into the toggle buttons after
 * each key release or mouse press. A list of field names owned by the form feeds a popup menu that
 * inserts field tags.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace htmlprop
{
#region Unit htmlprop
[Borland.Delphi.TUnitName("htmlprop")]
public partial class Thtmleditor : Borland.Vcl.TForm
{
	
    public Borland.Vcl.TToolBar ToolBar1;
    public Borland.Vcl.TComboBox Fontname;
    public Borland.Vcl.TComboBox FontSize;
    public Borland.Vcl.TToolButton BoldButton;
    public Borland.Vcl.TToolButton ItalicButton;
    public Borland.Vcl.TToolButton UnderlineButton;
    public Borland.Vcl.TToolButton LeftAlign;
    public Borland.Vcl.TToolButton CenterAlign;
    public Borland.Vcl.TToolButton RightAlign;
    public Borland.Vcl.TToolButton URLButton;
    public Borland.Vcl.TToolButton ToolButton1;
    public Borland.Vcl.TToolButton Superscript;
    public Borland.Vcl.TToolButton Subscript;
    public Borland.Vcl.TToolButton ToolButton2;
    public Borland.Vcl.TToolButton ToolButton3;
    public Borland.Vcl.TImageList ImageList1;
    public Borland.Vcl.TColorDialog ColorDialog1;
    public Borland.Vcl.TMemo Memo1;
    public Borland.Vcl.TSplitter Splitter1;
    /// <summary>
    /// Preview control; it receives the memo's lines while ToolButton9 is down.
    /// </summary>
    public HTMLText.THTMLStaticText HTMLStaticText1;
    public Borland.Vcl.TStatusBar StatusBar1;
    public Borland.Vcl.TToolButton ToolButton4;
    public Borland.Vcl.TToolButton ToolButton5;
    public Borland.Vcl.TToolButton ToolButton6;
    public Borland.Vcl.TToolButton ListButton;
    public Borland.Vcl.TToolButton ToolButton8;
    public Borland.Vcl.TToolButton dbfields;
    public Borland.Vcl.TPopupMenu PopupMenu1;
    public Borland.Vcl.TMenuItem Test1;
    public Borland.Vcl.TMenuItem N11;
    public Borland.Vcl.TMenuItem N21;
    public Borland.Vcl.TMenuItem N31;
    public Borland.Vcl.TMenuItem N441;
    public Borland.Vcl.TToolButton ToolButton7;
    public Borland.Vcl.TToolButton AcceptBtn;
    public Borland.Vcl.TToolButton CancelBtn;
    public Borland.Vcl.TToolButton ToolButton9;
    /// <summary>
    /// Created in the constructor and freed in Destroy. The FieldNames getter hands out this list
    /// itself, so callers can fill it in place.
    /// </summary>
    internal Borland.Vcl.TStringList fFieldNames;
	
    /// <summary>
    /// Keeps the preview in step with typing only while ToolButton9 is down; otherwise the preview
    /// keeps its last content.
    /// </summary>
    public void Memo1Change(object Sender) {
        if (ToolButton9.Down)
            HTMLStaticText1.HTMLText.Assign(Memo1.Lines);
    }
    
    /// <summary>
    /// Same toggle pattern as the other style buttons: if the caret is already inside a B pair, the
    /// pair is removed; otherwise the selection is wrapped.
    /// </summary>
    public void BoldButtonClick(object Sender) {
        if (!HasTags("<B>", "</B>"))
            InsertTags("<B>", "</B>");
        else
            RemoveTags("<B>", "</B>");
    }
    
    public void ItalicButtonClick(object Sender) {
        if (!HasTags("<I>", "</I>"))
            InsertTags("<I>", "</I>");
        else
            RemoveTags("<I>", "</I>");
    }
    
    public void FormCreate(object Sender) {
        GetFontNames();
    }
    
    /// <summary>
    /// Sets the text colour. ColorToRGB gives red in the low byte, and the swap moves red to the
    /// top byte so the hex reads as #RRGGBB. For example, pure red 0x0000FF becomes 0xFF0000, which
    /// IntToHex pads to FF0000. If a FONT start tag already encloses the caret, its color attribute
    /// is replaced instead of a second FONT pair being added.
    /// </summary>
    public void ToolButton1Click(object Sender) {
        if (ColorDialog1.Execute()) {
            int c = Graphics.ColorToRGB(ColorDialog1.Color);
            c = ((c & 0xFF0000) >> 16 | ((c & 0xFF) << 16) | (c & 0xFF00));
            if (HasTags("<FONT ", "</FONT>"))
                ChangeTagProp("<FONT ", "</FONT>", "color", "#" + SysUtils.IntToHex(c, 6));
            else
                InsertTags("<FONT color=\"" + "#" + SysUtils.IntToHex(c, 6) + "\">", "</FONT>");
        }
    }
    
    public void UnderlineButtonClick(object Sender) {
        if (!HasTags("<U>", "</U>"))
            InsertTags("<U>", "</U>");
        else
            RemoveTags("<U>", "</U>");
    }
    
    /// <summary>
    /// Clears the other two alignments around the caret, then wraps the selection in a centred
    /// paragraph.
    /// </summary>
    public void CenterAlignClick(object Sender) {
        if (HasTags("<P align=\"right\">", "</P>"))
            RemoveTags("<P align=\"right\">", "</P>");
        
        if (HasTags("<P align=\"left\">", "</P>"))
            RemoveTags("<P align=\"left\">", "</P>");
        
        InsertTags("<P align=\"center\">", "</P>");
    }
    
    public void RightAlignClick(object Sender) {
        if (HasTags("<P align=\"center\">", "</P>"))
            RemoveTags("<P align=\"center\">", "</P>");
        
        if (HasTags("<P align=\"left\">", "</P>"))
            RemoveTags("<P align=\"left\">", "</P>");
        
        InsertTags("<P align=\"right\">", "</P>");
    }
    
    /// <summary>
    /// Applies the selected face, then returns focus to the memo so typing continues at the same
    /// selection.
    /// </summary>
    public void FontnameChange(object Sender) {
        if (HasTags("<FONT ", "</FONT>"))
            ChangeTagProp("<FONT ", "</FONT>", "face", Fontname.Items.get_Strings(Fontname.ItemIndex));
        else
            InsertTags("<FONT face=\"" + Fontname.Items.get_Strings(Fontname.ItemIndex) + "\">", "</FONT>");
        
        Memo1.SetFocus();
    }
    
    /// <summary>
    /// Removes an enclosing anchor, or else asks for a value and wraps the selection in an A tag.
    /// Cancelling the prompt inserts nothing. The value is placed between quotes unchanged.
    /// </summary>
    public void URLButtonClick(object Sender) {
        string s = "";
        if (HasTags("<A ", "</A>"))
            RemoveTags("<A ", "</A>");
        else
            if (Dialogs.InputQuery("Anchor", "Anchor value", ref s))
                InsertTags("<A href=\"" + s + "\">", "</A>");
        
        Memo1.SetFocus();
    }
    
    public void SuperscriptClick(object Sender) {
        if (!HasTags("<SUP>", "</SUP>"))
            InsertTags("<SUP>", "</SUP>");
        else
            RemoveTags("<SUP>", "</SUP>");
    }
    
    public void SubscriptClick(object Sender) {
        if (!HasTags("<SUB>", "</SUB>"))
            InsertTags("<SUB>", "</SUB>");
        else
            RemoveTags("<SUB>", "</SUB>");
    }
    
    /// <summary>
    /// Hovering a link in the preview shows its anchor in the status bar; the exit handler below
    /// clears it.
    /// </summary>
    public void HTMLStaticText1AnchorEnter(object Sender, string Anchor) {
        StatusBar1.SimpleText = Anchor;
    }
    
    public void HTMLStaticText1AnchorExit(object Sender, string Anchor) {
        StatusBar1.SimpleText = "";
    }
    
    /// <summary>
    /// Key release and mouse press both resync the toggle buttons with the caret's new position.
    /// </summary>
    public void Memo1KeyUp(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift) {
        UpdateButtons();
    }
    
    /// <summary>
    /// An empty end tag makes InsertTags add only the start tag at the caret.
    /// </summary>
    public void ToolButton2Click(object Sender) {
        InsertTags("<BR>", "");
    }
    
    public void Memo1MouseDown(object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
        UpdateButtons();
    }
    
    public void LeftAlignClick(object Sender) {
        if (HasTags("<P align=\"right\">", "</P>"))
            RemoveTags("<P align=\"right\">", "</P>");
        
        if (HasTags("<P align=\"center\">", "</P>"))
            RemoveTags("<P align=\"center\">", "</P>");
        
        InsertTags("<P align=\"left\">", "</P>");
    }
    
    public void FontSizeChange(object Sender) {
        if (HasTags("<FONT ", "</FONT>"))
            ChangeTagProp("<FONT ", "</FONT>", "size", FontSize.Items.get_Strings(FontSize.ItemIndex));
        else
            InsertTags("<FONT size=\"" + FontSize.Items.get_Strings(FontSize.ItemIndex) + "\">", "</FONT>");
        
        Memo1.SetFocus();
    }
    
    /// <summary>
    /// Sets the background colour, using the same byte swap and FONT reuse as ToolButton1Click but
    /// on the bgcolor attribute.
    /// </summary>
    public void ToolButton3Click(object Sender) {
        if (ColorDialog1.Execute()) {
            int c = Graphics.ColorToRGB(ColorDialog1.Color);
            c = ((c & 0xFF0000) >> 16 | ((c & 0xFF) << 16) | (c & 0xFF00));
            if (HasTags("<FONT ", "</FONT>"))
                ChangeTagProp("<FONT ", "</FONT>", "bgcolor", "#" + SysUtils.IntToHex(c, 6));
            else
                InsertTags("<FONT bgcolor=\"" + "#" + SysUtils.IntToHex(c, 6) + "\">", "</FONT>");
        }
    }
    
    /// <summary>
    /// Inserts a single IND tag. The prompt starts at 0, and cancelling it inserts nothing.
    /// </summary>
    public void ToolButton5Click(object Sender) {
        string s = "0";
        if (Dialogs.InputQuery("Set indent", "Indent value", ref s))
            InsertTags("<IND x=\"" + s + "\">", "");
    }
    
    /// <summary>
    /// Inserts a single IMG tag with the typed reference. Cancelling the prompt inserts nothing.
    /// </summary>
    public void ToolButton4Click(object Sender) {
        string s = "0";
        if (Dialogs.InputQuery("Image", "Image reference", ref s))
            InsertTags("<IMG src=\"" + s + "\">", "");
    }
    
    public void ToolButton6Click(object Sender) {
        if (!HasTags("<BLINK>", "</BLINK>"))
            InsertTags("<BLINK>", "</BLINK>");
        else
            RemoveTags("<BLINK>", "</BLINK>");
    }
    
    /// <summary>
    /// With no selection, a single LI marker is inserted at the caret; with a selection, the UL
    /// pair is toggled.
    /// </summary>
    public void ListButtonClick(object Sender) {
        if (Memo1.SelLength == 0)
            InsertTags("<LI>", "");
        else
            if (!HasTags("<UL>", "</UL>"))
            InsertTags("<UL>", "</UL>");
        else
            RemoveTags("<UL>", "</UL>");
    }
    
    public void ToolButton8Click(object Sender) {
        if (!HasTags("<SHAD>", "</SHAD>"))
            InsertTags("<SHAD>", "</SHAD>");
        else
            RemoveTags("<SHAD>", "</SHAD>");
    }
    
    /// <summary>
    /// Rebuilds the popup on every click. Freeing item 0 removes it from the menu, so the loop ends
    /// when the menu is empty. One item is added per field name, all sharing PopupClick. The menu
    /// opens at the button's bottom-left corner, converted to screen coordinates.
    /// </summary>
    public void dbfieldsClick(object Sender) {
        int j;
        while (PopupMenu1.Items.Count > 0)
             PopupMenu1.Items.get_Items(0).Free();
        Borland.Vcl.TMenuItem I;
        
        int stop1 = fFieldNames.Count;
        for (j = 1; j <= stop1; j ++) {
            I = new Borland.Vcl.TMenuItem(this);
            I.Caption = fFieldNames.get_Strings(j - 1);
            I.OnClick = PopupClick;
            PopupMenu1.Items.Add(I);
        }
        Borland.Vcl.TPoint P = ClientToScreen(Types.Point(dbfields.Left, dbfields.Top + dbfields.Height));
        PopupMenu1.Popup(P.X, P.Y);
    }
    
    /// <summary>
    /// Drops every &amp; from the caption, since menu captions can carry accelerator markers, then
    /// inserts the field as a single tag. For example, the caption Cust&amp;Name gives
    /// &lt;#CustName&gt;.
    /// </summary>
    public void PopupClick(object Sender) {
        string s = ((Borland.Vcl.TMenuItem)Sender).Caption;
        while (Borland.Delphi.Units.System.Pos("&", s) > 0)
             Borland.Delphi.Units.System.Delete(ref s, Borland.Delphi.Units.System.Pos("&", s), 1);
        InsertTags("<#" + s + ">", "");
    }
    
    /// <summary>
    /// Setting ModalResult closes the modal form; the property editor writes back only on mrOk.
    /// </summary>
    public void AcceptBtnClick(object Sender) {
        this.ModalResult = Borland.Vcl.TModalResult.mrOk;
    }
    
    public void CancelBtnClick(object Sender) {
        this.ModalResult = Borland.Vcl.TModalResult.mrCancel;
    }
    
    /// <summary>
    /// Turning the preview button on copies the memo into the preview at once; turning it off
    /// leaves the last preview in place.
    /// </summary>
    public void ToolButton9Click(object Sender) {
        if (((Borland.Vcl.TToolButton)Sender).Down)
            HTMLStaticText1.HTMLText.Assign(Memo1.Lines);
    }
    
    /// <summary>
    /// Fills the face list from the screen's installed fonts, sorted, and selects the first face
    /// and the first size.
    /// </summary>
    internal void GetFontNames()
    {
        uint DC = Borland.Vcl.Units.Windows.GetDC(0);
        Borland.Vcl.Units.Windows.ReleaseDC(0, DC);
        Fontname.Items.Assign(Forms.Screen.Fonts);
        Fontname.Sorted = true;
        Fontname.ItemIndex = 0;
        FontSize.ItemIndex = 0;
    }
    
    /// <summary>
    /// Copies the list's contents, so the caller keeps ownership of the list it passes.
    /// </summary>
    internal void SetFieldNames([In] Borland.Vcl.TStringList Value)
    {
        fFieldNames.Assign(Value);
    }
    
    public Thtmleditor(System.ComponentModel.Component aOwner) : base(aOwner)
{
        
        fFieldNames = new Borland.Vcl.TStringList();
    }
    
    /// <summary>
    /// Disposed_ makes a second Destroy call do nothing, so the field list is freed only once.
    /// </summary>
    public override void Destroy()
    {
        if (!Disposed_)
        {
            fFieldNames.Free();
            base.Destroy();
            Disposed_ = true;
        }
    }
    bool Disposed_;
    
    /// <summary>
    /// Memo positions are 0-based and Delphi string positions are 1-based, hence the +1 and -1. The
    /// end tag goes after the selected text, which has moved right by the start tag's length.
    /// SelLength is read before the text is written back, so it still holds the original length.
    /// Example: in abc with b selected (start 1, length 1), &lt;B&gt; at position 2 gives
    /// a&lt;B&gt;bc, and &lt;/B&gt; at 2+1+3=6 gives a&lt;B&gt;b&lt;/B&gt;c. The selection then
    /// starts at 4, so b stays selected.
    /// </summary>
    public void InsertTags(string starttag, string endtag)
    {
        int ss = Memo1.SelStart + 1;
        int l = Memo1.SelLength;
        string s = Memo1.Lines.Text;
        Borland.Delphi.Units.System.Insert(starttag, ref s, ss);
        Borland.Delphi.Units.System.Insert(endtag, ref s, ss + Memo1.SelLength + (starttag != null ? starttag.Length : 0));
        Memo1.Lines.Text = s;
        Memo1.SelStart = ss - 1 + (starttag != null ? starttag.Length : 0);
        Memo1.SelLength = l;
    }
    
    /// <summary>
    /// True when both scans agree: ScanBackward finds the start tag before the caret and
    /// ScanForward finds the end tag after it.
    /// </summary>
    public bool HasTags(string starttag, string endtag)
    {
        return ScanBackward(starttag, endtag) && ScanForward(starttag, endtag);
    }
    
    /// <summary>
    /// Every caller in this form calls it only after HasTags reported the pair around the caret.
    /// The backward scan stops at the first position where the start tag's PosFrom result exceeds
    /// the end tag's, and the start tag is deleted there. For an open start tag without '&gt;',
    /// such as '&lt;A ', the attribute text up to its '&gt;' goes too. The end tag is then removed,
    /// and the caret moves back by the start tag's length.
    /// </summary>
    public void RemoveTags(string starttag, string endtag)
    {
        int curpos = Memo1.SelStart;
        int sl = Memo1.SelLength;
        string s = Memo1.Lines.Text;
        s = Borland.Delphi.Units.System.Copy(s, 1, curpos);
        int pos = curpos;
        if (curpos >= 1)
        {
            
            int stop1 = 1;
            for (; curpos >= stop1; curpos --) {
                if (htmlprop.Units.htmlprop.PosFrom(curpos, starttag, s) > htmlprop.Units.htmlprop.PosFrom(curpos, endtag, s))
                {
                    s = Memo1.Lines.Text;
                    Borland.Delphi.Units.System.Delete(ref s, curpos, starttag != null ? starttag.Length : 0);
                    if (Borland.Delphi.Units.System.Pos(">", starttag) != 0)
                        break;
                    else
                        Borland.Delphi.Units.System.Delete(ref s, curpos, htmlprop.Units.htmlprop.PosFrom(curpos, ">", s));
                    break;
                }
            }
        }
        Borland.Delphi.Units.System.Delete(ref s, htmlprop.Units.htmlprop.PosFrom(curpos, endtag, s) + curpos - 1, endtag != null ? endtag.Length : 0);
        Memo1.Lines.Text = s;
        Memo1.SelStart = pos - (starttag != null ? starttag.Length : 0);
        Memo1.SelLength = sl;
    }
    
    /// <summary>
    /// Looks only at the text from the caret on, and treats an IPos result of 0 as not found.
    /// Returns true when an end tag follows and either no start tag follows or the end tag comes
    /// first. For example, with x&lt;/B&gt; &lt;B&gt;y after the caret, &lt;/B&gt; comes before
    /// &lt;B&gt;, so the result is true.
    /// </summary>
    public bool ScanForward(string starttag, string endtag)
    {
        int c;
        int c1;
        bool ret;
        string s;
        int cp = Memo1.SelStart + 1;
        s = Memo1.Lines.Text;
        s = Borland.Delphi.Units.System.Copy(s, cp, s != null ? s.Length : 0);
        c = htmlprop.Units.htmlprop.IPos(starttag, s);
        c1 = htmlprop.Units.htmlprop.IPos(endtag, s);
        ret = false;
        if (c == 0 && c1 > 0)
            ret = true;
        if (c > 0 && c1 > 0)
        {
            if (c1 < c)
                ret = true;
        }
        return ret;
    }
    
    /// <summary>
    /// Looks only at the text before the caret, walking back to position 1 and stopping at the
    /// first position where PosFrom places the start tag after the end tag. For a start tag without
    /// '&gt;', such as '&lt;FONT ', that text must also contain a '&gt;'; with a complete tag, any
    /// match is enough. With the caret at 0 the result is false.
    /// </summary>
    public bool ScanBackward(string starttag, string endtag)
    {
        int cp = Memo1.SelStart;
        bool ret;
        string s;
        s = Memo1.Lines.Text;
        s = Borland.Delphi.Units.System.Copy(s, 1, cp);
        ret = false;
        if (cp >= 1)
        {
            
            int stop1 = 1;
            for (; cp >= stop1; cp --) {
                if (htmlprop.Units.htmlprop.PosFrom(cp, starttag, s) > htmlprop.Units.htmlprop.PosFrom(cp, endtag, s))
                {
                    if (Borland.Delphi.Units.System.Pos(">", starttag) == 0)
                        ret = Borland.Delphi.Units.System.Pos(">", s) != 0 ? true : false;
                    else
                        ret = true;
                    break;
                }
            }
        }
        return ret;
    }
    
    /// <summary>
    /// Every call in this form passes the FONT pair. It finds the enclosing start tag with the same
    /// backward scan, then takes the tag text up to '&gt;'. If ' propname' occurs in that text, c++
    /// skips the space, and the name and its quoted value are deleted. The new propname="propval"
    /// is then inserted right after the start tag. For example, &lt;FONT size="2"&gt; with color
    /// #FF0000 becomes &lt;FONT color="#FF0000" size="2"&gt;.
    /// </summary>
    public void ChangeTagProp(string starttag, string endtag, string propname, string propval)
    {
        int cp = Memo1.SelStart;
        int c;
        string s;
        int sl = Memo1.SelLength;
        int cppos;
        s = Memo1.Lines.Text;
        int oldlength = s != null ? s.Length : 0;
        cppos = cp;
        s = Borland.Delphi.Units.System.Copy(s, 1, cp);
        string tagtext = starttag;
        if (cp >= 1)
        {
            
            int stop1 = 1;
            for (; cp >= stop1; cp --) {
                if (htmlprop.Units.htmlprop.PosFrom(cp, starttag, s) > htmlprop.Units.htmlprop.PosFrom(cp, endtag, s))
                {
                    s = Memo1.Lines.Text;
                    tagtext = Borland.Delphi.Units.System.Copy(s, cp, htmlprop.Units.htmlprop.PosFrom(cp, ">", s));
                    c = htmlprop.Units.htmlprop.IPos(" " + propname, tagtext);
                    if (c > 0)
                    {
                        c++;
                        Borland.Delphi.Units.System.Delete(ref s, (cp + c - 1), propname != null ? propname.Length : 0);
                        Borland.Delphi.Units.System.Delete(ref s, (cp + c - 1), htmlprop.Units.htmlprop.PosFrom(cp + c, "\"", s) + 1);
                        Borland.Delphi.Units.System.Delete(ref s, (cp + c - 1), htmlprop.Units.htmlprop.PosFrom(cp + c, "\"", s) + 1);
                    }
                    Borland.Delphi.Units.System.Insert(propname + "=\"" + propval + "\" ", ref s, cp + (starttag != null ? starttag.Length : 0));
                    break;
                }
            }
        }
        Memo1.Lines.Text = s;
        // Shifts the caret by the change in total text length, so the selection keeps pointing at
        // the same text.
        Memo1.SelStart = cppos + (s != null ? s.Length : 0) - oldlength;
        Memo1.SelLength = sl;
    }
    
    /// <summary>
    /// Sets each toggle button down when its tag pair encloses the caret.
    /// </summary>
    public void UpdateButtons()
    {
        BoldButton.Down = HasTags("<B>", "</B>");
        ItalicButton.Down = HasTags("<I>", "</I>");
        UnderlineButton.Down = HasTags("<U>", "</U>");
        LeftAlign.Down = HasTags("<P align=\"right\">", "</P>") || HasTags("<P align=\"center\">", "</P>") ? false : true;
        RightAlign.Down = HasTags("<P align=\"right\">", "</P>");
        CenterAlign.Down = HasTags("<P align=\"center\">", "</P>");
        LeftAlign.Down = HasTags("<P align=\"left\">", "</P>");
        URLButton.Down = HasTags("<A ", "</A>");
        Superscript.Down = HasTags("<SUP>", "</SUP>");
        Subscript.Down = HasTags("<SUB>", "</SUB>");
        ListButton.Down = HasTags("<UL>", "</UL>");
    }
    
    
    /// <summary>
    /// Hidden from the designer. The getter returns the owned list itself, while the setter copies
    /// into it.
    /// </summary>
    [Browsable(false)]
    public Borland.Vcl.TStringList FieldNames
    {
	get { return fFieldNames; }
	[param: In]set { SetFieldNames(value);
	}
    }
    
    /// <summary>
    /// Joins the memo lines with no separator between them, so lines a and b give ab. With no lines
    /// it returns an empty string.
    /// </summary>
    public string GetHTMLString()
    {
        string result;
        int i;
        result = "";
        
        int stop1 = Memo1.Lines.Count;
        for (i = 1; i <= stop1; i ++)
            result = result + Memo1.Lines.get_Strings(i - 1);
        return result;
    }

    /// <summary>
    /// Forces the unit's class constructor to run before this form type is used.
    /// </summary>
    static Thtmleditor()
    {
        RuntimeHelpers.RunClassConstructor(typeof(htmlprop.Units.htmlprop).TypeHandle);
    }
    [Borland.Delphi.TIdentifier("CreateNew")]public Thtmleditor(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]  int Dummy, [In, DefaultParameterValue(default(Borland.Vcl.TmssCreateMode))]  Borland.Vcl.TmssCreateMode AState) : base(AOwner, Dummy, AState) {}
}
#endregion


}
