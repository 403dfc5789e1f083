/*
 * Returns the one-based position of the bound value within the IList passed as the converter
 * parameter.
 */
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections;


namespace BRALEREX.ElneRa.Components.Converters
{

    public class NumberInListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null) return 0;

            // Cast parameter to IList
            object valueComparison = value;
            // IndexOf returns -1 when the value is absent, so a missing value gives 0, the same as
            // a null value. The third item gives 3.
            return ((IList)parameter).IndexOf(valueComparison) + 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
