using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Shared.Helpers;

public static class CalibrationDisplayFormat
{
    /// <summary>
    /// Readings are normalized to 20 °C, as the server and the offline converter do.
    /// </summary>
    private const double NormalizeTemp = 20;

    /// <summary>
    /// A sensor calibration's time-of-flight offset as a length in the rod's material; null when
    /// the calibration or the material factors are missing or give no valid length.
    /// </summary>
    public static double? OffsetMillimeters(CalibrationReadDto? calibration, MaterialFactors? materialFactors)
    {
        if (calibration?.Normalized is null || materialFactors is null)
        {
            return null;
        }

        try
        {
            return ElneRaMath.CalculateOffsetMm(
                materialFactors.TempCoef,
                materialFactors.Velocity,
                calibration.Normalized.ResultTofNs,
                calibration.Normalized.TemperatureC,
                NormalizeTemp);
        }
        catch (ArgumentException)
        {
            // ElneRaMath rejects zero, NaN and infinite inputs and results.
            return null;
        }
    }
}
