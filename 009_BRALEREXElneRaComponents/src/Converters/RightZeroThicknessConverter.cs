using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Keeps a thickness but for its right side, which becomes 0; a non-thickness value gives 0 all
/// round.
/// </summary>
public class RightZeroThicknessConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is Thickness t ? new Thickness(t.Left, t.Top, 0, t.Bottom) : new Thickness(0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
