using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ralmetra
{
    /// <summary>
    /// Compares a pattern curve with a scan curve over one break region. Positions are sample
    /// counts on screen: a scan drawn with an offset of n counts shows its sample i at position
    /// i + n. The region holds the whole positions p with start &lt;= p &lt; end that both scans
    /// have data for. breakList picks the curve, as the break lists do: 0 the left channel
    /// (Data row 0), 1 the right channel (Data row 1), anything else the difference right minus
    /// left. NaN means no statistic: too few samples, or a curve without any variation.
    /// </summary>
    public static class RalmetraStats
    {
        public enum StatType
        {
            Pearson = 0,
            RelativeSlope = 1,
            AbsoluteSlope = 2,
            None = 3
        }

        /// <summary>
        /// A region with fewer common samples than this gives NaN. Two samples would always
        /// correlate perfectly, and one slope always agrees or disagrees completely.
        /// </summary>
        const int MinSamples = 3;

        /// <summary>
        /// Steps the setting through Pearson, Relative Slope, Absolute Slope and None, then back
        /// to Pearson.
        /// </summary>
        public static void NextStatType()
        {
            Global.Settings.StatType = (StatType)(((int)Global.Settings.StatType + 1) % ((int)StatType.None + 1));
        }

        public static string NameOf(StatType type)
        {
            switch (type)
            {
                case StatType.Pearson: return "Pearson";
                case StatType.RelativeSlope: return "Relative Slope";
                case StatType.AbsoluteSlope: return "Absolute Slope";
                default: return "None";
            }
        }

        /// <summary>
        /// Compares the first two scans, each at its own vertical drag offset (pixels times
        /// countsPerPixel, truncated as the drawing code does). Fewer than two scans give NaN.
        /// weights is null for Pearson and for a NaN result; otherwise see the slope methods.
        /// </summary>
        public static double Compare(List<ScanClass> scans, List<Point> offsets, float countsPerPixel, float start,
            float end, int breakList, StatType type, out float[] weights)
        {
            weights = null;
            if (scans.Count < 2) return double.NaN;
            int patternOffset = (int)(offsets[0].Y * countsPerPixel);
            int scanOffset = (int)(offsets[1].Y * countsPerPixel);
            switch (type)
            {
                case StatType.Pearson:
                    return Pearson(scans[0].Data, patternOffset, scans[1].Data, scanOffset, start, end, breakList);
                case StatType.RelativeSlope:
                    return RelativeSlope(scans[0].Data, patternOffset, scans[1].Data, scanOffset, start, end, breakList,
                        out weights);
                case StatType.AbsoluteSlope:
                    return AbsoluteSlope(scans[0].Data, patternOffset, scans[1].Data, scanOffset, start, end, breakList,
                        out weights);
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Pearson correlation coefficient of the two curves over the region, -1 to 1.
        /// </summary>
        public static double Pearson(float[,] patternData, int patternOffset, float[,] scanData, int scanOffset,
            float startCount, float endCount, int breakList)
        {
            if (!Region(patternData, patternOffset, scanData, scanOffset, startCount, endCount, out int lo, out int hi))
                return double.NaN;

            int n = hi - lo;
            double meanA = 0, meanB = 0;
            for (int p = lo; p < hi; p++)
            {
                meanA += Value(patternData, breakList, p - patternOffset);
                meanB += Value(scanData, breakList, p - scanOffset);
            }
            meanA /= n;
            meanB /= n;

            double ab = 0, aa = 0, bb = 0;
            for (int p = lo; p < hi; p++)
            {
                double a = Value(patternData, breakList, p - patternOffset) - meanA;
                double b = Value(scanData, breakList, p - scanOffset) - meanB;
                ab += a * b;
                aa += a * a;
                bb += b * b;
            }
            // A flat curve has no variation to correlate with.
            if (aa == 0 || bb == 0) return double.NaN;
            return ab / Math.Sqrt(aa * bb);
        }

        /// <summary>
        /// Share of the steps (sample to next sample) on which the two slopes agree within the
        /// thresholds of the settings, 0 to 1. A step whose slopes differ by Relative1 or less
        /// scores 1, by Relative0 or more scores 0, and in between the score falls linearly. The
        /// thresholds are in degrees per count. weights gets the score of each step, index w
        /// being the step from position ceil(startCount) + w; steps outside the common data stay 0.
        /// </summary>
        public static double RelativeSlope(float[,] patternData, int patternOffset, float[,] scanData, int scanOffset,
            float startCount, float endCount, int breakList, out float[] weights)
        {
            weights = null;
            if (!Region(patternData, patternOffset, scanData, scanOffset, startCount, endCount, out int lo, out int hi))
                return double.NaN;

            float full = (float)Global.Settings.Relative1, none = (float)Global.Settings.Relative0;
            int first = (int)Math.Ceiling(startCount);
            float[] w = new float[Math.Max((int)Math.Ceiling(endCount) - first - 1, 0)];
            double sum = 0;
            for (int p = lo; p < hi - 1; p++)
            {
                float d = Math.Abs(Slope(patternData, breakList, p - patternOffset) - Slope(scanData, breakList, p - scanOffset));
                float score;
                if (d <= full) score = 1;
                else if (d >= none) score = 0;
                else score = (none - d) / (none - full);
                w[p - first] = score;
                sum += score;
            }
            weights = w;
            return sum / (hi - lo - 1);
        }

        /// <summary>
        /// Agreement of slope directions, -1 to 1. Each step (sample to next sample) counts +1
        /// when both curves move the same way, -1 when they move opposite ways and 0 when only
        /// one is flat, weighted by the sum of the two slope sizes so that steep steps count more
        /// than near-flat ones. weights gets that weight of each step scaled so the largest is 1,
        /// index w being the step from position ceil(startCount) + w; steps outside the common
        /// data stay 0. Both curves flat over the whole region give NaN.
        /// </summary>
        public static double AbsoluteSlope(float[,] patternData, int patternOffset, float[,] scanData, int scanOffset,
            float startCount, float endCount, int breakList, out float[] weights)
        {
            weights = null;
            if (!Region(patternData, patternOffset, scanData, scanOffset, startCount, endCount, out int lo, out int hi))
                return double.NaN;

            int first = (int)Math.Ceiling(startCount);
            float[] w = new float[Math.Max((int)Math.Ceiling(endCount) - first - 1, 0)];
            double agree = 0, total = 0;
            float max = 0;
            for (int p = lo; p < hi - 1; p++)
            {
                float a = Slope(patternData, breakList, p - patternOffset);
                float b = Slope(scanData, breakList, p - scanOffset);
                float weight = Math.Abs(a) + Math.Abs(b);
                agree += Math.Sign(a) * Math.Sign(b) * weight;
                total += weight;
                w[p - first] = weight;
                max = Math.Max(max, weight);
            }
            if (total == 0) return double.NaN;
            for (int i = 0; i < w.Length; i++) w[i] /= max;
            weights = w;
            return agree / total;
        }

        /// <summary>
        /// Finds the positions lo &lt;= p &lt; hi inside the region where both scans have a
        /// sample. False when there are fewer than MinSamples of them.
        /// </summary>
        static bool Region(float[,] patternData, int patternOffset, float[,] scanData, int scanOffset, float startCount,
            float endCount, out int lo, out int hi)
        {
            lo = Math.Max((int)Math.Ceiling(startCount), Math.Max(patternOffset, scanOffset));
            hi = Math.Min((int)Math.Ceiling(endCount), Math.Min(patternData.GetLength(1) + patternOffset,
                scanData.GetLength(1) + scanOffset));
            return hi - lo >= MinSamples;
        }

        static float Value(float[,] data, int breakList, int index)
        {
            if (breakList == 0 || breakList == 1) return data[breakList, index];
            return data[1, index] - data[0, index];
        }

        /// <summary>
        /// Change from sample index to the next one.
        /// </summary>
        static float Slope(float[,] data, int breakList, int index) =>
            Value(data, breakList, index + 1) - Value(data, breakList, index);
    }
}
