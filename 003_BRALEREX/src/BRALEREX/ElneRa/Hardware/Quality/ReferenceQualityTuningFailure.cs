/*
 * Names the outcomes of a reference-quality tuning step, with None for no failure and the others
 * for distinct stopping causes.
 */
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.ViewModels;

namespace BRALEREX.ElneRa.Hardware.Quality;

internal enum ReferenceQualityTuningFailure
{
    None,
    InvalidWaveform,
    WeakSignal,
    PhysicalLengthMismatch,
    MissingPreTriggerWave,
    TriggerPlacementUnreachable,
    NoUsefulAdjustment,
    SaturatedSignal,
    AdjustmentLimitReached
}
