/*
 * Scores an elongation quality rating against green thresholds for three individual rows and the
 * collective value, with caller-supplied thresholds overriding the defaults key by key.
 * GetProgress combines the number of green rows and the partial progress toward each threshold
 * into one comparable number. IsBelowGreenThreshold and GetCollectiveGreenThreshold apply the same
 * thresholds to a single row. ResolveThreshold handles every threshold lookup, so an override that
 * is missing, non-finite or negative falls back to the default.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;
using System;
using System.Collections.Generic;

namespace BRALEREX.ElneRa.Hardware.Quality
{
    /// <summary>
    /// Keeps the transducer elongation's row green rules and aggregate progress in one testable place.
    /// </summary>
    internal static class ElongationQualityCriteria
    {
        public const double DefaultCollectiveGreenThreshold = 0.80;

        public const string CollectiveQuality = "CollectiveQuality";
        public const string TriggerWaveHeight = "TriggerWaveHeight";
        public const string PreTriggerWaveHeight = "PreTriggerWaveHeight";
        public const string PreTriggerWaveHeightDelta = "PreTriggerWaveHeightDelta";

        public static readonly IReadOnlyDictionary<string, double> GreenThresholds =
            new Dictionary<string, double>
            {
                [TriggerWaveHeight] = 0.63,
                [PreTriggerWaveHeight] = 1.00,
                [PreTriggerWaveHeightDelta] = 0.63
            };

        /// <summary>
        /// Each green row adds 10 and each row adds up to 1 for progress, so the result ranges from
        /// 0 to 44 and green rows always outweigh partial progress; with default thresholds, scores
        /// 0.63, 0.5 and 0.315 and a collective value of 0.9 give two green rows plus 1 + 0.5 + 0.5
        /// + 1, which is 23.
        /// </summary>
        public static double GetProgress(
            QualityRatingDto? quality,
            IReadOnlyDictionary<string, double>? activeThresholds = null)
        {
            // Missing individual scores or a non-finite collective value give the lowest result of
            // 0.
            if (quality?.IndividualScores is null || !double.IsFinite(quality.Value))
                return 0;

            var greenRows = 0;
            var thresholdProgress = 0.0;
            foreach (var (key, defaultThreshold) in GreenThresholds)
            {
                var threshold = ResolveThreshold(activeThresholds, key, defaultThreshold);
                // A missing or non-finite score counts as 0, and scores are clamped to 0..1, so
                // any threshold above 1 can never turn green.
                var score = quality.IndividualScores.TryGetValue(key, out var recorded) && double.IsFinite(recorded)
                    ? Math.Clamp(recorded, 0, 1)
                    : 0;
                if (score >= threshold)
                    greenRows++;
                // A zero threshold counts as full progress and also avoids dividing by zero; any
                // score meets it.
                thresholdProgress += threshold <= 0
                    ? 1
                    : Math.Min(1, score / threshold);
            }

            var collectiveGreenThreshold = GetCollectiveGreenThreshold(activeThresholds);
            var collectiveQuality = Math.Clamp(quality.Value, 0, 1);
            if (collectiveQuality >= collectiveGreenThreshold)
                greenRows++;
            thresholdProgress += collectiveGreenThreshold <= 0
                ? 1
                : Math.Min(1, collectiveQuality / collectiveGreenThreshold);

            return greenRows * 10 + thresholdProgress;
        }

        /// <summary>
        /// Uses the same per-row thresholds that colour the table, defaulting when no valid active threshold exists.
        /// </summary>
        public static bool IsBelowGreenThreshold(
            QualityRatingDto? quality,
            string key,
            IReadOnlyDictionary<string, double>? activeThresholds = null)
        {
            // The key must be one of the three individual row keys, because the dictionary indexer
            // throws for any other key, including CollectiveQuality.
            var threshold = ResolveThreshold(activeThresholds, key, GreenThresholds[key]);
            return quality?.IndividualScores is null ||
                !quality.IndividualScores.TryGetValue(key, out var score) ||
                !double.IsFinite(score) ||
                score < threshold;
        }

        public static double GetCollectiveGreenThreshold(
            IReadOnlyDictionary<string, double>? activeThresholds = null) =>
            ResolveThreshold(activeThresholds, CollectiveQuality, DefaultCollectiveGreenThreshold);

        /// <summary>
        /// Zero is accepted as an override, which makes that row always green.
        /// </summary>
        private static double ResolveThreshold(
            IReadOnlyDictionary<string, double>? activeThresholds,
            string key,
            double defaultThreshold) =>
            activeThresholds?.TryGetValue(key, out var threshold) == true &&
            double.IsFinite(threshold) &&
            threshold >= 0
                ? threshold
                : defaultThreshold;
    }
}
