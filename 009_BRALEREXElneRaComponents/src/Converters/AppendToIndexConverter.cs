/*
 * Turns a bound index plus an offset taken from the binding parameter into display text, and turns
 * edited text back into an index. Both directions normalize value and parameter through
 * TryGetIndex, and if either one fails the result is DependencyProperty.UnsetValue, so the binding
 * keeps its fallback.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Converts an index into its display number by adding a parameter offset ("-" when the result is not positive).
/// ConvertBack subtracts the offset again.
/// </summary>
public sealed class AppendToIndexConverter : IValueConverter
{
    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (!TryGetIndex(value, out var inputIndex) || !TryGetIndex(parameter, out var offset))
            return DependencyProperty.UnsetValue;

        var result = inputIndex + offset;
        // For example, index 0 with parameter "1" shows "1", while index -1 with parameter "1"
        // sums to 0 and shows "-".
        return result <= 0 ? "-" : result.ToString(CultureInfo.CurrentCulture);
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        // A "-" display string is not an integer, so it fails here and yields UnsetValue rather
        // than a number.
        if (!TryGetIndex(value, out var inputIndex) || !TryGetIndex(parameter, out var offset))
            return DependencyProperty.UnsetValue;

        var result = inputIndex - offset;
        // String targets get culture-formatted text; every other target gets the boxed int.
        return targetType == typeof(string)
            ? result.ToString(CultureInfo.CurrentCulture)
            : (object)result;
    }

    private static bool TryGetIndex(object? input, out int index)
    {
        switch (input)
        {
            case int i:
                index = i;
                return true;
            case long l when l <= int.MaxValue && l >= int.MinValue:
                index = (int)l;
                return true;
            // Doubles count only when they are whole and within int range: 3.0 gives 3, while 3.5
            // leaves a nonzero remainder and falls to the default case.
            case double d when d <= int.MaxValue && d >= int.MinValue && Math.Abs(d % 1) < double.Epsilon:
                index = (int)d;
                return true;
            // Strings must be plain integers, with an optional sign and surrounding whitespace,
            // parsed under the invariant culture; group separators or decimals are rejected.
            case string s when int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed):
                index = parsed;
                return true;
            default:
                index = 0;
                return false;
        }
    }
}
