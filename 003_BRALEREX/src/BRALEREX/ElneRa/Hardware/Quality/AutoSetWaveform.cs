/*
 * Scans a raw graph byte buffer to find the peak distance of any sample from the mid value 128 and
 * to count samples that sit on or near the byte rails. The buffer is either one 250-byte frame or
 * 501 bytes read as two 250-byte frames, and only the leading samples covered by the requested
 * range are examined. A rejected input yields the default state, whose IsValid is false.
 */
using BRALEREX.ElneRa.Maths;
using System;

namespace BRALEREX.ElneRa.Hardware.Quality
{
    /// <summary>
    /// The default value of this struct has IsValid false, and Analyze uses it to mean the input
    /// could not be analysed.
    /// </summary>
    internal readonly record struct AutoSetWaveformState(
        bool IsValid,
        double PeakAmplitude,
        int ClippedSampleCount)
    {
        public bool HasClipping => ClippedSampleCount > 0;
    }

    internal static class AutoSetWaveform
    {
        public const double MaximumWaveAmplitude = 120.0;
        private const int SampleCount = 250;
        private const int NearRailMargin = 2;

        public static AutoSetWaveformState Analyze(byte[]? rawGraphData, double rangeMm)
        {
            // A null buffer, any length other than 250 or 501, or a range that is not a positive
            // finite number yields the invalid default; in a 501-byte buffer the second frame
            // starts at index 250, so byte 500 is never read.
            if (rawGraphData is not { Length: SampleCount or 501 } || !double.IsFinite(rangeMm) || rangeMm <= 0)
                return default;

            // The spacing spreads 250 samples over the range ceiling, so only the samples up to
            // the requested range are graphed; for example, if the ceiling is twice the range, the
            // spacing is range/124.5, the floor is 124 and 125 samples are graphed.
            var sampleDistanceMm =
                ElneRaMath.GetRangeCeiling(rangeMm) / (SampleCount - 1);
            var graphedSampleCount = Math.Min(
                SampleCount,
                (int)Math.Floor(rangeMm / sampleDistanceMm) + 1);

            // With fewer than three graphed samples the result is treated as invalid.
            if (graphedSampleCount < 3)
                return default;

            var peakAmplitude = 0.0;
            var clippedSampleCount = 0;
            for (var sample = 0; sample < graphedSampleCount; sample++)
            {
                var sampleClipped = false;
                var visibleFrames = rawGraphData.Length == 501 ? 2 : 1;
                for (var frame = 0; frame < visibleFrames; frame++)
                {
                    var frameStart = frame * SampleCount;
                    var rawValue = rawGraphData[frameStart + sample];
                    // Two-frame buffers are inverted before the amplitude is measured; the rail
                    // checks below use the raw byte, and since the rails are symmetric the
                    // inversion would not change them.
                    var displayValue = visibleFrames == 2
                        ? byte.MaxValue - rawValue
                        : rawValue;

                    peakAmplitude = Math.Max(
                        peakAmplitude,
                        Math.Abs(displayValue - 128.0));

                    // A sample is clipped when it is exactly 0 or 255, or when it and a graphed
                    // neighbour both lie within 2 of the same rail, for example 1 beside 2 or 254
                    // beside 253.
                    var frameClipped = rawValue is 0 or 255;

                    var previous = sample > 0
                        ? rawGraphData[frameStart + sample - 1]
                        : (byte?)null;
                    if (previous is not null && NearSameRail(rawValue, previous.Value))
                        frameClipped = true;

                    var next = sample + 1 < graphedSampleCount
                        ? rawGraphData[frameStart + sample + 1]
                        : (byte?)null;
                    if (next is not null && NearSameRail(rawValue, next.Value))
                        frameClipped = true;

                    // A sample clipped in both frames is still counted only once.
                    sampleClipped |= frameClipped;
                }

                if (sampleClipped)
                    clippedSampleCount++;
            }

            return new(true, peakAmplitude, clippedSampleCount);
        }

        private static bool NearSameRail(byte first, byte second) =>
            first <= NearRailMargin && second <= NearRailMargin ||
            first >= byte.MaxValue - NearRailMargin && second >= byte.MaxValue - NearRailMargin;
    }
}
