// The host's part, and no more: loads BridaRio and runs it on historical ticks read from a file
// (columns: time, price, volume, bid, ask; a header line), which stand in for the host's historical data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

namespace BridaRioExample
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var indicator = new BridaRio();
			indicator.SetState(State.SetDefaults);
			if (!indicator.IsVendorLicensed)
			{
				Console.WriteLine("BridaRio is not licensed: the vendor licence was refused.");
				return 1;
			}
			Run(indicator, args[0]);
			return 0;
		}

		public static void Run(BridaRio indicator, string ticksPath)
		{
			indicator.SetState(State.Configure);
			List<Bar> ticks = File.ReadLines(ticksPath).Skip(1).Where(line => line.Trim().Length > 0).Select(ReadTick).ToList();
			var periods = new List<BarsPeriod> { new BarsPeriod { BarsPeriodType = BarsPeriodType.Minute, Value = 1 } };
			periods.AddRange(indicator.DataSeriesRequests);
			indicator.TickSize = 0.25;
			indicator.LoadBars(periods.Select(period => BuildBars(period, ticks)).ToArray());
			indicator.SetState(State.DataLoaded);
			indicator.SetState(State.Historical);

			// in time order; at the same time, each primary bar comes after the bars inside it
			var steps = indicator.BarsArray
				.SelectMany((bars, series) => Enumerable.Range(0, bars.Count).Select(i => new { Series = series, bars.GetBar(i).Time }))
				.OrderBy(step => step.Time).ThenBy(step => step.Series == 0);
			foreach (var step in steps)
			{
				indicator.ProcessBar(step.Series);
				if (step.Series == 0)
					Console.WriteLine(string.Join(" ", indicator.Time[0].ToString("yyyy-MM-dd HH:mm:ss"), indicator.poc[0], indicator.pullback[0],
						indicator.BuyVolume[0], indicator.SellVolume[0], indicator.Values[2][0], indicator.Values[3][0]));
			}
			foreach (var drawn in indicator.DrawObjects.Values)
				Console.WriteLine(drawn);
		}

		private static Bar ReadTick(string line)
		{
			string[] cells = line.Split(',');
			double price = double.Parse(cells[1], CultureInfo.InvariantCulture);
			return new Bar { Time = DateTime.Parse(cells[0], CultureInfo.InvariantCulture), High = price, Low = price, Close = price,
				Volume = long.Parse(cells[2], CultureInfo.InvariantCulture), Bid = double.Parse(cells[3], CultureInfo.InvariantCulture),
				Ask = double.Parse(cells[4], CultureInfo.InvariantCulture) };
		}

		// tick bars hold Value ticks each; minute bars are stamped at their close
		private static Bars BuildBars(BarsPeriod period, List<Bar> ticks)
		{
			var bars = new Bars(period);
			Bar bar = null;
			bool isTick = period.BarsPeriodType == BarsPeriodType.Tick;
			for (int i = 0; i < ticks.Count; i++)
			{
				Bar tick = ticks[i];
				DateTime time = isTick ? tick.Time
					: tick.Time.Date.AddMinutes(Math.Ceiling(tick.Time.TimeOfDay.TotalMinutes / period.Value) * period.Value);
				if (bar == null || (isTick ? i % period.Value == 0 : time != bar.Time))
				{
					bar = new Bar { High = tick.Close, Low = tick.Close };
					bars.Add(bar);
				}
				bar.Time	= time;
				bar.High	= Math.Max(bar.High, tick.Close);
				bar.Low		= Math.Min(bar.Low, tick.Close);
				bar.Close	= tick.Close;
				bar.Volume	+= tick.Volume;
				bar.Bid		= tick.Bid;
				bar.Ask		= tick.Ask;
			}
			return bars;
		}
	}
}
