using System.Globalization;
using System.Text.RegularExpressions;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Shared.Helpers;

/// <summary>
/// Conversions between what the MultiMax gauge sends (graph bytes, the overlay line) and what the
/// app stores and draws (base64 text, points in millimetres).
/// </summary>
public static partial class MultiMaxHelpers
{
    /// <summary>
    /// The overlay reports positions on a 0–250 scale that covers 97 % of the rounded-up visible
    /// range, starting at the delay.
    /// </summary>
    private const double OverlayScale = 250.0;
    private const double OverlayVisibleShare = 0.97;

    public static string ConvertGraphWaveToBase64(byte[] wave)
    {
        return Convert.ToBase64String(wave);
    }

    public static byte[] ConvertBase64ToWaves(string base64)
    {
        return string.IsNullOrEmpty(base64) ? Array.Empty<byte>() : Convert.FromBase64String(base64);
    }

    /// <summary>
    /// The gauge's 501-byte graph frame (two 250-byte graphs) folded into one 250-sample wave.
    /// </summary>
    public static byte[] ConvertGraphBytesToWaveV2(byte[] graphBytes)
    {
        return ElneRaMath.ConvertGraphBytesToWaveV2(graphBytes);
    }

    /// <summary>
    /// Reads the gauge's OVERLAY answer: start, stop, flank and zero crossing on the overlay scale,
    /// then the trigger threshold on the wave's 0–255 scale, in that order. The trigger is drawn
    /// from the start to the flank at the threshold height, and the zero crossing is returned in
    /// millimetres; either is null when its positions are not above zero. All three are null when
    /// the answer does not hold five numbers.
    /// </summary>
    public static (ElneRaMath.Vector2Point[]? TriggerPoint, double? ZeroX,
        (double Start, double Stop, double Flank, double ZeroX, double Threshold)? Overlay)
        GetOverlayData(string? overlay, double rangeMm, double delayMm)
    {
        var numbers = ParseNumbers(overlay);
        if (numbers.Count < 5)
        {
            return (null, null, null);
        }

        var (start, stop, flank, zeroX, threshold) = (numbers[0], numbers[1], numbers[2], numbers[3], numbers[4]);

        ElneRaMath.Vector2Point[]? triggerPoint = start > 0 && flank > 0
            ? [
                new ElneRaMath.Vector2Point(OverlayToMillimeters(start, rangeMm, delayMm), threshold),
                new ElneRaMath.Vector2Point(OverlayToMillimeters(flank, rangeMm, delayMm), threshold)
            ]
            : null;
        double? zeroXMm = zeroX > 0 ? OverlayToMillimeters(zeroX, rangeMm, delayMm) : null;

        return (triggerPoint, zeroXMm, (start, stop, flank, zeroX, threshold));
    }

    /// <summary>
    /// Overlay position to the graph's X axis, for example 125 with a 7.703 mm range ceiling and a
    /// delay of 150 mm gives 150 + 0.5 × 7.703 × 0.97 = 153.736 mm.
    /// </summary>
    private static double OverlayToMillimeters(double overlayPosition, double rangeMm, double delayMm)
    {
        return delayMm + overlayPosition / OverlayScale * ElneRaMath.GetRangeCeiling(rangeMm) * OverlayVisibleShare;
    }

    private static List<double> ParseNumbers(string? text)
    {
        var numbers = new List<double>();
        if (string.IsNullOrWhiteSpace(text))
        {
            return numbers;
        }

        foreach (Match match in NumberPattern().Matches(text))
        {
            // A comma as decimal separator is read as a point.
            if (double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                numbers.Add(number);
            }
        }
        return numbers;
    }

    [GeneratedRegex(@"[-+]?\d+(?:[.,]\d+)?")]
    private static partial Regex NumberPattern();
}
