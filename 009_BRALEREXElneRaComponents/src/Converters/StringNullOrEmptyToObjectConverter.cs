/*
 * Picks FalseValue for null, empty or non-string input and TrueValue for a non-empty string; both
 * properties are null until set.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class StringNullOrEmptyToObjectConverter : IValueConverter
{
  public object TrueValue { get; set; }
  public object FalseValue { get; set; }

  public object Convert(object value, Type targetType, object parameter, string language)
  {
    return string.IsNullOrEmpty(value as string) ? FalseValue : TrueValue;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
