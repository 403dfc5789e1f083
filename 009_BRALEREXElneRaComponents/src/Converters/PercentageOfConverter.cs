using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Takes the bound value as a percentage (0 to 100) of the parameter, e.g. 25 of "200" gives 50,
/// so a bar can be sized to a share of a fixed length. A value or parameter that is no number
/// counts as 0.
/// </summary>
public class PercentageOfConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return ToDouble(value) / 100d * ToDouble(parameter);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }

    private static double ToDouble(object value) => value switch
    {
        double d => d,
        int i => i,
        string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed) => parsed,
        _ => 0d
    };
}
