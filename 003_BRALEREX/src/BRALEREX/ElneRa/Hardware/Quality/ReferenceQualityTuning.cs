/*
 * Declares the data passed into and returned from reference quality tuning. The input carries the
 * raw graph, current instrument settings, overlay values, quality rating and green thresholds. The
 * adjustment returns new settings with change and continuation flags and a failure reason.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.ViewModels;
using System.Collections.Generic;

namespace BRALEREX.ElneRa.Hardware.Quality
{
    internal sealed record ReferenceQualityTuningInput(
        byte[]? RawGraphData,
        double DelayMm,
        double RangeMm,
        double GainDb,
        double GateMm,
        int Threshold,
        string Polarity,
        double OverlayStart,
        double OverlayThreshold,
        QualityRatingDto? Quality,
        IReadOnlyDictionary<string, double> GreenThresholds,
        MultiMaxMode Mode = MultiMaxMode.Reference);

    internal sealed record ReferenceQualityTuningAdjustment(
        double DelayMm,
        double GainDb,
        double GateMm,
        int Threshold,
        bool HasChanges,
        bool CanContinue,
        ReferenceQualityTuningFailure Failure);
}
