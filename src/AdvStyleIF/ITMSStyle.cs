/*
 * An interface with a fixed COM GUID whose one method takes a TTMSStyle, a byte-sized enumeration
 * of nine styles that ends in tsCustom.
 */
namespace AdvStyleIF
{
	[System.Runtime.InteropServices.GuidAttribute("11AC2DDC-C087-4298-AB6E-EA1B5017511B")]public interface ITMSStyle
	{
		void SetComponentStyle(AdvStyleIF.TTMSStyle AStyle);
	}
	
	
	public enum TTMSStyle : byte
	{
		tsOffice2003Blue,
		tsOffice2003Silver,
		tsOffice2003Olive,
		tsOffice2003Classic,
		tsOffice2007Luna,
		tsOffice2007Obsidian,
		tsWindowsXP,
		tsWhidbey,
		tsCustom
	}
	
}
