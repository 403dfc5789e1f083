using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Shows a bolt diameter by its metric size: M24 as "M24". None and null show nothing.
/// </summary>
public class FormatBoltDiameterConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is not Enum diameter || System.Convert.ToInt32(diameter) == 0)
        {
            return string.Empty;
        }

        return diameter.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
