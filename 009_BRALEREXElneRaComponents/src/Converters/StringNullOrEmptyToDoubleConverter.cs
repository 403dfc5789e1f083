/*
 * Returns FalseValue for null, an empty string or any non-string value, and TrueValue for a
 * non-empty string; both are 0 until set.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class StringNullOrEmptyToDoubleConverter : IValueConverter
{
  public double TrueValue { get; set; }
  public double FalseValue { get; set; }

  public object Convert(object value, Type targetType, object parameter, string language)
  {
    return string.IsNullOrEmpty(value as string) ? FalseValue : TrueValue;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
