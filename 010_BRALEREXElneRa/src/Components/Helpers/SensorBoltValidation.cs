/*
 * Checks sensor size and frequency pairings, alone or against a bolt diameter, and looks up
 * localized display text for sizes and frequencies. ValidFrequencyOfSize works on the typed enums.
 * IsMatch takes loosely typed values, reduces each to a lowercase string with
 * NormalizeEnumLikeValue, parses frequency and diameter from those strings, and returns true
 * whenever an input cannot be read.
 */
using System.Globalization;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Helpers;

public static class SensorBoltValidation
{
    private static readonly SensorSize[] mHz5Sizes = [SensorSize.OneEighth, SensorSize.OneQuarter];
    private static readonly SensorSize[] mHz2_25Sizes = [SensorSize.ThreeEighths, SensorSize.OneHalf, SensorSize.ThreeQuarters];

    // Each sensor have a frequency that dependes on the size of the rod.
    public static bool ValidFrequencyOfSize(SensorSize size, SensorFrequency frequency)
{
    // Any frequency other than the two cases falls to default and is rejected. A size missing from
    // the list for its frequency is rejected too.
    switch (frequency)
    {
        case SensorFrequency.MHz5:
            if (!mHz5Sizes.Contains(size))
                return false;
            break;

        case SensorFrequency.MHz2_25:
            if (!mHz2_25Sizes.Contains(size))
                return false;
            break;

        default:
            return false;
    }

    return true;
}

    /// <summary>
    /// Returns the localized display text for the specified sensor frequency.
    /// </summary>
    public static string FormatFrequency(object sensorFrequency)
    {
        // The lowercased enum name forms the resource key. ResourceManager.GetString returns null
        // when no entry has that key.
        string frequencyKey = sensorFrequency.ToString().ToLower();
        // Localizes values.
        return Strings.ResourceManager.GetString($"sensor_frequency_{frequencyKey}");
    }

    /// <summary>
    /// Returns the localized display text for the specified sensor size.
    /// </summary>
    public static string FormatSize(object sensorSize)
    {
        string sizeKey = sensorSize.ToString().ToLower();
        // Localizes values.
        return Strings.ResourceManager.GetString($"sensor_size_{sizeKey}");
    }

    /// <summary>
    /// Determines whether the specified sensor size allows for a given sensor frequency and bolt diameter.
    /// </summary>
    public static bool IsMatch(object sensorSize, object sensorFrequency, object boltSize)
    {
        // Each input that cannot be read, or reads as "none", makes the method return true, so
        // only fully readable inputs can fail the check.
        if (!TryNormalizeSensorSize(sensorSize, out var normalizedSensorSize))
            return true;

        if (!TryParseSensorFrequency(sensorFrequency, out var parsedSensorFrequency))
            return true;

        if (!TryParseBoltDiameter(boltSize, out var parsedBoltDiameter))
            return true;

        // For example, bolt "M16" gives 16, which is not under 16 but is at most 20, so only
        // threeeighths is allowed, at 2.25 MHz. A diameter of 12 allows oneeighth or onequarter at
        // 5 MHz, 30 allows onehalf, and 56 allows threequarters.
        var allowedSizes = parsedBoltDiameter < 16
            ? new[] { "oneeighth", "onequarter" }
            : parsedBoltDiameter <= 20
                ? new[] { "threeeighths" }
                : parsedBoltDiameter <= 48
                    ? new[] { "onehalf" }
                    : new[] { "threequarters" };

        var expectedFrequency = parsedBoltDiameter < 16 ? 5d : 2.25d;

        var isSizeValid = allowedSizes.Contains(normalizedSensorSize);
        // Frequencies are compared as doubles within 0.001, so 2.25 parsed from "MHz2_25" matches
        // the expected 2.25.
        var isFrequencyValid = Math.Abs(parsedSensorFrequency - expectedFrequency) < 0.001;

        return isSizeValid && isFrequencyValid;
    }

    private static bool TryNormalizeSensorSize(object? sensorSize, out string normalizedSensorSize)
    {
        normalizedSensorSize = NormalizeEnumLikeValue(sensorSize);

        // An empty string also covers null input, because NormalizeEnumLikeValue maps null to
        // empty.
        return !string.IsNullOrEmpty(normalizedSensorSize) && normalizedSensorSize != "none";
    }

    private static bool TryParseSensorFrequency(object? sensorFrequency, out double parsedSensorFrequency)
    {
        parsedSensorFrequency = 0;

        // "MHz5" becomes "5", and "MHz2_25" becomes "2.25". A comma decimal such as "2,25" also
        // becomes "2.25" before it is parsed with the invariant culture.
        return double.TryParse(
            NormalizeEnumLikeValue(sensorFrequency)
                .Replace("mhz", string.Empty)
                .Replace('_', '.')
                .Replace(',', '.'),
            NumberStyles.Float,
            CultureInfo.InvariantCulture,
            out parsedSensorFrequency);
    }

    private static bool TryParseBoltDiameter(object? boltSize, out int parsedBoltDiameter)
    {
        parsedBoltDiameter = 0;

        var normalizedBoltSize = NormalizeEnumLikeValue(boltSize);

        if (string.IsNullOrEmpty(normalizedBoltSize) || normalizedBoltSize == "none")
            return false;

        // Only digits are kept, so "M24" and "24mm" both give 24. Text with no digits leaves an
        // empty string, and int.TryParse then fails.
        var digits = new string(normalizedBoltSize.Where(char.IsDigit).ToArray());

        return int.TryParse(
            digits,
            NumberStyles.Integer,
            CultureInfo.InvariantCulture,
            out parsedBoltDiameter);
    }

    private static string NormalizeEnumLikeValue(object? value)
    {
        // Trimming, removing spaces and hyphens, and lowercasing make "One-Quarter" and
        // "onequarter" normalize alike. Null becomes an empty string.
        return (value?.ToString() ?? string.Empty)?
            .Trim()
            .Replace(" ", string.Empty)
            .Replace("-", string.Empty)
            .ToLowerInvariant() ?? string.Empty;
    }
}
