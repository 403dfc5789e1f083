/*
 * Returns true when the bound sequence holds the parameter string under an ordinal,
 * case-insensitive comparison; a null value or a blank parameter gives false.
 */
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class StringArrayContainsToBool : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value == null)
    {
      return false;
    }

    if (parameter is not string searchValue || string.IsNullOrWhiteSpace(searchValue))
    {
      return false;
    }

    // A string array is scanned directly, and other sequences are enumerated with non-string items
    // skipped. A plain string value enumerates chars, which never pass the string check, so it
    // always gives false.
    if (value is string[] array)
    {
      foreach (var item in array)
      {
        if (string.Equals(item, searchValue, StringComparison.OrdinalIgnoreCase))
        {
          return true;
        }
      }

      return false;
    }

    if (value is IEnumerable enumerable)
    {
      foreach (var item in enumerable)
      {
        if (item is string str && string.Equals(str, searchValue, StringComparison.OrdinalIgnoreCase))
        {
          return true;
        }
      }
    }

    return false;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
