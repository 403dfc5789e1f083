using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters
{
    public class StringPrefixConverter : IValueConverter
    {
        // Forward conversion: Prepend prefix to the string value
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A null value stays null instead of showing the prefix alone.
            if (value == null) return null;

            string text = value.ToString();
            // A missing parameter means an empty prefix, so the value passes through as text.
            string prefix = parameter?.ToString() ?? string.Empty;

            return prefix + text;
        }

        // Backward conversion: Remove prefix from the string value
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (value == null) return null;

            string text = value.ToString();
            string prefix = parameter?.ToString() ?? string.Empty;

            // The comparison is culture-sensitive, not ordinal. Text without the prefix comes back
            // unchanged, so the round trip loses nothing.
            if (!string.IsNullOrEmpty(prefix) && text.StartsWith(prefix))
            {
                return text.Substring(prefix.Length);
            }

            return text; // Return unmodified if prefix isn't found
        }
    }
}
