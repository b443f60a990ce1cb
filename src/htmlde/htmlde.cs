/*
 * Provides design-time editing for an HTML text property. THTMLDefaultEditor adds two context-menu
 * verbs to the component and routes its default edit action to the property named HTMLTEXT.
 * THTMLTextProperty then opens a Thtmleditor form, seeds its memo and preview from matching
 * published properties of the first selected component, and writes the memo lines back only when
 * the form closes with OK. Both classes run the unit's class constructor before first use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.InteropServices;
using Borland.Vcl.Design;
using System.Runtime.CompilerServices;
namespace htmlde
{
#region Unit htmlde
[Borland.Delphi.TUnitName("htmlde")]
public partial class THTMLDefaultEditor : Borland.Vcl.Design.TDefaultEditor
{
	
    /// <summary>
    /// Called for each property of the component during the default edit. CompareText ignores case,
    /// so HTMLText or htmltext also match. Setting Continue to false stops the walk at that
    /// property, so its own Edit dialog is the one that opens.
    /// </summary>
    protected internal override void EditProperty([In] Borland.Vcl.Design.IProperty Prop, ref bool Continue)
    {
        string s;
        s = Prop.GetName();
        if (SysUtils.CompareText(s, "HTMLTEXT") == 0)
        {
	    Prop.Edit();
	    Continue = false;
        };
    }
    
    /// <summary>
    /// Indexes 0 and 1 match the cases in ExecuteVerb and the count of 2 from GetVerbCount; any
    /// other index yields an empty caption.
    /// </summary>
    public override string GetVerb(int index)
    {
        string result = "";
        switch(index) {
            case 0 :
		result = "HTML Editor";
			break;
            case 1 :
		result = "About";
			break;
        }
        return result;
    }
    
    public override int GetVerbCount()
    {
        return 2;
    }
    
    /// <summary>
    /// Verb 0 runs the inherited Edit, which reaches EditProperty above. Verb 1 shows an
    /// information box naming the component's class. The shifted mbOK value forms a button set that
    /// contains only OK.
    /// </summary>
    public override void ExecuteVerb(int Index)
    {
        string s = default(string);
        switch(Index) {
            case 0 :
		Edit();
			break;
            case 1 :
		Dialogs.MessageDlg(Borland.Delphi.TObjectHelper.ClassName(Component) + " for " + 
                              s + "\r\n\r\n" + "© 1999-2000 by Example Components" + 
                              "\r\n" + "http://www.components.example", 
                              Borland.Vcl.TMsgDlgType.mtInformation, 
                              (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 
                              0);
			break;
        }
    }
    /// <summary>
    /// Forces the unit's class constructor to run before this type is used.
    /// </summary>
    static THTMLDefaultEditor()
    {
        RuntimeHelpers.RunClassConstructor(typeof(htmlde.Units.htmlde).TypeHandle);
    }
    public THTMLDefaultEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : base(AComponent, ADesigner) {}
}

[Borland.Delphi.TUnitName("htmlde")]
public partial class THTMLTextProperty : Borland.Vcl.Design.TClassProperty
{
	
    /// <summary>
    /// paDialog makes the Object Inspector offer an ellipsis button, which calls Edit.
    /// </summary>
    public override Borland.Vcl.Design.TPropertyAttributes GetAttributes()
    {
        return Borland.Vcl.Design.TPropertyAttributes.paDialog;
    }

    /// <summary>
    /// Creates the editor form, copies the component's state into it and shows it modally. The
    /// finally block frees the form whatever the outcome, including an exception while copying.
    /// </summary>
    public override void Edit()
    {
        htmlprop.Thtmleditor form;
        System.Reflection.MemberInfo pinfo;
        form = new htmlprop.Thtmleditor(Forms.Application);
        try
        {
            // The property value is taken as a TStrings, and the memo gets a copy of its lines.
            form.Memo1.Lines.Assign(GetObjValue() as Borland.Vcl.TStrings);
            // Each optional property is looked up by name through RTTI on the first selected
            // component. When the component lacks it, GetPropInfo gives null and the preview keeps
            // its own setting, so one editor serves components with different property sets.
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "Font");
            if (pinfo != null)
            {
                form.HTMLStaticText1.Font.Assign(
                  TypInfo.GetObjectProp(GetComponent(0), pinfo, null) as Borland.Vcl.TFont);
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "Images");
            if (pinfo != null)
            {
                form.HTMLStaticText1.Images = 
                  TypInfo.GetObjectProp(GetComponent(0), pinfo, null) as Borland.Vcl.TImageList;
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "URLColor");
            if (pinfo != null)
            {
                form.HTMLStaticText1.URLColor = 
                  (Borland.Vcl.TColor) TypInfo.GetObjectProp(GetComponent(0), pinfo, null);
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "HoverColor");
            if (pinfo != null)
            {
                form.HTMLStaticText1.HoverColor = 
                  (Borland.Vcl.TColor) TypInfo.GetObjectProp(GetComponent(0), pinfo, null);
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "HoverFontColor");
            if (pinfo != null)
            {
                form.HTMLStaticText1.HoverFontColor = 
                  (Borland.Vcl.TColor) TypInfo.GetObjectProp(GetComponent(0), pinfo, null);
            }

            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "Hover");
            if (pinfo != null)
            {
                form.HTMLStaticText1.Hover = 
                  (bool) TypInfo.GetObjectProp(GetComponent(0), pinfo, null);
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "AnchorHint");
            if (pinfo != null)
            {
                form.HTMLStaticText1.AnchorHint = 
                  (bool) TypInfo.GetObjectProp(GetComponent(0), pinfo, null);
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "ShadowColor");
            if (pinfo != null)
            {
                form.HTMLStaticText1.ShadowColor = 
                  (Borland.Vcl.TColor) TypInfo.GetObjectProp(GetComponent(0), pinfo, null);
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "ShadowOffset");
            if (pinfo != null)
            {
                form.HTMLStaticText1.ShadowOffset = 
                  (int) TypInfo.GetObjectProp(GetComponent(0), pinfo, null);
            }
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "PictureContainer");
            if (pinfo != null)
            {
                form.HTMLStaticText1.PictureContainer = 
                  TypInfo.GetObjectProp(GetComponent(0), pinfo, null) as PictureContainer.TPictureContainer;
            }
            // A Datasource property reveals the field button even when it is empty. Field names
            // are filled only when both the source and its dataset are assigned.
            pinfo = TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(GetComponent(0)), "Datasource");
            if (pinfo != null)
            {
                form.dbfields.Visible = true;
                Borland.Vcl.TDataSource S = 
                  TypInfo.GetObjectProp(GetComponent(0), pinfo, null) as Borland.Vcl.TDataSource;
                // assumption: if there is a datasource, then use it to get the
                // field names so we know what to insert
                if (S != null)
                {
                    if (S.DataSet != null)
                        S.DataSet.GetFieldNames(form.FieldNames);
                }
            }
            // Only OK writes the lines back; cancelling or closing the form leaves the property
            // untouched.
            if (form.ShowModal() == (int)Borland.Vcl.TModalResult.mrOk)
                SetObjValue(form.Memo1.Lines);
        }
        finally
        {
            form.Free();
        }
    }
    
    /// <summary>
    /// Typed text is ignored; the value changes only through the Edit dialog.
    /// </summary>
    public override void SetValue([In] string Value)
    {}
    
    /// <summary>
    /// Fixed placeholder shown in the inspector instead of the text itself.
    /// </summary>
    public override string GetValue()
    {
        return "(HTMLText)";
    }
    static THTMLTextProperty()
    {
        RuntimeHelpers.RunClassConstructor(typeof(htmlde.Units.htmlde).TypeHandle);
    }
    public THTMLTextProperty([In] Borland.Vcl.Design.IDesigner ADesigner, [In]  int APropCount) : base(ADesigner, APropCount) {}
}
#endregion


}
