/*
 * Builds a per-bar volume-at-price profile from a one-tick secondary series and marks the price
 * with the most traded volume on the price chart. Each trade arrives on BarsInProgress 1, where
 * CalculateValues classifies it as a buy or a sell and adds its volume to TempAskDict or
 * TempBidDict, keyed by price. On each primary update, SetValues copies those working maps into
 * the per-bar series and plots, and ResetValues clears them when a bar is done, so SetValues must
 * run before ResetValues for the same bar. The primary pass then picks the busiest price, draws
 * lines, labels or ellipses by volume tier, and plots that price and the bar midpoint.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using System.Windows.Controls;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using System.Collections.Generic;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	[CategoryOrder("Cluster", 1)]
	[CategoryOrder("Market Hours", 2)]
	[CategoryOrder("High Volume Cluster", 3)]
	[CategoryOrder("Volume Cluster", 4)]
	
	
    public class BridaRio : Indicator
    {  
		//series dictionaries -> bid / ask per bar
        private Series<Dictionary<double, double>> MySeriesDictAsk, MySeriesDictBid;
        /// <summary>
        /// Working ask and bid maps for the bar being built, from price to summed volume;
        /// CalculateValues fills them, SetValues copies them and ResetValues clears them.
        /// </summary>
        private Dictionary<double, double> TempAskDict, TempBidDict;
        #region OnStateChange()
		
		private SimpleFont	fFont = new SimpleFont("Arial", 10) { Size = 10, Bold = true };
		private SimpleFont	fFont2 = new SimpleFont("Arial", 16) { Size = 16, Bold = true };
		private SimpleFont	fFont3 = new SimpleFont("Arial", 12) { Size = 12, Bold = true };
		
		/// <summary>
		/// Set to the wall-clock time in Configure; OnBarUpdate clears the running maximum whenever
		/// a bar time differs from it.
		/// </summary>
		private DateTime tTempDate;
        /// <summary>
        /// buys and sells start at 1 and drop to 0 only at the first ResetValues;
        /// dLastContractsSold and dPriceValue hold the bar's largest per-price ask-plus-bid volume
        /// and its price.
        /// </summary>
        private double buys = 1, sells = 1, dContractsSold, dPriceValue, dLastContractsSold, dMaverage;
		private bool isReset;
        /// <summary>
        /// Primary bar index from the previous call, used to spot the first call of a new bar.
        /// </summary>
        private int lastBar;
		/// <summary>
		/// Transition flag from the previous CalculateValues call, used to detect when realtime
		/// processing has caught up.
		/// </summary>
		private bool lastInTransition;
		/// <summary>
		/// True only during the primary bar whose time passes the market-open check.
		/// </summary>
		private bool bMarketIsOpen;
		
		private bool bDisplayMarketOpenClusterLine = true;
		private Brush pMarketOpenClusterLineColor = Brushes.RoyalBlue;
		private int nMarketOpenClusterLineThickness = 5;
		private bool bDisplayCrossoverLine = true;
		private bool bDisplayHighVolumeAlert = true;
		private Brush pHighVolumeColor = Brushes.Chartreuse;
		private int nLineWidth = 1;
		/// <summary>
		/// Volume thresholds in contracts at one price: nBarClusterAverage and above draws the
		/// high-volume line and label, nVolumeClusterSpike up to just below that draws the spike
		/// ellipse, and nFilter is the floor for the small label.
		/// </summary>
		private int nBarClusterAverage = 200;
		/// <summary>
		/// Length in hours of each horizontal line, measured from the bar time.
		/// </summary>
		private int nScanTime = 8;
		private bool bDisplaySpikeNode = true;
		private int nVolumeClusterSpike = 150;
		private Brush pCLusterSpikeColor = Brushes.Yellow;
		private int nFilter = 99;
		private Brush pPOCColor = Brushes.WhiteSmoke;
		private bool bDisplayHighVolume = true;
		private int nPOCThickness = 2;
		private bool bDisplay50pullback = true;
		private Brush pPullbackColor = Brushes.DarkOrange;
		private int nPullbackThickness = 3;
	
        protected override void OnStateChange()
        {
            // These defaults run before the user's saved property values are applied.
            if (State == State.SetDefaults)
            {
                Description									= @"Demonstration of OF+ Best Practices in BuySellVolume, using Dictionaries!";
                Name										= "BridaRio";
                Calculate									= Calculate.OnEachTick;

				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification					= ScaleJustification.Right;
				//Disable this property if your indicator requires custom values that cumulate with each new market data event. 
				//See Help Guide for additional information.
				IsSuspendedWhileInactive					= true;

                //Plot
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, 2), PlotStyle.Dot,				"BuyVolume");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, 2), PlotStyle.Dot, 			"SellVolume");
				AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, 2), PlotStyle.Dot, 			"BuyVolume2");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, 2), PlotStyle.Dot,				"SellVolume2");
				// The four transparent plots carry values for the Data Box only; plots 4 and 5
				// draw the busiest price and the bar midpoint as hash marks.
				AddPlot(new Stroke(pPOCColor, nPOCThickness), PlotStyle.Hash,								"poc");
				AddPlot(new Stroke(pPullbackColor, nPullbackThickness), PlotStyle.Hash,						"pullback");
				
						
				// Only the hour, minute and second of this default take part in the open check;
				// its date part has no effect.
				dMarketOpen = new DateTime(2017, 1, 1, 9, 30, 0);
				 
				
				// Plot colors and widths come from the indicator's own properties, which Configure
				// applies.
				ArePlotsConfigurable = false;
				
				string PRODUCT_NAME	= "ABC123SingleIndicator"; // the name of your product
				string VENDOR		= "ABC123Trader"; // change if it will be sold by a reseller
				string E_MAIL		= "register@indicator-vendor.example"; // include an email for contact if a user has issues
				string WEBSITE		= @"https://indicator-vendor.example"; // your contact information
				
				VendorLicense(VENDOR, PRODUCT_NAME, WEBSITE, E_MAIL, null);
            }
            else if (State == State.Configure)
            {
				// Applied again here because the user's property values are set after SetDefaults
				// has built the plots.
				Plots[4].Brush = pPOCColor;
				Plots[4].Width = nPOCThickness; 
				
				Plots[5].Brush = pPullbackColor;     
				Plots[5].Width = nPullbackThickness; 
				
				Name = "";	
				tTempDate = DateTime.Now;
                // Adds a one-tick series as BarsInProgress 1, so each trade reaches
                // CalculateValues with its own bid and ask.
                AddDataSeries(BarsPeriodType.Tick, 1);
            }
            else if (State == State.DataLoaded)
            {
                // Each primary bar stores its own price-to-volume maps; only the last 256 bars are
                // kept, and the code reads just barsAgo 0 and 1.
                MySeriesDictAsk = new Series<Dictionary<double, double>>(this, MaximumBarsLookBack.TwoHundredFiftySix);
                MySeriesDictBid = new Series<Dictionary<double, double>>(this, MaximumBarsLookBack.TwoHundredFiftySix);
                TempAskDict = new Dictionary<double, double>();
                TempBidDict = new Dictionary<double, double>();
            }
        }
        #endregion

        protected override void OnBarUpdate()
        {
        	
        	
        	    // Primary pass: update the flags and plots, move the tick totals onto the bar,
        	    // then find and draw the busiest price.
        	    if (BarsInProgress == 0)
			{
				
				//*************************************
			// determine if the market is open true/false
				if(Time[0].Hour.Equals(dMarketOpen.Hour) && Time[0].Minute.Equals(dMarketOpen.AddMinutes(BarsPeriod.Value).Minute) && dMarketOpen.Second.Equals(Time[0].Second))
				{
					// Time[0] is the bar's closing time, so with a 9:30 open and 5-minute bars
					// this fires only on the bar stamped 9:35:00, the first bar after the open.
					bMarketIsOpen = true;	
				}
				else
				{
					bMarketIsOpen = false;
				}
				//
				if(bDisplay50pullback)
				{
					// Midpoint of the bar; High 4210.50 and Low 4200.00 give 4205.25.
					pullback[0] = ((High[0] + Low[0])/2);	
				}
				
				//
			//******************************************
			
				
			var barIdx = BarsArray[1].Count - 1 - CurrentBars[1];
			
				// barIdx, computed just above, counts the tick bars that follow the one last
				// processed, and 0 means the tick series is up to date. On the first tick of a new
				// primary bar, the finished bar gets its final totals at barsAgo 1 before the
				// working maps are cleared, so this order must stay.
				if (IsFirstTickOfBar && Calculate != Calculate.OnBarClose)
				{
					if (State == State.Realtime || BarsArray[0].IsTickReplay)
					{
						// Skipped on the first bar, where barsAgo 1 does not exist.
						if (CurrentBars[0] > 0)
							SetValues(1);
						if (BarsArray[0].IsTickReplay || State == State.Realtime && barIdx == 0)
							ResetValues(false);
					}
				}
				
				// set values from 0
				SetValues(0);
				
				// resetValues if calculation mode is EOB, or if it's a new bar and 1+ bars to process
				if (Calculate == Calculate.OnBarClose || (lastBar != CurrentBars[0] && (State == State.Historical || (State == State.Realtime && barIdx > 0))))
						ResetValues(false);
				// Recorded after the reset test above, which compares against the previous call's
				// bar so the maps are cleared once per new bar during historical or catch-up
				// processing; with OnBarClose every call is a whole bar, so they are cleared each
				// time.
				lastBar = CurrentBars[0];
				
				///////////////////////////////////////////////
				///
				
				if(!tTempDate.Equals(Time[0]))
				{
				// Clears the running maximum unless the bar time equals tTempDate.
				dContractsSold = 0;
				dLastContractsSold = 0;
				}
			
				// Bar 0 is skipped after SetValues has stored its maps.
				if (CurrentBar < 1) 
				return;
					
			// loop through ask side dictionary at for 0 bar index
				foreach (KeyValuePair<double, double> item in MySeriesDictAsk[0])
				{
					// Sums ask and bid volume at each ask price and keeps the largest; for
					// example, ask {100: 40, 100.25: 90} and bid {100: 70} give sums of 110 and
					// 90, so dPriceValue becomes 100 with 110. Equal sums keep the first price
					// enumerated.
					dContractsSold = item.Value;
				
					// get the corresponding value from the bids dictionary and sum it with the dContractsSold
					if (MySeriesDictBid[0].ContainsKey(item.Key))
					dContractsSold = item.Value + MySeriesDictBid[0][item.Key];
				
					// if larger sum, keep value & price to display
					if (dContractsSold > dLastContractsSold)
					{
						dLastContractsSold = dContractsSold;
						dPriceValue = item.Key;
					}
			
					// reset the sum to 0	
					dContractsSold = 0;
				}
					
					// On the market-open bar, with its line enabled, the busiest price is marked
					// whatever its volume; the tiers below apply to every other bar.
					if(bMarketIsOpen && bDisplayMarketOpenClusterLine)
				{
						// Tags include CurrentBar, so each bar keeps its own objects and later
						// ticks on the same bar redraw them in place; every label on a bar shares
						// the vtiu tag, so one label remains per bar.
						Draw.Line(this, "LiquidLine1"+CurrentBar.ToString(), false,Time[0],dPriceValue,Time[0].AddHours(nScanTime),dPriceValue,pMarketOpenClusterLineColor ,DashStyleHelper.Solid, nMarketOpenClusterLineThickness);
   					 	Draw.Text(this, CurrentBar.ToString()+"vtiu", false, dLastContractsSold.ToString(),0,dPriceValue,0, pPOCColor , fFont2, System.Windows.TextAlignment.Center, pMarketOpenClusterLineColor ,pMarketOpenClusterLineColor,30);
				} 
				
				else
				{
				// Tiers with the default thresholds of 200, 150 and 99: 250 contracts gets the
				// line and the large label, 175 the spike ellipse, 120 the small label, and 80
				// nothing.
				if(dLastContractsSold >= nBarClusterAverage && bDisplayCrossoverLine)
				{
					Draw.Line(this, "LiquidLine"+CurrentBar.ToString(), false,Time[0],dPriceValue,Time[0].AddHours(nScanTime),dPriceValue,pHighVolumeColor ,DashStyleHelper.Solid, nLineWidth);
				}
				
					if(dLastContractsSold >= nBarClusterAverage  && bDisplayHighVolumeAlert)
				{
					Draw.Text(this, CurrentBar.ToString()+"vtiu", false, dLastContractsSold.ToString(),0,dPriceValue,0, pPOCColor , fFont2, System.Windows.TextAlignment.Center, pHighVolumeColor ,pHighVolumeColor,30);

				}
						
				else if(dLastContractsSold >= nVolumeClusterSpike && dLastContractsSold < nBarClusterAverage && bDisplaySpikeNode)
				{
					
					// The ellipse spans from one bar back to one bar ahead, and six ticks above
					// and below the price.
					Draw.Ellipse(this, "elliphv"+CurrentBar.ToString(), false, 1, dPriceValue - (6 * TickSize), -1, dPriceValue+ (6 * TickSize), pCLusterSpikeColor,pCLusterSpikeColor, 30);
					Draw.Text(this, CurrentBar.ToString()+"vtiu", false, dLastContractsSold.ToString(),0,dPriceValue,0, pPOCColor , fFont3, System.Windows.TextAlignment.Center, Brushes.Transparent ,Brushes.Transparent,0);
				}
				
				else if(dLastContractsSold >= nFilter  && bDisplayHighVolume)
				{
					// Also reached by volumes at or above nBarClusterAverage when the high-volume
					// alert is off, because the spike tier requires a value below it.
					Draw.Text(this, CurrentBar.ToString()+"vtiu", false, dLastContractsSold.ToString(),0,dPriceValue,10, pPOCColor , fFont, System.Windows.TextAlignment.Center, Brushes.Transparent ,Brushes.Transparent,0);
				}
				}
			// Written on every primary update past bar 0, even when no threshold was met.
			poc[0] = dPriceValue;			
			return;
			} // end BarsArray =0
			
				    				
			
				// Tick pass: each trade is classified and added to the working maps; the first
				// tick of a session starts from empty maps and zeroed counters.
				if (BarsInProgress == 1)
				{
					if (BarsArray[1].IsFirstBarOfSession)
					ResetValues(true);
					CalculateValues(false);

				}
				
				
			
        }
		
		#region CalculateValues()
		/// <summary>
		/// Reads one tick bar and classifies it by comparing its close with that tick's ask and
		/// bid, then adds its volume to buys or sells and to the matching map under its price. A
		/// close strictly between bid and ask is counted on neither side.
		/// </summary>
		private void CalculateValues(bool forceCurrentBar)
		{

				// isInTransition is true while realtime data is still catching up, with more than
				// one unprocessed tick behind.
				var barIdx = BarsArray[1].Count - 1 - CurrentBars[1];
				var isInTransition = State == State.Realtime && barIdx > 1;	

				// set current values & reprocess again whenever processing a new value after bar closes (skip if Realtime and still in transition)
				if (!isInTransition && lastInTransition && !forceCurrentBar && Calculate == Calculate.OnBarClose)
					CalculateValues(true);
				
				// In OnBarClose realtime, when catching up ends, the recursive call above first
				// processes the current tick through forceCurrentBar, and this call then reads the
				// next one. useCurrent holds for historical data, catching up, any mode other than
				// OnBarClose, or a forced call.
				var useCurrent = State == State.Historical || isInTransition || Calculate != Calculate.OnBarClose || forceCurrentBar;

				// use Min.1CurrentBar for OnPrimaryBarClose //
				var dataOffset = useCurrent ? CurrentBars[1] : Math.Min(CurrentBars[1] + 1, BarsArray[1].Count - 1);
				// dataOffset is an absolute index into the tick series, either CurrentBars[1] or
				// the next tick clamped to the last index; with CurrentBars[1] at 500 it reads 501
				// when Count is 502, but stays at 500 when Count is 501.
				var volume = BarsArray[1].GetVolume(dataOffset);
				var close = BarsArray[1].GetClose(dataOffset);
				// A trade at or above the ask is a buy and goes into TempAskDict, while one at or
				// below the bid is a sell and goes into TempBidDict; each map sums volume per
				// price, so two 3-lot buys at 100.25 store 6.
				if (close >= BarsArray[1].GetAsk(dataOffset))
				{
					buys += volume;
					// add or update existing elements
					if (TempAskDict.ContainsKey(close))
						TempAskDict[close] = TempAskDict[close] + volume;
					else
						TempAskDict.Add(close, volume);
				}
				else if (close <= BarsArray[1].GetBid(dataOffset))
				{
					sells += volume;
					
					// add or update existing elements
					if (TempBidDict.ContainsKey(close))
						TempBidDict[close] = TempBidDict[close] + volume;
					else
						TempBidDict.Add(close, volume);
				}

				// Saved for the next call's catch-up test.
				lastInTransition = isInTransition;
		}
		#endregion
		
		#region SetValues()
		/// <summary>
		/// Stores the running totals on the primary bar at barsAgo: plot 0 gets buys plus sells,
		/// plot 1 gets sells, and the bar's maps get fresh copies, so ResetValues clearing the
		/// working maps leaves stored bars intact.
		/// </summary>
		private void SetValues(int barsAgo)
		{
			BuyVolume[barsAgo] = buys + sells;
			SellVolume[barsAgo] = sells;	
			
			
			// save temp dictionaries onto series arrays
			MySeriesDictAsk[barsAgo] = new Dictionary<double, double>();
			MySeriesDictBid[barsAgo] = new Dictionary<double, double>();
			foreach (var x in TempAskDict)
				MySeriesDictAsk[barsAgo].Add(x.Key, x.Value);
			foreach (var x in TempBidDict)
				MySeriesDictBid[barsAgo].Add(x.Key, x.Value);
			
			// Per-side totals taken from the copies just made.
			double askTotal = 0;
			foreach (var x in MySeriesDictAsk[barsAgo])
				askTotal += x.Value;
				
			double bidTotal = 0;
			foreach (var x in MySeriesDictBid[barsAgo])
				bidTotal += x.Value;
			
			// set values for easier examination within Data Box / Strategy Analyzer
			Values[2][barsAgo] = askTotal;
			Values[3][barsAgo] = bidTotal;
			
			// Plot 2 ends up as the ask-plus-bid total and plot 3 as the bid total; ask 300 and
			// bid 200 give 500 and 200.
			Values[2][barsAgo] = Values[2][barsAgo] + Values[3][barsAgo];
		}
		#endregion
		
		#region ResetValues()
		/// <summary>
		/// Zeroes buys and sells and empties both working maps, so later CalculateValues calls
		/// build the next bar or session from nothing.
		/// </summary>
		private void ResetValues(bool isNewSession)
		{
			buys = sells = 0;
			isReset = true;	
			
			TempAskDict.Clear();
            TempBidDict.Clear();
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Plot 0 as written by SetValues, holding buys plus sells.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> BuyVolume
		{ get { return Values[0]; } }

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> SellVolume
		{ get { return Values[1]; } }
		
		#region MarketOpenCluster
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Market Open Cluster Line", GroupName = "Market Hours", Order = 0)]	
		public bool		DisplayMarketOpenClusterLine
		{ get { return bDisplayMarketOpenClusterLine; } set { bDisplayMarketOpenClusterLine = value; } }
		
		/// <summary>
		/// Only its hour, minute and second are compared in OnBarUpdate.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 1)]
		public DateTime dMarketOpen{ get; set; }
		
		/// <summary>
		/// Brushes are excluded from XML and saved through the string companion below.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Open Line Color", GroupName = "Market Hours", Order = 2)]
		public Brush MarketOpenClusterLineColor
		{ get { return pMarketOpenClusterLineColor; } set { pMarketOpenClusterLineColor = value; } }
		
		[Browsable(false)]
		public string pMarketOpenClusterLineColorSerialize
		{ get { return Serialize.BrushToString(pMarketOpenClusterLineColor); } set { pMarketOpenClusterLineColor = Serialize.StringToBrush(value);				} }
		
		/// <summary>
		/// Values below 1 are stored as 1, as in every int setter here; 0 or -3 becomes 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Hour Line Thickness", GroupName = "Market Hours", Order = 3)]	
		public int MarketOpenClusterLineThickness
		{ get { return nMarketOpenClusterLineThickness; } set { nMarketOpenClusterLineThickness = Math.Max(1, value); } }
		#endregion
		
		#region HighVolume
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display High Cluster Line", GroupName = "High Volume Cluster", Order = 1)]	
		public bool		DisplayCrossoverLine
		{ get { return bDisplayCrossoverLine; } set { bDisplayCrossoverLine = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display High Cluster Volume", GroupName = "High Volume Cluster", Order = 0)]	
		public bool		DisplayHighVolumeAlert
		{ get { return bDisplayHighVolumeAlert; } set { bDisplayHighVolumeAlert = value; } }
				
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "High Volume Line Color", GroupName = "High Volume Cluster", Order = 2)]
		public Brush HighVolumeColor
		{ get { return pHighVolumeColor; } set { pHighVolumeColor = value; } }
		
		[Browsable(false)]
		public string pHighVolumeColorSerialize
		{ get { return Serialize.BrushToString(pHighVolumeColor); } set { pHighVolumeColor = Serialize.StringToBrush(value);				} }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "High Volume Cluster", Order = 3)]	
		public int LineWidth
		{ get { return nLineWidth; } set { nLineWidth = Math.Max(1, value); } }
		
		/// <summary>
		/// Lowest single-price volume for the high-volume line and label; the spike tier can show
		/// only when VolumeClusterSpike is below this value.
		/// </summary>
		[Display(Name = "High Volume Node Alert", Description = "", GroupName = "High Volume Cluster", Order = 4)]
		public int BarClusterAverage
		{ get { return nBarClusterAverage; } set { nBarClusterAverage = Math.Max(1, value); } }
		
		/// <summary>
		/// Each line ends at the bar time plus this many hours.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Scan Time in Hours", GroupName = "High Volume Cluster", Order = 5)]	
		public int ScanTime
		{ get { return nScanTime; } set { nScanTime = Math.Max(1, value); } }
		#endregion
		
		#region VolumeCluster
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Spike Node", GroupName = "Volume Cluster", Order = 0)]	
		public bool		DisplaySpikeNode
		{ get { return bDisplaySpikeNode; } set { bDisplaySpikeNode = value; } }
		
		/// <summary>
		/// Lower bound of the spike tier; its upper bound, BarClusterAverage, is exclusive.
		/// </summary>
		[Display(Name = "High Volume Node Spike", Description = "", GroupName = "Volume Cluster", Order = 1)]
		public int VolumeClusterSpike
		{ get { return nVolumeClusterSpike; } set { nVolumeClusterSpike = Math.Max(1, value); } }

		[Display(ResourceType = typeof(Custom.Resource), Name = "Cluster Spike Color", GroupName = "Volume Cluster", Order = 2)]
		[XmlIgnore()]
		public Brush CLusterSpikeColor
		{ get { return pCLusterSpikeColor; } set { pCLusterSpikeColor = value; } }
		
		[Browsable(false)]
		public string pCLusterSpikeColorSerialize
		{ get { return Serialize.BrushToString(pCLusterSpikeColor); } set { pCLusterSpikeColor = Serialize.StringToBrush(value);				} }
		#endregion

		#region Cluster
		
		/// <summary>
		/// Minimum single-price volume for the small label.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Filter", GroupName = "Cluster", Order = 1)]	
		public int Filter
		{ get { return nFilter; } set { nFilter = Math.Max(1, value); } }

		/// <summary>
		/// Used for all label text, and for the poc plot once Configure applies it.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Text Color", GroupName = "Cluster", Order = 2)]
		[XmlIgnore()]
		public Brush POCColor
		{ get { return pPOCColor; } set { pPOCColor = value; } }
		
		[Browsable(false)]
		public string pPOCColorSerialize
		{ get { return Serialize.BrushToString(pPOCColor); } set { pPOCColor = Serialize.StringToBrush(value);				} }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Volume", GroupName = "Cluster", Order = 0)]	
		public bool		DisplayHighVolume
		{ get { return bDisplayHighVolume; } set { bDisplayHighVolume = value; } }
		
		/// <summary>
		/// Width of the poc plot, applied in Configure.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Cluster Thickness", GroupName = "Cluster", Order = 3)]	
		public int POCThickness
		{ get { return nPOCThickness; } set { nPOCThickness = Math.Max(1, value); } }
		#endregion
		
		#region Pullback
		/// <summary>
		/// When off, the pullback plot is not written.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Volume", GroupName = "Pullback", Order = 0)]	
		public bool		Display50pullback
		{ get { return bDisplay50pullback; } set { bDisplay50pullback = value; } }
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Pullback Color", GroupName = "Pullback", Order = 2)]
		public Brush PullbackColor
		{ get { return pPullbackColor; } set { pPullbackColor = value; } }
		
		[Browsable(false)]
		public string pPullbackColorSerialize
		{ get { return Serialize.BrushToString(pPullbackColor); } set { pPullbackColor = Serialize.StringToBrush(value);				} }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Pullback Line Thickness", GroupName = "Pullback", Order = 3)]	
		public int PullbackThickness
		{ get { return nPullbackThickness; } set { nPullbackThickness = Math.Max(1, value); } }
		#endregion
		
		#region HIDE PROPERTY PLOTS
		/// <summary>
		/// Plot 4 holds the price with the largest ask-plus-bid volume on each bar.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> poc
		{ get { return Values[4]; } }

		/// <summary>
		/// Plot 5 holds the bar midpoint.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> pullback
		{ get { return Values[5]; } }
		
		#endregion
	
		#endregion
    }
}
