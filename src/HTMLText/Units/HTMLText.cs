using System.Runtime.CompilerServices;

namespace HTMLText.Units
{
	/// <summary>
	/// Unit of the HTML static text control. Its markup engine is the one in HTMListB, so that unit
	/// is initialised before this one.
	/// </summary>
	public sealed class HTMLText
	{
		static HTMLText()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(PictureContainer.Units.PictureContainer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(HTMListB.Units.HTMListB).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
