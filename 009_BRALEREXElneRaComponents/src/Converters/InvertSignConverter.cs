/*
 * Negates numeric values, and Convert and ConvertBack perform the same operation, so the converter
 * works in both directions; non-numeric values pass through unchanged.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class InvertSignConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return InvertSign(value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return InvertSign(value);
    }

    private static object InvertSign(object value)
    {
        // Short and sbyte are cast back to their own type. Unsigned types widen so that the
        // negation fits: byte and ushort become int, uint becomes long and ulong becomes decimal,
        // so the result type differs from the input type.
        return value switch
        {
            double d => -d,
            int i => -i,
            float f => -f,
            long l => -l,
            short s => (short)-s,
            sbyte sb => (sbyte)-sb,
            decimal dec => -dec,
            byte b => -b,
            ushort us => -us,
            uint ui => -(long)ui,
            ulong ul => -(decimal)ul,
            _ => value
        };
    }
}
