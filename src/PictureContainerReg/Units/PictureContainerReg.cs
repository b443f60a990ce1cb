/*
 * Puts TPictureContainer on a component palette page. The static constructor first runs the
 * System, Classes and PictureContainer unit constructors, so the container's unit is set up before
 * Register reads its metaclass.
 */
using System.Runtime.CompilerServices;

using Borland.Delphi;
using PictureContainer;


namespace PictureContainerReg.Units
{
	public sealed class PictureContainerReg
	{
		static PictureContainerReg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(PictureContainer.Units.PictureContainer).TypeHandle);
			Initialize();
		}

		public static void Register()
		{
			string palettePage = "BRIRENEX HTML";
            // A one-element array is built because RegisterComponents takes an array of classes.
            Borland.Delphi.TClass[] componentClasses = new Borland.Delphi.TClass[1];
            componentClasses[0] = TPictureContainer.MetaTPictureContainer.Instance;
			Borland.Vcl.Units.Classes.RegisterComponents(palettePage, componentClasses);
		}
		
		
		public static void Initialize()
		{
		}
		
		
		
	}
	
}
