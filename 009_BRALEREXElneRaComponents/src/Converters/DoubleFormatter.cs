/*
 * Formats doubles for display through NumberDisplayFormat and parses edited text back. Any other
 * value passes through unchanged in both directions.
 */
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Shared.Helpers;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class DoubleFormatter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is double d)
        {
            // If parameter is "G", use up to 15 significant digits with trailing zero trimming.
            if (string.Equals(parameter?.ToString(), "G", StringComparison.Ordinal))
                return NumberDisplayFormat.FormatGeneral(d);

            // Numeric precision or default (2 decimals).
            int precision = 2;
            // Parameter "4" requests precision 4, while "20", a negative number or non-numeric
            // text falls back to 2.
            if (parameter is not null && int.TryParse(parameter.ToString(), out var p) && p >= 0 && p <= 15)
                precision = p;

            return NumberDisplayFormat.Format(d, precision);
        }

        return value;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        if (value is string s && NumberDisplayFormat.TryParse(s, out var d))
            return d;

        // Unparsable text, or a value that is not a string, is returned unchanged instead of a
        // double.
        return value;
    }
}
