/*
 * Runs the static constructors of the System and Classes unit types, then calls Initialize, whose
 * body is empty.
 */
using System.Runtime.CompilerServices;

namespace AdvStyleIF.Units
{
	public sealed class AdvStyleIF
	{
		static AdvStyleIF()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			Initialize();
		}
		
		
		public static void Initialize()
		{
		}
		
		
		
	}
	
}
