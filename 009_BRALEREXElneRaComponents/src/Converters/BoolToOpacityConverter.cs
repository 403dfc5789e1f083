/*
 * Maps a boolean to one of two doubles, typically an opacity. The pair comes from the binding
 * parameter and is parsed again on each Convert call; non-bool values count as false.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class BoolToOpacityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var (trueVal, falseVal) = Parse(parameter);
        bool state = value is bool b && b;
        return state ? trueVal : falseVal;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
        => throw new NotImplementedException();

    private static (double trueVal, double falseVal) Parse(object parameter)
    {
        double trueVal = 1.0, falseVal = 0.0;
        if (parameter is string s && !string.IsNullOrWhiteSpace(s))
        {
            // The parameter form is "true|false": "1|0.4" gives 1.0 and 0.4. A missing or
            // unparsable part keeps its default of 1.0 or 0.0, so "0.5" alone gives 0.5 and 0.0.
            var parts = s.Split('|');
            if (parts.Length >= 1 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var a)) trueVal = a;
            if (parts.Length >= 2 && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var b)) falseVal = b;
        }
        return (trueVal, falseVal);
    }
}
