using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Keeps a thickness but for its top side, which becomes 0; a non-thickness value gives 0 all
/// round.
/// </summary>
public class TopZeroThicknessConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is Thickness t ? new Thickness(t.Left, 0, t.Right, t.Bottom) : new Thickness(0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
