// Stand-in for the host platform's API (market data part): only the members src/ calls.
// The host builds these series from its historical data; here example/ builds them from a ticks file.
using System;
using System.Collections.Generic;

namespace NinjaTrader.Data
{
	public enum BarsPeriodType
	{ Tick, Minute }

	public class BarsPeriod
	{
		public BarsPeriodType BarsPeriodType { get; set; }
		public int Value { get; set; }
	}

	public class Bar
	{
		// stamped at the bar's close, as the host does
		public DateTime Time { get; set; }
		public double High { get; set; }
		public double Low { get; set; }
		public double Close { get; set; }
		public long Volume { get; set; }
		public double Bid { get; set; }
		public double Ask { get; set; }
	}

	public class Bars
	{
		private readonly List<Bar> bars = new List<Bar>();

		public Bars(BarsPeriod barsPeriod)
		{
			BarsPeriod = barsPeriod;
			CurrentBar = -1;
		}

		public BarsPeriod BarsPeriod { get; private set; }

		// the bar in progress, moved on by the host
		public int CurrentBar { get; set; }

		public int Count { get { return bars.Count; } }

		// historical data without tick replay
		public bool IsTickReplay { get { return false; } }

		public bool IsFirstBarOfSession
		{ get { return CurrentBar == 0 || bars[CurrentBar].Time.Date != bars[CurrentBar - 1].Time.Date; } }

		public void Add(Bar bar)
		{
			bars.Add(bar);
		}

		public Bar GetBar(int index)		{ return bars[index]; }
		public long GetVolume(int index)	{ return bars[index].Volume; }
		public double GetClose(int index)	{ return bars[index].Close; }
		public double GetAsk(int index)		{ return bars[index].Ask; }
		public double GetBid(int index)		{ return bars[index].Bid; }
	}
}
