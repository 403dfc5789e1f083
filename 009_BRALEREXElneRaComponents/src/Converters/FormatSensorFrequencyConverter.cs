using BRALEREX.ElneRa.Components.Helpers;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Shows a sensor frequency with its localized label, e.g. MHz2_25 as "2.25 MHz"; null shows
/// nothing.
/// </summary>
public class FormatSensorFrequencyConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value == null ? string.Empty : SensorBoltValidation.FormatFrequency(value) ?? value.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
