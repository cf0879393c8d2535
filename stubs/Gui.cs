// Stand-in for the host platform's API (user interface part): only the members src/ calls.
// The platform itself is not rebuilt; WPF types come from the .NET Framework reference assemblies.
using System;
using System.Windows.Media;

namespace NinjaTrader.Cbi
{
}

namespace NinjaTrader.Custom
{
	public class Resource
	{
	}
}

namespace NinjaTrader.Gui
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CategoryOrderAttribute : Attribute
	{
		public CategoryOrderAttribute(string category, int order)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorKey)
		{
		}
	}

	public enum PlotStyle
	{ Dot, Hash }

	public enum DashStyleHelper
	{ Solid }

	public class Stroke
	{
		public Stroke(Brush brush, float width)
		{
			Brush	= brush;
			Width	= width;
		}

		public Brush Brush { get; set; }
		public float Width { get; set; }
	}

	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return new BrushConverter().ConvertToInvariantString(brush);
		}

		public static Brush StringToBrush(string text)
		{
			return (Brush)new BrushConverter().ConvertFromInvariantString(text);
		}
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification
	{ Right }
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public SimpleFont(string family, int size)
		{
			Size = size;
		}

		public double Size { get; set; }
		public bool Bold { get; set; }
	}
}
