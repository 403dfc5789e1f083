using BRALEREX.ElneRa.Http.TaggedHardware;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Shows a bolt type by its standard name (HV, ISO 4014, thread rod). None and null show nothing.
/// </summary>
public class FormatBoltTypeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value switch
        {
            BoltType.Hv => "HV",
            BoltType.IsO4014 => "ISO 4014",
            BoltType.ThreadRod => "Thread rod",
            BoltType.None or null => string.Empty,
            _ => value.ToString()
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
