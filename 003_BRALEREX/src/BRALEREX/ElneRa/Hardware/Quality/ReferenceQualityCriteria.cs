/*
 * Holds the default green thresholds for the reference quality criteria and tests quality ratings
 * against them. Callers can pass active thresholds, which replace a default per key only when
 * present, finite and non-negative. GetProgress and GetSignalProgress turn a rating into a
 * rankable number: 10 for each threshold met plus a fractional closeness sum. A missing or
 * non-finite score counts as failing throughout.
 */
using System.Collections.Generic;
using System.Linq;
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Hardware.Quality;

internal static class ReferenceQualityCriteria
{
    /// <summary>
    /// Can be overridden through the CollectiveQuality key in active thresholds.
    /// </summary>
    public const double DefaultCollectiveGreenThreshold = 0.8;
    public const string CollectiveQuality = "CollectiveQuality";
    public const string TriggerPlacementInWaveWindow = "TriggerPlacementInWaveWindow";
    public const string TriggerWaveHeight = "TriggerWaveHeight";
    public const string PreTriggerWaveHeight = "PreTriggerWaveHeight";
    public const string PreTriggerWaveHeightDelta = "PreTriggerWaveHeightDelta";
    public const string TriggerSpaceCentering = "TriggerSpaceCentering";
    public const string PeakFlattening = "PeakFlattening";
    public const string PhysicalLengthConsistency = "PhysicalLengthConsistency";
    /// <summary>
    /// These keys set which criteria the loops visit. Lookups through GetGreenThreshold and
    /// IsBelowGreenThreshold use the indexer, so a key not in this table throws
    /// KeyNotFoundException; that includes CollectiveQuality.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, double> GreenThresholds = new Dictionary<string, double>
    {
        [TriggerPlacementInWaveWindow] = 1.00,
        [TriggerWaveHeight] = 0.63,
        [PreTriggerWaveHeight] = 1.00,
        [PreTriggerWaveHeightDelta] = 0.63,
        [TriggerSpaceCentering] = 0.80,
        [PeakFlattening] = 0.95,
        [PhysicalLengthConsistency] = 1.00
    };

    /// <summary>
    /// Uses only the defaults and ignores overrides; every criterion must be present, finite and at
    /// or above its threshold.
    /// </summary>
    public static bool MeetsDefaultGreenThresholds(QualityRatingDto? quality)
    {
        if (quality is null || !double.IsFinite(quality.Value) || quality.Value < DefaultCollectiveGreenThreshold ||
            quality.IndividualScores is null)
            return false;

        foreach (var (key, threshold) in GreenThresholds)
        {
            if (!quality.IndividualScores.TryGetValue(key, out var score) || !double.IsFinite(score) ||
                score < threshold)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Scores are clamped to 0–1, and a threshold of 0 counts as full closeness; a score of 0.5
    /// against 0.63 is not met but adds about 0.794. With seven criteria plus the collective, the
    /// most is 8 × 10 + 8 = 88.
    /// </summary>
    public static double GetProgress(
        QualityRatingDto? quality,
        IReadOnlyDictionary<string, double>? activeThresholds = null)
    {
        if (quality?.IndividualScores is null || !double.IsFinite(quality.Value))
            return 0;

        var met = 0;
        var sub = 0.0;
        foreach (var (key, defaultThreshold) in GreenThresholds)
        {
            var threshold = ResolveThreshold(activeThresholds, key, defaultThreshold);
            var score = quality.IndividualScores.TryGetValue(key, out var metric) && double.IsFinite(metric)
                ? System.Math.Clamp(metric, 0, 1) : 0;
            if (score >= threshold) met++;
            sub += threshold <= 0 ? 1 : System.Math.Min(1, score / threshold);
        }

        var collectiveThreshold = GetCollectiveGreenThreshold(activeThresholds);
        var collective = System.Math.Clamp(quality.Value, 0, 1);
        if (collective >= collectiveThreshold) met++;
        sub += collectiveThreshold <= 0 ? 1 : System.Math.Min(1, collective / collectiveThreshold);
        return met * 10 + sub;
    }

    /// <summary>
    /// Skips physical length and the collective value and does not check the value is finite, so
    /// the most is 6 × 10 + 6 = 66.
    /// </summary>
    public static double GetSignalProgress(
        QualityRatingDto? quality,
        IReadOnlyDictionary<string, double>? activeThresholds = null)
    {
        if (quality?.IndividualScores is null) return 0;
        var met = 0;
        var sub = 0.0;
        foreach (var (key, defaultThreshold) in GreenThresholds)
        {
            if (key == PhysicalLengthConsistency) continue;
            var threshold = ResolveThreshold(activeThresholds, key, defaultThreshold);
            var score = quality.IndividualScores.TryGetValue(key, out var metric) && double.IsFinite(metric)
                ? System.Math.Clamp(metric, 0, 1) : 0;
            if (score >= threshold) met++;
            sub += threshold <= 0 ? 1 : System.Math.Min(1, score / threshold);
        }
        return met * 10 + sub;
    }

    /// <summary>
    /// True when the rating, its scores or the key are missing, or when the score is non-finite.
    /// </summary>
    public static bool IsBelowGreenThreshold(
        QualityRatingDto? quality,
        string key,
        IReadOnlyDictionary<string, double>? activeThresholds = null)
    {
        var threshold = ResolveThreshold(activeThresholds, key, GreenThresholds[key]);
        return quality?.IndividualScores is null ||
               !quality.IndividualScores.TryGetValue(key, out var score) ||
               !double.IsFinite(score) ||
               score < threshold;
    }

    public static bool IsTriggerPlacementGreen(
        QualityRatingDto? quality,
        IReadOnlyDictionary<string, double>? activeThresholds = null) =>
        !IsBelowGreenThreshold(quality, TriggerPlacementInWaveWindow, activeThresholds);

    /// <summary>
    /// True only when the collective is green, a delta score is present and below green, and every
    /// other criterion is green; in other words, the delta is the one failing criterion. A missing
    /// delta score gives false here.
    /// </summary>
    public static bool IsPreTriggerDeltaOnlyRuleBelowGreenThreshold(
        QualityRatingDto? quality,
        IReadOnlyDictionary<string, double>? activeThresholds = null) =>
        quality?.IndividualScores is not null &&
        double.IsFinite(quality.Value) &&
        quality.Value >= GetCollectiveGreenThreshold(activeThresholds) &&
        quality.IndividualScores.TryGetValue(PreTriggerWaveHeightDelta, out var deltaScore) &&
        double.IsFinite(deltaScore) &&
        deltaScore < GetGreenThreshold(PreTriggerWaveHeightDelta, activeThresholds) &&
        GreenThresholds.Keys.All(key =>
            key == PreTriggerWaveHeightDelta || !IsBelowGreenThreshold(quality, key, activeThresholds));

    public static double GetGreenThreshold(
        string key,
        IReadOnlyDictionary<string, double>? activeThresholds = null) =>
        ResolveThreshold(activeThresholds, key, GreenThresholds[key]);

    public static double GetCollectiveGreenThreshold(IReadOnlyDictionary<string, double>? activeThresholds = null) =>
        ResolveThreshold(activeThresholds, CollectiveQuality, DefaultCollectiveGreenThreshold);

    /// <summary>
    /// Falls back to the default when the override is missing, non-finite or negative.
    /// </summary>
    private static double ResolveThreshold(
        IReadOnlyDictionary<string, double>? activeThresholds,
        string key,
        double defaultThreshold) =>
        activeThresholds is not null &&
        activeThresholds.TryGetValue(key, out var threshold) &&
        double.IsFinite(threshold) &&
        threshold >= 0
            ? threshold
            : defaultThreshold;
}
