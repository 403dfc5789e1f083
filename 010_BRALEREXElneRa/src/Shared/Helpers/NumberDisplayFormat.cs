using System.Globalization;

namespace BRALEREX.ElneRa.Shared.Helpers;

/// <summary>
/// One number format for every value the app shows: a point as decimal separator and no digit
/// grouping, whatever the machine locale. Input may use a comma or a point.
/// </summary>
public static class NumberDisplayFormat
{
    public static NumberFormatInfo NumberFormat { get; } = CultureInfo.InvariantCulture.NumberFormat;

    /// <summary>
    /// Fixed number of decimals; a value that rounds to zero shows no minus sign, so -0.0002 with
    /// three decimals is "0.000".
    /// </summary>
    public static string Format(double value, int fractionDigits)
    {
        return WithoutNegativeZero(value.ToString("F" + fractionDigits, NumberFormat));
    }

    /// <summary>
    /// Up to 15 significant digits with trailing zeros trimmed, for example 12.5 or 0.333333333333333.
    /// </summary>
    public static string FormatGeneral(double value)
    {
        return WithoutNegativeZero(value.ToString("G15", NumberFormat));
    }

    /// <summary>
    /// Empty text when there is no value.
    /// </summary>
    public static string FormatOptional(double? value, int fractionDigits)
    {
        return value.HasValue ? Format(value.Value, fractionDigits) : string.Empty;
    }

    /// <summary>
    /// At most the given number of decimals and no trailing zeros: 120.50 gives "120.5" and 120.00
    /// gives "120".
    /// </summary>
    public static string FormatCompact(this double value, int maxFractionDigits)
    {
        var format = maxFractionDigits > 0 ? "0." + new string('#', maxFractionDigits) : "0";
        return WithoutNegativeZero(value.ToString(format, NumberFormat));
    }

    /// <summary>
    /// Accepts "12.5" and "12,5" alike; thousands separators are not accepted.
    /// </summary>
    public static bool TryParse(string? text, out double value)
    {
        value = 0;
        if (string.IsNullOrWhiteSpace(text))
        {
            return false;
        }

        return double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, NumberFormat, out value);
    }

    private static string WithoutNegativeZero(string text)
    {
        // "-0", "-0.000" and the like: only zeros and the separator follow the sign.
        return text.StartsWith('-') && text.AsSpan(1).Trim("0.").IsEmpty ? text[1..] : text;
    }
}
