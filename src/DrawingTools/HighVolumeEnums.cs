/*
 * Option sets for drawing tools: a region highlight axis and a text anchor corner.
 */
namespace NinjaTrader.NinjaScript.DrawingTools
{
	internal enum RegionHighlightMode
	{ Time, Price }
	

	[System.ComponentModel.TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition
	{ BottomLeft, BottomRight, Center, TopLeft, TopRight }
}
