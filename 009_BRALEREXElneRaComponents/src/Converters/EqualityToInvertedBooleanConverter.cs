using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// The inverse of <see cref="EqualityToBooleanConverter"/>: true when the value differs from the
/// parameter.
/// </summary>
public class EqualityToInvertedBooleanConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    return !EqualityToBooleanConverter.IsEqual(value, parameter);
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotSupportedException();
  }
}
