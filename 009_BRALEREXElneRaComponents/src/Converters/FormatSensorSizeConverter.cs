using BRALEREX.ElneRa.Components.Helpers;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Shows a sensor size with its localized label, e.g. OneQuarter as 1/4"; null shows nothing.
/// </summary>
public class FormatSensorSizeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value == null ? string.Empty : SensorBoltValidation.FormatSize(value) ?? value.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
