/*
 * Checks RalmetraStats' comparison statistics on made-up two-sided scans, where Scan puts the left
 * side in row 0 and the right in row 1. Each call gets two data arrays, an offset for the second
 * scan, a sample range and a row, and the tests expect exact values of -1, 0 or 1, or NaN.
 * Settings written to Global.Settings stay set for any code that runs afterward in the same
 * process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralmetra;
using Xunit;

namespace Ralmetra.Tests
{
	public class StatsTests
	{
		// Row 0 is the left side, row 1 the right side, one sample a count.
		static ScanClass Scan(Func<int, float> left, Func<int, float> right, int n = 40)
		{
			var scan = new ScanClass { Data = new float[2, n] };
			for (int i = 0; i < n; i++) {
				scan.Data[0, i] = left(i);
				scan.Data[1, i] = right(i);
			}
			return scan;
		}

		[Fact]
		public void PearsonFollowsTheCurvesBetweenTheBreakLines()
		{
			// Row 0 of pattern and same are one sine, scaled and raised, giving r = 1; row 1 rises
			// in one and falls in the other, giving r = -1.
			var pattern = Scan(i => 30 + (float)Math.Sin(i / 4.0), i => 31 + i * 0.05f);
			var same = Scan(i => 32 + 2 * (float)Math.Sin(i / 4.0), i => 31 - i * 0.05f);
			Assert.Equal(1, RalmetraStats.Pearson(pattern.Data, 0, same.Data, 0, 0, 40, 0), 6);
			Assert.Equal(-1, RalmetraStats.Pearson(pattern.Data, 0, same.Data, 0, 0, 40, 1), 6);
			// A scan drawn 5 counts lower (its sample i at position i + 5) lines up with the pattern again.
			var shifted = Scan(i => 30 + (float)Math.Sin((i + 5) / 4.0), i => 0);
			Assert.Equal(1, RalmetraStats.Pearson(pattern.Data, 0, shifted.Data, 5, 10, 30, 0), 6);
			// Without the 5-count offset the sines are out of phase, so r falls below 0.99.
			Assert.True(RalmetraStats.Pearson(pattern.Data, 0, shifted.Data, 0, 10, 30, 0) < 0.99);
			// Too few common samples, and a flat curve, give no statistic.
			Assert.True(double.IsNaN(RalmetraStats.Pearson(pattern.Data, 0, same.Data, 0, 38, 45, 0)));
			Assert.True(double.IsNaN(RalmetraStats.Pearson(pattern.Data, 0, Scan(i => 30, i => 30).Data, 0, 0, 40, 0)));
		}

		[Fact]
		public void SlopesCompareTheDirectionAndSizeOfEachStep()
		{
			var rising = Scan(i => 30 + i * 0.1f, i => 30 + i * 0.1f);
			var falling = Scan(i => 34 - i * 0.1f, i => 30 + i * 0.1f);
			var scans = new List<ScanClass> { rising, falling };
			var offsets = new List<Point> { Point.Empty, Point.Empty };
			// On row 0 every step rises in one scan and falls in the other, giving -1; row 1 is
			// the same line in both, giving 1 with every step weighted 1.
			Assert.Equal(-1, RalmetraStats.Compare(scans, offsets, 1, 0, 20, 0, RalmetraStats.StatType.AbsoluteSlope, out float[] weights), 6);
			Assert.Equal(1, RalmetraStats.Compare(scans, offsets, 1, 0, 20, 1, RalmetraStats.StatType.AbsoluteSlope, out weights), 6);
			Assert.All(weights, w => Assert.Equal(1, w, 3));

			// With these limits, RelativeSlope gives 1 on the identical row 1 and 0 on the
			// opposite steps of row 0.
			Global.Settings.Relative1 = 0.01m;
			Global.Settings.Relative0 = 0.05m;
			Assert.Equal(1, RalmetraStats.RelativeSlope(rising.Data, 0, falling.Data, 0, 0, 20, 1, out weights), 6);
			Assert.Equal(0, RalmetraStats.RelativeSlope(rising.Data, 0, falling.Data, 0, 0, 20, 0, out weights), 6);
			// One scan leaves nothing to compare, so the result is NaN even with two offsets
			// given.
			Assert.True(double.IsNaN(RalmetraStats.Compare(new List<ScanClass> { rising }, offsets, 1, 0, 20, 0, RalmetraStats.StatType.Pearson, out weights)));
		}

		[Fact]
		public void StatTypeCyclesThroughEveryType()
		{
			// Starting from AbsoluteSlope, the next type is None and then Pearson, so the cycle
			// wraps back to its start.
			Global.Settings.StatType = RalmetraStats.StatType.AbsoluteSlope;
			RalmetraStats.NextStatType();
			Assert.Equal("None", RalmetraStats.NameOf(Global.Settings.StatType));
			RalmetraStats.NextStatType();
			Assert.Equal("Pearson", RalmetraStats.NameOf(Global.Settings.StatType));
		}
	}
}
