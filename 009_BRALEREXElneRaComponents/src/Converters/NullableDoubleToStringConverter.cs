/*
 * Formats a boxed double as text with two decimals and parses text back into a nullable double, so
 * that empty or unparsable input becomes null.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters
{
    public class NullableDoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            double number;
            if (value is double)
            {
                number = (double)value;
            }
            else
            {
                // Null, or any value that is not a double, gives empty text.
                return "";
            }
            // F2 rounds to two places using the current culture, e.g. 3.14159 becomes "3.14".
            return number.ToString("F2");
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            double result;
            bool success = double.TryParse(value as string, out result);
            return success ? result : (double?)null;
        }
    }
}
