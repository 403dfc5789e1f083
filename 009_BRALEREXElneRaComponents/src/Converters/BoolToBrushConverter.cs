/*
 * Picks one of two configurable brushes from a boolean. True selects TrueBrush, and anything else,
 * including null or non-bool values, selects FalseBrush, which is itself null when left unset.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class BoolToBrushConverter : IValueConverter
{
    public Brush? FalseBrush { get; set; }

    public Brush? TrueBrush { get; set; }

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is bool state && state
            ? TrueBrush
            : FalseBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
