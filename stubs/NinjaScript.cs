// Stand-in for the host platform's scripting API: only the members src/ calls, plus the host's side
// (SetState, LoadBars, ProcessBar) that example/ drives. Historical processing only: the stand-in never
// enters Realtime. Its licence server is a stand-in too, and always refuses.
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript
{
	public enum Calculate
	{ OnBarClose, OnEachTick }

	public enum State
	{ SetDefaults, Configure, DataLoaded, Historical, Realtime }

	public enum MaximumBarsLookBack
	{ TwoHundredFiftySix }

	// one value a bar of the owner's primary series, by bars ago
	public class Series<T>
	{
		private readonly NinjaScriptBase owner;
		private readonly Dictionary<int, T> values = new Dictionary<int, T>();

		/// <summary>
		/// maximumBarsLookBack is ignored: every value is kept, while the host with
		/// TwoHundredFiftySix keeps only the last 256 bars.
		/// </summary>
		public Series(NinjaScriptBase owner, MaximumBarsLookBack maximumBarsLookBack)
		{
			this.owner = owner;
		}

		public T this[int barsAgo]
		{
			get
			{
				T value;
				values.TryGetValue(owner.CurrentBars[0] - barsAgo, out value);
				return value;
			}
			set { values[owner.CurrentBars[0] - barsAgo] = value; }
		}
	}

	// one field of the series in progress, by bars ago
	public class BarsAgoSeries<T>
	{
		private readonly NinjaScriptBase owner;
		private readonly Func<Bar, T> field;

		public BarsAgoSeries(NinjaScriptBase owner, Func<Bar, T> field)
		{
			this.owner = owner;
			this.field = field;
		}

		public T this[int barsAgo]
		{ get { return field(owner.BarsArray[owner.BarsInProgress].GetBar(owner.CurrentBar - barsAgo)); } }
	}

	public static class LicenseServer
	{
		// the licence server is not here: every request is refused
		public static bool Verify(string vendor, string product)
		{
			return false;
		}
	}

	public abstract class NinjaScriptBase
	{
		protected NinjaScriptBase()
		{
			Time	= new BarsAgoSeries<DateTime>(this, bar => bar.Time);
			High	= new BarsAgoSeries<double>(this, bar => bar.High);
			Low		= new BarsAgoSeries<double>(this, bar => bar.Low);
			Plots	= new List<Stroke>();
			Values	= new List<Series<double>>();
			DataSeriesRequests	= new List<BarsPeriod>();
			DrawObjects			= new Dictionary<string, DrawnObject>();
		}

		public string Description { get; set; }
		public string Name { get; set; }
		public Calculate Calculate { get; set; }
		public State State { get; private set; }
		public int BarsInProgress { get; private set; }
		public int[] CurrentBars { get; private set; }
		public int CurrentBar { get { return CurrentBars[BarsInProgress]; } }
		public Bars[] BarsArray { get; private set; }
		public BarsPeriod BarsPeriod { get { return BarsArray[0].BarsPeriod; } }
		public BarsAgoSeries<DateTime> Time { get; private set; }
		public BarsAgoSeries<double> High { get; private set; }
		public BarsAgoSeries<double> Low { get; private set; }
		// one call of OnBarUpdate a bar in historical processing
		public bool IsFirstTickOfBar { get { return true; } }
		public double TickSize { get; set; }
		public List<Stroke> Plots { get; private set; }
		public List<Series<double>> Values { get; private set; }
		public List<BarsPeriod> DataSeriesRequests { get; private set; }
		// what would be drawn, by tag
		public Dictionary<string, DrawnObject> DrawObjects { get; private set; }
		public bool IsVendorLicensed { get; private set; }

		/// <summary>
		/// plotStyle and name are ignored here; the host draws the plot in that style and shows it
		/// under that name.
		/// </summary>
		public void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Plots.Add(stroke);
			Values.Add(new Series<double>(this, MaximumBarsLookBack.TwoHundredFiftySix));
		}

		public void AddDataSeries(BarsPeriodType barsPeriodType, int value)
		{
			DataSeriesRequests.Add(new BarsPeriod { BarsPeriodType = barsPeriodType, Value = value });
		}

		public void VendorLicense(string vendor, string product, string url, string email, Func<bool> customCheck)
		{
			IsVendorLicensed = LicenseServer.Verify(vendor, product) && (customCheck == null || customCheck());
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		#region Host side
		public void SetState(State state)
		{
			State = state;
			OnStateChange();
		}

		public void LoadBars(Bars[] barsArray)
		{
			BarsArray	= barsArray;
			CurrentBars	= barsArray.Select(bars => bars.CurrentBar).ToArray();
		}

		public void ProcessBar(int barsInProgress)
		{
			BarsInProgress = barsInProgress;
			BarsArray[barsInProgress].CurrentBar = ++CurrentBars[barsInProgress];
			OnBarUpdate();
		}
		#endregion
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Indicator : NinjaScriptBase
	{
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool DrawHorizontalGridLines { get; set; }
		public bool DrawVerticalGridLines { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public ScaleJustification ScaleJustification { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public bool ArePlotsConfigurable { get; set; }
	}
}
