/*
 * Formats and parses numbers for a number box through NumberDisplayFormat, either with a fixed
 * count of fraction digits or at full precision. When UnroundedValueProvider yields a value,
 * double formatting shows that instead of the value passed in. Whole-number parsing goes through
 * BigInteger, so text outside the target range yields null instead of overflowing.
 */
using System;
using System.Numerics;
using System.Globalization;
using Windows.Globalization.NumberFormatting;
using BRALEREX.ElneRa.Shared.Helpers;

namespace BRALEREX.ElneRa.Components.Helpers;

public sealed class DisplayNumberFormatter : INumberFormatter2, INumberParser
{
    public int FractionDigits { get; set; } = 2;

    public bool PreservePrecision { get; init; }

    internal Func<double?>? UnroundedValueProvider { get; init; }

    /// <summary>
    /// A null provider, or a provider returning null, falls back to the argument.
    /// </summary>
    public string FormatDouble(double value) =>
        PreservePrecision
            ? NumberDisplayFormat.FormatGeneral(UnroundedValueProvider?.Invoke() ?? value)
            : NumberDisplayFormat.Format(UnroundedValueProvider?.Invoke() ?? value, FractionDigits);

    /// <summary>
    /// The conditional binds looser than +, so with FractionDigits 2 the format is "F2" and 5
    /// prints with two zero fraction digits.
    /// </summary>
    public string FormatInt(long value) =>
        value.ToString(PreservePrecision ? "G" : "F" + FractionDigits, NumberDisplayFormat.NumberFormat);

    public string FormatUInt(ulong value) =>
        value.ToString(PreservePrecision ? "G" : "F" + FractionDigits, NumberDisplayFormat.NumberFormat);

    public double? ParseDouble(string text) =>
        NumberDisplayFormat.TryParse(text, out double value) ? value : null;

    public long? ParseInt(string text) =>
        ParseWholeNumber(text) is { } value && value >= long.MinValue && value <= long.MaxValue
            ? (long)value
            : null;

    public ulong? ParseUInt(string text) =>
        ParseWholeNumber(text) is { } value && value >= 0 && value <= ulong.MaxValue
            ? (ulong)value
            : null;

    private static BigInteger? ParseWholeNumber(string text)
    {
        if (!NumberDisplayFormat.TryParse(text, out double value))
        {
            return null;
        }

        if (value == 0d)
        {
            return BigInteger.Zero;
        }

        // Nonzero values are reparsed from the text with commas read as decimal points, so large
        // whole numbers come out exact rather than rounded through double.
        return BigInteger.TryParse(
            text.Replace(',', '.'),
            NumberStyles.Float,
            CultureInfo.InvariantCulture,
            out BigInteger exact)
            ? exact
            : null;
    }
}
