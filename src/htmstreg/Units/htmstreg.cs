/*
 * Registers THTMLStaticText for design time. It is placed on a component palette page and given
 * THTMLDefaultEditor as its component editor. Its TStrings-typed HTMLText property is given
 * THTMLTextProperty as its property editor.
 */
using System.Runtime.CompilerServices;

using Borland.Delphi;
using HTMLText;

namespace htmstreg.Units
{
	public sealed class htmstreg
	{
		static htmstreg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HTMLText.Units.HTMLText).TypeHandle);
			Initialize();
		}

		public static void Register()
		{
			string palettePage = "BRIRENEX HTML";
            Borland.Delphi.TClass[] componentClasses = new Borland.Delphi.TClass[1];
            // The same metaclass instance is reused below as the target of both editor
            // registrations.
            componentClasses[0] = THTMLStaticText.MetaTHTMLStaticText.Instance;
			Borland.Vcl.Units.Classes.RegisterComponents(palettePage, componentClasses);
			Borland.Vcl.Design.Units.DesignIntf.RegisterComponentEditor(THTMLStaticText.MetaTHTMLStaticText.Instance, htmlde.THTMLDefaultEditor.MetaTHTMLDefaultEditor.Instance);
			// The registration applies only to the property named "HTMLText" whose type is
			// TStrings, and only on THTMLStaticText.
			Borland.Vcl.Design.Units.DesignIntf.RegisterPropertyEditor(typeof(Borland.Vcl.TStrings), THTMLStaticText.MetaTHTMLStaticText.Instance, "HTMLText", htmlde.THTMLTextProperty.MetaTHTMLTextProperty.Instance);
		}
		
		
		public static void Initialize()
		{
		}
		
		
		
	}
	
}
