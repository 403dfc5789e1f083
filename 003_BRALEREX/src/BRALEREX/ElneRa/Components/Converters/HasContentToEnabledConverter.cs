using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// True when the bound value is set: not null and, for text, not empty. The measurement panel
/// binds it to the polarity selector's ReadOnly, so a polarity the settings prescribe cannot be
/// changed there.
/// </summary>
public class HasContentToEnabledConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is string text ? text.Length > 0 : value is not null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
