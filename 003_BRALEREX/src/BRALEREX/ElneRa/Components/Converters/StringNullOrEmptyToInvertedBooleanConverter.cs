using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// True while the text is missing: bound to x:Load, the element stays loaded until a text is set
/// (the counterpart of StringNullOrEmptyToBooleanConverter).
/// </summary>
public class StringNullOrEmptyToInvertedBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return string.IsNullOrEmpty(value as string);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
