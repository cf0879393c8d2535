// Stand-in for the host platform's drawing tools: only the members src/ calls. The renderer is not
// rebuilt: each Draw call keeps, by tag in its owner's DrawObjects, a record of what would be drawn.
using System;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class PriceLevel
	{
	}

	public class DrawnObject
	{
		public string Kind { get; set; }
		public string Tag { get; set; }
		// where: by time, or by absolute bar index
		public DateTime? StartTime { get; set; }
		public DateTime? EndTime { get; set; }
		public int? StartBar { get; set; }
		public int? EndBar { get; set; }
		public double StartY { get; set; }
		public double EndY { get; set; }
		public string Text { get; set; }
		public Brush Brush { get; set; }

		public override string ToString()
		{
			return string.Format("{0} {1}: {2} @ {3} -> {4} @ {5} {6} {7}", Kind, Tag, (object)StartTime ?? StartBar, StartY,
				(object)EndTime ?? EndBar, EndY, Brush, Text);
		}
	}

	public static class Draw
	{
		private static DrawnObject Add(NinjaScriptBase owner, DrawnObject drawn)
		{
			owner.DrawObjects[drawn.Tag] = drawn;
			return drawn;
		}

		/// <summary>
		/// dashStyle and width are ignored here; the host draws the line with them.
		/// </summary>
		public static DrawnObject Line(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime startTime, double startY,
			DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Add(owner, new DrawnObject { Kind = "Line", Tag = tag, StartTime = startTime, StartY = startY, EndTime = endTime,
				EndY = endY, Brush = brush });
		}

		/// <summary>
		/// Font, alignment, pixel offset, outline and area settings are ignored here, unlike the
		/// host, which draws the text with them.
		/// </summary>
		public static DrawnObject Text(NinjaScriptBase owner, string tag, bool isAutoScale, string text, int barsAgo, double y,
			int yPixelOffset, Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush, Brush areaBrush,
			int areaOpacity)
		{
			return Add(owner, new DrawnObject { Kind = "Text", Tag = tag, StartBar = owner.CurrentBar - barsAgo, StartY = y,
				EndBar = owner.CurrentBar - barsAgo, EndY = y, Text = text, Brush = textBrush });
		}

		public static DrawnObject Ellipse(NinjaScriptBase owner, string tag, bool isAutoScale, int startBarsAgo, double startY,
			int endBarsAgo, double endY, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return Add(owner, new DrawnObject { Kind = "Ellipse", Tag = tag, StartBar = owner.CurrentBar - startBarsAgo,
				StartY = startY, EndBar = owner.CurrentBar - endBarsAgo, EndY = endY, Brush = brush });
		}
	}
}
