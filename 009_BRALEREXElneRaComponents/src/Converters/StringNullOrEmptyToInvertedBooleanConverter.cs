using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// True when the value is null or an empty string; any other value gives false.
/// </summary>
public class StringNullOrEmptyToInvertedBooleanConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    return value is null || value is string text && text.Length == 0;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotSupportedException();
  }
}
