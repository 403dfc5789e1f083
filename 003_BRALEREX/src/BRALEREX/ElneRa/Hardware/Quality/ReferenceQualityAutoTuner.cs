/*
 * Plans one automatic tuning step for delay, gain and threshold from a captured reference waveform
 * and its quality scores. Plan checks and normalises the wave, keeps only the samples the range
 * covers, and splits them into segments on the polarity's side of the baseline. It then takes the
 * first segment after the overlay start that reaches the threshold amplitude as the trigger, and
 * the segment before it as the pre-trigger. Checks run in a fixed order: clipping, trigger
 * placement, physical length, missing pre-trigger, then gain and threshold; the first case that
 * applies returns. Results come from Create, which carries the new settings, or from Stop, which
 * keeps the input settings and gives a failure reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.ViewModels;

namespace BRALEREX.ElneRa.Hardware.Quality;

internal static class ReferenceQualityAutoTuner
{
    /// <summary>
    /// Wave length accepted as-is by NormalizeWave, and the number of intervals (249) used to
    /// derive sample spacing.
    /// </summary>
    private const int SampleCount = 250;
    /// <summary>
    /// Zero level of byte samples; every amplitude here is a distance from it.
    /// </summary>
    private const int Baseline = 128;
    /// <summary>
    /// Converts threshold setting units to overlay amplitude: a setting of 10 maps to 58.75 above
    /// or below the baseline.
    /// </summary>
    private const double ThresholdDisplayScale = 5.875;
    /// <summary>
    /// Fraction of the analysed window where the trigger peak should land.
    /// </summary>
    private const double TargetTriggerRatio = 0.30;
    private const double MinimumUsableTriggerAmplitude = 12;
    private const double TargetTriggerAmplitude = 88;
    private const double MinimumTargetTriggerAmplitude = 68;
    private const double MaximumTargetTriggerAmplitude = 108;
    private const double MinimumTargetPreTriggerAmplitude = 8;
    private const double MaximumTargetPreTriggerAmplitude = 58;
    /// <summary>
    /// Largest gain change, in dB and in either direction, allowed in one step.
    /// </summary>
    private const double MaximumGainStepDb = 2;

    public static ReferenceQualityTuningAdjustment Plan(ReferenceQualityTuningInput input)
    {
        ArgumentNullException.ThrowIfNull(input);
        var wave = NormalizeWave(input.RawGraphData);
        // A wave of unsupported length, a non-positive or non-finite delay or range, or a
        // non-finite gain all stop here.
        if (wave is null || !IsPositiveFinite(input.DelayMm) || !IsPositiveFinite(input.RangeMm) ||
            !double.IsFinite(input.GainDb)) return Stop(input, ReferenceQualityTuningFailure.InvalidWaveform);

        // Spacing spreads the range ceiling over 249 intervals, and the count is how many samples
        // fit in the actual range; if the ceiling were 100 and the range 50, spacing is about
        // 0.4016 and count is floor(124.5)+1 = 125.
        var referenceSampleSpacing = ElneRaMath.GetRangeCeiling(input.RangeMm) / (SampleCount - 1);
        var referenceSampleCount = Math.Min(SampleCount, (int)Math.Floor(input.RangeMm / referenceSampleSpacing) + 1);
        // Fewer than three samples cannot hold a segment of the minimum length FindWaves keeps.
        if (referenceSampleCount < 3)
            return Stop(input, ReferenceQualityTuningFailure.InvalidWaveform);

        var analysisWave = wave[..referenceSampleCount].ToArray();
        if (!MultiMaxPolarity.TryParse(input.Polarity, out var positivePolarity))
            return Stop(input, ReferenceQualityTuningFailure.InvalidWaveform);

        var isElon = input.Mode == MultiMaxMode.Elongation;
        // Analysis runs on the raw graph data; only its clipping flag and peak amplitude are used
        // below.
        var waveform = AutoSetWaveform.Analyze(input.RawGraphData, input.RangeMm);
        var thresholdAmplitude = ResolveThresholdAmplitude(
            input.OverlayThreshold,
            input.Threshold,
            positivePolarity);

        // Outside elongation mode, clipping lowers gain by 2 dB, floored at 0, and scales the
        // threshold amplitude by the same factor; 10 dB to 8 dB gives a scale of about 0.794. At 0
        // dB nothing can be reduced, so it stops as saturated.
        if (!isElon && waveform.HasClipping)
        {
            var reducedGain = RoundSetting(Math.Max(0, input.GainDb - 2));
            if (reducedGain >= input.GainDb)
                return Stop(input, ReferenceQualityTuningFailure.SaturatedSignal);
            var reductionScale = Math.Pow(10, (reducedGain - input.GainDb) / 20);
            return Create(
                input,
                input.DelayMm,
                reducedGain,
                input.GateMm,
                ToThresholdSetting(thresholdAmplitude * reductionScale),
                ReferenceQualityTuningFailure.None);
        }

        var waves = FindWaves(analysisWave, positivePolarity);
        // No segments, or a strongest segment under 12, means the signal is too weak to tune.
        if (waves.Count == 0 || waves.Max(candidate => candidate.Amplitude) < MinimumUsableTriggerAmplitude)
            return Stop(input, ReferenceQualityTuningFailure.WeakSignal);

        // The overlay start is compared with segment start indices, so it is in samples; a
        // non-finite value means 0, and the trigger must start strictly after it.
        var overlayStartSample = double.IsFinite(input.OverlayStart) ? input.OverlayStart : 0;
        var triggerIndex = waves.FindIndex(candidate =>
            candidate.Start > overlayStartSample && candidate.Amplitude >= thresholdAmplitude);
        if (triggerIndex < 0)
            return Stop(input, ReferenceQualityTuningFailure.InvalidWaveform);

        var trigger = waves[triggerIndex];
        var preTrigger = triggerIndex > 0 ? waves[triggerIndex - 1] : null;
        // With 250 samples the target peak index is 249 × 0.3 = 74.7.
        var targetTriggerCenter = (referenceSampleCount - 1) * TargetTriggerRatio;
        var delay = input.DelayMm;
        var gain = input.GainDb;
        var gate = input.GateMm;
        var threshold = input.Threshold;
        var thresholdAlreadyAdjusted = false;

        // Placement is fixed first and returned alone. Delay shifts by the peak's offset from the
        // target converted to mm, with a floor of 0.1; a peak at 100 with spacing 0.4 gives (100 −
        // 74.7) × 0.4 ≈ +10.1 mm. If rounding leaves no change, placement counts as unreachable.
        if (!isElon && input.Quality is not null &&
            IsBelowGreenThreshold(input, ReferenceQualityCriteria.TriggerPlacementInWaveWindow))
        {
            delay = RoundSetting(Math.Max(0.1, input.DelayMm + ((trigger.PeakIndex - targetTriggerCenter) * referenceSampleSpacing)));
            var candidate = Create(
                input,
                delay,
                gain,
                gate,
                threshold,
                ReferenceQualityTuningFailure.None);
            return candidate.HasChanges
                ? candidate
                : Stop(input, ReferenceQualityTuningFailure.TriggerPlacementUnreachable);
        }

        // Stops only when a physical length score is present and below green; a missing score does
        // not stop here.
        if (!isElon &&
            input.Quality?.IndividualScores is { } physicalQualityScores &&
            physicalQualityScores.TryGetValue(ReferenceQualityCriteria.PhysicalLengthConsistency, out var physicalScore) &&
            physicalScore < ReferenceQualityCriteria.GetGreenThreshold(
                ReferenceQualityCriteria.PhysicalLengthConsistency,
                input.GreenThresholds))
            return Stop(input, ReferenceQualityTuningFailure.PhysicalLengthMismatch);

        // With no wave before the trigger, delay moves earlier by 18% of the range and the
        // threshold drops to half the trigger amplitude. It stops if the delay cannot move by
        // 0.05, for example when it is already at the 0.1 floor.
        if (preTrigger is null)
        {
            var referenceEndDelay = RoundSetting(Math.Max(0.1, input.DelayMm - (input.RangeMm * 0.18)));
            if (Math.Abs(referenceEndDelay - input.DelayMm) < 0.05)
                return Stop(input, ReferenceQualityTuningFailure.MissingPreTriggerWave);
            threshold = ToThresholdSetting(trigger.Amplitude * 0.5);
            return Create(
                input,
                referenceEndDelay,
                gain,
                gate,
                threshold,
                ReferenceQualityTuningFailure.None);
        }

        // In elongation mode, peak flattening and the 120 peak limit are not considered.
        var needsGainAdjustment = IsCollectiveBelowGreenThreshold(input) ||
                                  IsBelowGreenThreshold(input, ReferenceQualityCriteria.TriggerWaveHeight) ||
                                  IsBelowGreenThreshold(input, ReferenceQualityCriteria.PreTriggerWaveHeight) ||
                                  IsBelowGreenThreshold(input, ReferenceQualityCriteria.PreTriggerWaveHeightDelta) ||
                                  (!isElon && (IsBelowGreenThreshold(input, ReferenceQualityCriteria.PeakFlattening) ||
                                               waveform.PeakAmplitude > 120));

        if (needsGainAdjustment)
        {
            var deltaNeedsAdjustment = IsBelowGreenThreshold(input, ReferenceQualityCriteria.PreTriggerWaveHeightDelta);
            var gainScale = CalculateGainScale(
                trigger.Amplitude,
                preTrigger.Amplitude,
                deltaNeedsAdjustment);
            // Caps the scale so the waveform peak would not pass 120; Math.Max guards against
            // dividing by zero.
            if (!isElon)
                gainScale = Math.Min(gainScale, 120 / Math.Max(1, waveform.PeakAmplitude));
            // Scale becomes dB clamped to ±2: a scale of 1.5 is 3.52 dB, so it is clamped to 2.
            // Steps under 0.5 dB are ignored, and the gain stays within 0–110.
            var gainDeltaDb = Math.Clamp(20 * Math.Log10(gainScale), -MaximumGainStepDb, MaximumGainStepDb);
            if (Math.Abs(gainDeltaDb) >= 0.5)
            {
                gain = RoundSetting(Math.Clamp(input.GainDb + gainDeltaDb, 0, 110));
            }
        }

        // Uses the gain actually chosen after rounding and clamping, so it is 1 when the gain did
        // not change.
        var actualGainScale = Math.Pow(10, (gain - input.GainDb) / 20);
        // The threshold goes midway between the trigger and pre-trigger amplitudes, scaled to the
        // new gain. GetScore gives 0 for a missing centering score, so a low collective alone also
        // triggers this.
        if (!isElon && (
                IsBelowGreenThreshold(input, ReferenceQualityCriteria.TriggerSpaceCentering) ||
                (IsCollectiveBelowGreenThreshold(input) && GetScore(input.Quality, ReferenceQualityCriteria.TriggerSpaceCentering) < 0.98)))
        {
            threshold = ToThresholdSetting(((trigger.Amplitude + preTrigger.Amplitude) / 2) * actualGainScale);
            thresholdAlreadyAdjusted = true;
        }

        // If only the gain moved, the threshold is rescaled so it keeps the same level relative to
        // the signal.
        if (!thresholdAlreadyAdjusted && Math.Abs(gain - input.GainDb) >= 0.05)
        {
            threshold = ToThresholdSetting(thresholdAmplitude * actualGainScale);
        }

        var tunedCandidate = Create(
            input,
            delay,
            gain,
            gate,
            threshold,
            ReferenceQualityTuningFailure.None);
        // Unlike Stop, this keeps the tuned values, which lie within 0.05 of the inputs and have
        // the same threshold.
        return tunedCandidate.HasChanges
            ? tunedCandidate
            : tunedCandidate with { CanContinue = false, Failure = ReferenceQualityTuningFailure.NoUsefulAdjustment };
    }

    /// <summary>
    /// The first flag is true when any distance setting moved by at least 0.05 or the threshold
    /// changed; the second is always true.
    /// </summary>
    private static ReferenceQualityTuningAdjustment Create(
        ReferenceQualityTuningInput input,
        double delay,
        double gain,
        double gate,
        int threshold,
        ReferenceQualityTuningFailure failure) => new(
            delay,
            gain,
            gate,
            threshold,
            Math.Abs(delay - input.DelayMm) >= 0.05 ||
            Math.Abs(gain - input.GainDb) >= 0.05 ||
            Math.Abs(gate - input.GateMm) >= 0.05 ||
            threshold != input.Threshold,
            true,
            failure);

    /// <summary>
    /// Returns the input settings with both flags false and the given failure.
    /// </summary>
    private static ReferenceQualityTuningAdjustment Stop(
        ReferenceQualityTuningInput input,
        ReferenceQualityTuningFailure failure) => new(
            input.DelayMm,
            input.GainDb,
            input.GateMm,
            input.Threshold,
            false,
            false,
            failure);

    /// <summary>
    /// Mode chooses between the elongation and the reference criteria.
    /// </summary>
    private static bool IsBelowGreenThreshold(ReferenceQualityTuningInput input, string key) =>
        input.Mode == MultiMaxMode.Elongation
            ? ElongationQualityCriteria.IsBelowGreenThreshold(input.Quality, key, input.GreenThresholds)
            : ReferenceQualityCriteria.IsBelowGreenThreshold(input.Quality, key, input.GreenThresholds);

    /// <summary>
    /// A missing quality rating or a non-finite value counts as below green.
    /// </summary>
    private static bool IsCollectiveBelowGreenThreshold(ReferenceQualityTuningInput input) =>
        input.Quality is null || !double.IsFinite(input.Quality.Value) || input.Quality.Value <
            (input.Mode == MultiMaxMode.Elongation
                ? ElongationQualityCriteria.GetCollectiveGreenThreshold(input.GreenThresholds)
                : ReferenceQualityCriteria.GetCollectiveGreenThreshold(input.GreenThresholds));

    /// <summary>
    /// A missing or non-finite score reads as 0, so any comparison treats it as failing.
    /// </summary>
    private static double GetScore(QualityRatingDto? quality, string key) =>
        quality?.IndividualScores is { } scores && scores.TryGetValue(key, out var value) && double.IsFinite(value)
            ? value
            : 0;

    /// <summary>
    /// A 250-sample wave is copied and a 501-byte graph goes through the conversion helper; any
    /// other length gives null.
    /// </summary>
    private static byte[]? NormalizeWave(byte[]? rawGraphData) => rawGraphData switch
    {
        null => null,
        { Length: SampleCount } samples => samples.ToArray(),
        { Length: 501 } graphData => MultiMaxHelpers.ConvertGraphBytesToWaveV2(graphData),
        _ => null
    };

    /// <summary>
    /// The loop runs one step past the end so that a segment reaching the last sample is closed.
    /// Segments under three samples are dropped: samples above the baseline at 4 and 5 only are
    /// discarded.
    /// </summary>
    private static List<WaveSegment> FindWaves(byte[] wave, bool positivePolarity)
    {
        var waves = new List<WaveSegment>();
        int? active = null;

        for (var index = 0; index <= wave.Length; index++)
        {
            var belongsToWave = index < wave.Length &&
                                (positivePolarity ? wave[index] > Baseline : wave[index] < Baseline);
            switch (belongsToWave)
            {
                case true when active is null:
                    active = index;
                    break;
                case false when active is { } start:
                {
                    const int minimumWaveSamples = 3;
                    if (index - start >= minimumWaveSamples)
                        waves.Add(CreateSegment(wave, start, index - 1));
                    active = null;
                    break;
                }
            }
        }

        return waves;
    }

    /// <summary>
    /// Climbs from the midpoint toward a larger neighbour until it reaches a local maximum; with
    /// start 10 and end 15 it begins at 13. Each move strictly raises the amplitude, so the loop
    /// ends, and at the edges a missing neighbour counts as equal.
    /// </summary>
    private static WaveSegment CreateSegment(byte[] wave, int start, int end)
    {
        var currentPeakIndex = start + ((end - start + 1) / 2);
        while (true)
        {
            var currentAmplitude = Math.Abs(wave[currentPeakIndex] - Baseline);
            var previousAmplitude = currentPeakIndex > start
                ? Math.Abs(wave[currentPeakIndex - 1] - Baseline)
                : currentAmplitude;
            var nextAmplitude = currentPeakIndex < end
                ? Math.Abs(wave[currentPeakIndex + 1] - Baseline)
                : currentAmplitude;

            if (currentAmplitude >= previousAmplitude && currentAmplitude >= nextAmplitude)
                return new WaveSegment(start, end, currentPeakIndex, currentAmplitude);
            if (previousAmplitude > currentAmplitude)
                currentPeakIndex--;
            else
                currentPeakIndex++;
        }
    }

    /// <summary>
    /// A finite, positive overlay Y is preferred and becomes an amplitude if it falls in (0, 128];
    /// with positive polarity, 200 gives 72. Otherwise the amplitude comes from the threshold
    /// setting.
    /// </summary>
    private static double ResolveThresholdAmplitude(double overlayThreshold, int threshold, bool positivePolarity)
    {
        if (double.IsFinite(overlayThreshold) && overlayThreshold > 0)
        {
            var amplitude = positivePolarity
                ? overlayThreshold - Baseline
                : Baseline - overlayThreshold;
            if (amplitude is > 0 and <= Baseline)
                return amplitude;
        }

        return Math.Abs(ConvertThresholdSettingToOverlayY(threshold, positivePolarity) - Baseline);
    }

    /// <summary>
    /// Setting × 5.875, clamped to 0–128, placed above the baseline for positive polarity and below
    /// it otherwise; 10 gives 186.75 with positive polarity.
    /// </summary>
    private static double ConvertThresholdSettingToOverlayY(int threshold, bool positivePolarity)
    {
        var displayAmplitude = Math.Clamp(
            threshold * ThresholdDisplayScale,
            0,
            Baseline);
        return positivePolarity
            ? Baseline + displayAmplitude
            : Baseline - displayAmplitude;
    }

    /// <summary>
    /// The lower bound lifts the trigger to at least 68 and the pre-trigger to at least 8. The
    /// upper bound keeps them at or under 108 and 58. The preferred scale makes their difference 45
    /// when the delta needs fixing, and otherwise brings the trigger to 88. For trigger 40 and
    /// pre-trigger 20, the bounds are 1.7 and 2.7 and the result is 2.2, or 2.25 for delta. If the
    /// bounds conflict, only the cap applies.
    /// </summary>
    private static double CalculateGainScale(
        double triggerAmplitude,
        double preTriggerAmplitude,
        bool deltaNeedsAdjustment)
    {
        var minimumScaleForFlankVisibility = Math.Max(
            MinimumTargetTriggerAmplitude / Math.Max(1, triggerAmplitude),
            MinimumTargetPreTriggerAmplitude / Math.Max(1, preTriggerAmplitude));
        var maximumScaleForSignalHeight = Math.Min(
            MaximumTargetTriggerAmplitude / Math.Max(1, triggerAmplitude),
            MaximumTargetPreTriggerAmplitude / Math.Max(1, preTriggerAmplitude));
        var amplitudeDelta = Math.Abs(triggerAmplitude - preTriggerAmplitude);
        var deltaBasedScale = deltaNeedsAdjustment && amplitudeDelta > 1
            ? 45 / amplitudeDelta
            : TargetTriggerAmplitude / Math.Max(1, triggerAmplitude);

        return minimumScaleForFlankVisibility <= maximumScaleForSignalHeight
            ? Math.Clamp(deltaBasedScale, minimumScaleForFlankVisibility, maximumScaleForSignalHeight)
            : Math.Min(deltaBasedScale, maximumScaleForSignalHeight);
    }

    /// <summary>
    /// The top setting is floor(127 / 5.875) = 21; amplitude 60 rounds to setting 10, and results
    /// are clamped to 1–21.
    /// </summary>
    private static int ToThresholdSetting(double amplitude)
    {
        var maximumThreshold = (int)Math.Floor(127 / ThresholdDisplayScale);
        return Math.Clamp((int)Math.Round(amplitude / ThresholdDisplayScale), 1, maximumThreshold);
    }

    /// <summary>
    /// One decimal, with midpoints rounded away from zero: 2.25 becomes 2.3.
    /// </summary>
    private static double RoundSetting(double value) =>
        Math.Round(value, 1, MidpointRounding.AwayFromZero);

    private static bool IsPositiveFinite(double value) =>
        double.IsFinite(value) && value > 0;

    /// <summary>
    /// Start and End are inclusive sample indices; Amplitude is the peak's distance from the
    /// baseline.
    /// </summary>
    private sealed record WaveSegment(int Start, int End, int PeakIndex, double Amplitude);
}
