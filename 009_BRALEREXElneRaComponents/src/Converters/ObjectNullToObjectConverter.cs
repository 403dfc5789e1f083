/*
 * Chooses between two configurable objects by whether the bound value is null: FalseValue for
 * null, and TrueValue for anything else.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters
{
    public class ObjectNullToObjectConverter : IValueConverter
    {
        /// <summary>
        /// Both properties default to null, so if one is left unset the binding produces null for
        /// that case.
        /// </summary>
        public object TrueValue { get; set; }
        public object FalseValue { get; set; }


        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null)
            {
                return FalseValue;
            }
            return TrueValue;

        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }

}
