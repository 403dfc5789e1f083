using Microsoft.UI.Xaml.Data;
using System;
using Windows.UI;

namespace BRALEREX.ElneRa.Components.Converters
{
    /// <summary>
    /// Shades a Color by scaling its RGB channels with the factor given as the converter parameter.
    /// </summary>
    public class AccentShadeConverter : IValueConverter
    {
        /// <summary>
        /// Converts the input value (a <see cref="Color"/>) to a darker or lighter version
        /// by multiplying each channel (R, G, B) by a factor from the converter parameter.
        /// <para>
        /// Expected parameter: a double string, e.g. "0.3" or "1.8"
        /// </para>
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A non-Color value or an unparsable parameter skips shading and returns the input as
            // it came in. Alpha is always kept; only R, G and B are scaled.
            if (value is Color baseColor)
            {
                // Try to parse the parameter into a double
                if (double.TryParse(parameter as string, out var factor))
                {
                    // Multiply each channel by factor
                    // Make sure to clamp to 255, because Color uses byte channels.
                    byte r = (byte)Math.Clamp(baseColor.R * factor, 0, 255);
                    // Each channel is clamped to 0..255 before the byte cast. For example, 200 *
                    // 1.8 = 360 becomes 255 and 100 * 0.3 = 30. A negative factor clamps to 0.
                    byte g = (byte)Math.Clamp(baseColor.G * factor, 0, 255);
                    byte b = (byte)Math.Clamp(baseColor.B * factor, 0, 255);
                    return Color.FromArgb(baseColor.A, r, g, b);
                }
            }

            // Fallback, return unchanged if parse fails or value is not Color
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // TwoWay binding is not supported here.
            throw new NotImplementedException();
        }
    }
}
