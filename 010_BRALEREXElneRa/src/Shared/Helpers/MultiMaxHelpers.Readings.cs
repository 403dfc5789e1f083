using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Shared.Helpers;

public static partial class MultiMaxHelpers
{
    /// <summary>
    /// The stored zero crossing of a reading in millimetres, moved back by the offset like the
    /// waveform; -1, the mark for no zero crossing, when the reading holds none.
    /// </summary>
    public static double GetZeroX(ReadingDataDto? readingData, double offsetMm)
    {
        if (readingData?.Graph?.OverlayZeroX is not { } overlayZeroX || overlayZeroX <= 0 || readingData.Settings is null)
        {
            return -1;
        }

        return OverlayToMillimeters(overlayZeroX, readingData.Settings.RangeMm, readingData.Settings.DelayMm) - offsetMm;
    }
}
