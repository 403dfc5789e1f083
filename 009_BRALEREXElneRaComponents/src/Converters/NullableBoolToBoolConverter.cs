/*
 * Maps a non-bool or null input to false in Convert, while ConvertBack gives null for anything
 * that is not a bool.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class NullableBoolToBoolConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value is bool b)

    {
      return b;
    }

    return false;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    if (value is bool b)

    {
      return b;
    }

    return null;
  }
}
