/*
 * Raises an auto-set range result so it is never below a fixed minimum or, when the range before
 * auto-set is positive and finite, below that earlier range.
 */
using BRALEREX.ElneRa.Maths;
using System;

namespace BRALEREX.ElneRa.Hardware.Quality
{
    internal static class AdvancedAutoSetRange
    {
        public static readonly double MinimumRangeMm =
            Math.Round(ElneRaMath.GetRangeCeiling(7.704), 3, MidpointRounding.AwayFromZero);

        public static double Resolve(
            double autoSetRange,
            double rangeBeforeAutoSet)
        {
            // A zero, negative, NaN or infinite result is returned unchanged, so the caller still
            // sees the failed value.
            if (!IsPositiveFinite(autoSetRange))
                return autoSetRange;

            var resolved = Math.Max(autoSetRange, MinimumRangeMm);
            if (IsPositiveFinite(rangeBeforeAutoSet))
                resolved = Math.Max(resolved, rangeBeforeAutoSet);

            return resolved;
        }

        private static bool IsPositiveFinite(double value) =>
            double.IsFinite(value) && value > 0;
    }
}
