using BRALEREX.ElneRa.Shared.Localization;
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Names a bolt position for screen readers: 3 as "Bolt 3". A value that is no whole number
/// names nothing.
/// </summary>
public class BoltNumberAccessibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is int number
            ? $"{Strings.common_bolt} {number.ToString(CultureInfo.CurrentCulture)}"
            : string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
