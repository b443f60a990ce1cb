/*
 * Runs the static constructors of the System, Classes and Graphics unit types, then an empty
 * Initialize; nothing else happens here.
 */
using System.Runtime.CompilerServices;

namespace AdvGradient.Units
{
	public sealed class AdvGradient
	{
		static AdvGradient()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			Initialize();
		}

		
		public static void Initialize()
		{
		}
		
		
		
	}
	
}
