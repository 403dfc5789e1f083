/*
 * Runs the same membership test as the boolean variant, returning Visible only when an item equals
 * the parameter string ignoring case.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class StringArrayContainsToVisibility : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value == null)
    {
      return Visibility.Collapsed;
    }

    // A blank or non-string parameter gives Collapsed without looking at the value.
    if (parameter is not string searchValue || string.IsNullOrWhiteSpace(searchValue))
    {
      return Visibility.Collapsed;
    }

    if (value is string[] array)
    {
      foreach (var item in array)
      {
        if (string.Equals(item, searchValue, StringComparison.OrdinalIgnoreCase))
        {
          return Visibility.Visible;
        }
      }

      return Visibility.Collapsed;
    }

    // Values that are not sequences fall through to Collapsed; a string value enumerates chars,
    // which never match.
    if (value is IEnumerable enumerable)
    {
      foreach (var item in enumerable)
      {
        if (item is string str && string.Equals(str, searchValue, StringComparison.OrdinalIgnoreCase))
        {
          return Visibility.Visible;
        }
      }
    }

    return Visibility.Collapsed;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
