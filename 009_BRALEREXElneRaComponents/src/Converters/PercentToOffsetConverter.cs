using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters
{
    public sealed class PercentToOffsetConverter : IValueConverter
    {
        /// <summary>
        /// Define here what your "0 offset" origin is.
        /// </summary>
        public double OriginPercent { get; set; } = 0.5;

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // 'value' = the percent
            // parameter = maxExtension
            double percent = value is double d ? d : 0;
            // Only boxed doubles are accepted. Anything else, including a string parameter from
            // XAML, counts as 0, which makes the offset 0.
            double maxOffset = parameter is double pm ? pm : 0;

            // Subtract origin, then multiply by max offset.
            double offset = (percent - OriginPercent) * maxOffset;

            // With the default origin 0.5 and max 100, a percent of 0.8 gives 30 and 0.2 gives
            // -30.
            return offset;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
