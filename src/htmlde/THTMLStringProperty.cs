/*
 * Provides a design-time property editor that edits an HTML-formatted string in a modal
 * Thtmleditor dialog instead of in the inspector's text box. GetAttributes asks for a dialog
 * button, GetValue shows only a fixed placeholder and SetValue ignores typed text, so Edit is the
 * one path by which the value changes. Edit loads the current string into the memo and mirrors
 * display settings of the first selected component onto the dialog's preview control, looking up
 * published properties by name. It saves the memo's lines when the user confirms.
 */
namespace htmlde
{
   using System.Runtime.InteropServices;
   using Borland.Vcl;
   using Borland.Vcl.Units;
   using Borland.Vcl.Design;
   using htmlprop;
   using PictureContainer;
   using Borland.Delphi;
   [TUnitName("htmlde")]
   public partial class THTMLStringProperty : TClassProperty
   {
       /// <summary>
       /// paDialog makes the Object Inspector show an ellipsis button that calls Edit.
       /// </summary>
       public override TPropertyAttributes GetAttributes()
       {
           return TPropertyAttributes.paDialog;
       }

       /// <summary>
       /// Copies the appearance of the first selected component into the preview, then writes the
       /// edited lines back as one string only when the dialog returns mrOk.
       /// </summary>
       public override void Edit()
       {
           System.Reflection.MemberInfo PropInfo = null;
           Thtmleditor form = new Thtmleditor(Forms.Application);
           // The finally block frees the form on every path, including when a property read or
           // ShowModal raises.
           try
           {
               // The memo is cleared before Add so that it holds only the current value.
               form.Memo1.Lines.Clear();
               form.Memo1.Lines.Add(this.GetStrValue());
               // Every lookup reads component 0 only, so with several components selected the
               // others' settings are not copied. A nil PropInfo means the class does not publish
               // that property, and that preview setting keeps its default.
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "Font");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.Font.Assign(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null) as TFont);
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "Images");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.Images = TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null) as TImageList;
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "URLColor");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.URLColor = (TColor)(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null));
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "HoverColor");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.HoverColor = (TColor)(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null));
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "HoverFontColor");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.HoverFontColor = (TColor)(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null));
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "Hover");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.Hover = (bool)(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null));
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "AnchorHint");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.AnchorHint = (bool)(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null));
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "ShadowColor");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.ShadowColor = (TColor)(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null));
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "ShadowOffset");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.ShadowOffset = (int)(TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null));
               }
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "PictureContainer");
               if (PropInfo != null)
               {
                   form.HTMLStaticText1.PictureContainer = TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null) as TPictureContainer;
               }
               // Any component with a Datasource property gets the field panel shown, even when no
               // data source or data set is assigned. Field names are filled in only when both
               // exist.
               PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.GetComponent(0))), "Datasource");
               if (PropInfo != null)
               {
                   form.dbfields.Visible = true;
                   TDataSource ds = TypInfo.GetObjectProp(this.GetComponent(0), PropInfo, null) as TDataSource;
                   if (ds != null && ds.DataSet != null)
                   {
                       ds.DataSet.GetFieldNames(form.FieldNames);
                   }
               }
               if (form.ShowModal() == (int)TModalResult.mrOk)
               {
                   // The memo lines are joined with no separator, so line breaks typed in the
                   // dialog are dropped. For example, with lines "<b>a" and "b</b>", stop is 2 and
                   // is raised to 3, i takes the values 1 and 2, and the result is "<b>ab</b>". An
                   // empty memo skips the loop and stores the empty string.
                   string newValue = "";
                   int i = 1;
                   int stop = form.Memo1.Lines.Count;
                   if (((i <= stop)))
                   {
                       // The loop is 1-based and exits when i equals stop, so stop is raised to
                       // Count+1 to include the last line. Lines[i - 1] maps i back to the 0-based
                       // index.
                       stop++;
                       do
                       {
                           newValue = newValue + form.Memo1.Lines[i - 1];
                           i++;
                       } while (!(i == stop));
                   }
                   this.SetStrValue(newValue);
               }
           }
           finally
           {
               form.Free();
           }
       }

       /// <summary>
       /// Left empty so that text typed directly into the inspector is ignored. Edit writes through
       /// SetStrValue instead.
       /// </summary>
       public override void SetValue([In] string Value)
       {
       }

       public override string GetValue()
       {
           // The inspector always shows this placeholder, not the stored HTML.
           return "(HTMLString)";
       }

       static THTMLStringProperty()
       {
           // Makes sure the htmlde unit's class constructor has run before this editor is used.
           System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.htmlde).TypeHandle);
       }

       /// <summary>
       /// ADesigner and APropCount pass straight through to TClassProperty.
       /// </summary>
       public THTMLStringProperty([In] IDesigner ADesigner, int APropCount) : 
               base(ADesigner, APropCount)
       {
       }
   }
}
