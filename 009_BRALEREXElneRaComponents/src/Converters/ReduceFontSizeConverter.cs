/*
 * Shrinks a size by the fraction given in the parameter, never going below zero.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class ReduceFontSizeConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (!TryParseDouble(value, out var size))
    {
      return 0d;
    }

    if (!TryParseDouble(parameter, out var factor))
    {
      return size;
    }

    // A factor above 1 is read as a percentage: "20" becomes 0.2, so a size of 15 gives 15 * 0.8 =
    // 12. A factor of exactly 1 gives 0.
    if (factor > 1)
    {
      factor /= 100;
    }

    return Math.Max(0, size * (1 - factor));
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }

  /// <summary>
  /// Only a boxed double or an invariant-culture string is accepted, so an int size such as 14
  /// makes Convert return 0.
  /// </summary>
  private static bool TryParseDouble(object value, out double result)
  {
    if (value is double d)
    {
      result = d;
      return true;
    }

    if (value is string s)
    {
      return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
    }

    result = 0;
    return false;
  }
}
