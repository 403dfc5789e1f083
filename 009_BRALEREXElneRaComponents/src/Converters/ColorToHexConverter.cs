/*
 * Formats a Color, or the color of a SolidColorBrush, as an eight-digit #AARRGGBB hex string.
 * Other values format the default color and give "#00000000"; conversion back is not supported.
 */
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class ColorToHexConverter : IValueConverter
{
    public object Convert(object value, System.Type targetType, object parameter, string language)
    {
        Windows.UI.Color c = value switch
        {
            Windows.UI.Color color => color,
            SolidColorBrush brush => brush.Color,
            _ => default
        };
        return $"#{c.A:X2}{c.R:X2}{c.G:X2}{c.B:X2}";
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, string language)
        => throw new System.NotSupportedException();
}
