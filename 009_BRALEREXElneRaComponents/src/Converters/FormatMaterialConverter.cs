using BRALEREX.ElneRa.Http.TaggedHardware;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Shows a bolt material as its strength class: Gr10_9 as "10.9". None and null show nothing.
/// </summary>
public class FormatMaterialConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is not Material material || material == Material.None)
        {
            return string.Empty;
        }

        return material.ToString().Replace("Gr", string.Empty).Replace('_', '.');
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
