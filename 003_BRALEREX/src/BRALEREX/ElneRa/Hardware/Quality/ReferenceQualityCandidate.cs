/*
 * Pairs a tuning input with its waveform state and a placement confirmation flag.
 */
namespace BRALEREX.ElneRa.Hardware.Quality;

internal sealed record ReferenceQualityCandidate(
    ReferenceQualityTuningInput Input,
    bool PlacementConfirmed,
    AutoSetWaveformState Waveform);
