using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// True when the value, in its text form, equals the parameter, ignoring case: an enum value
/// against its name ("Ready"), a bool against "False", a count against "0".
/// </summary>
public class EqualityToBooleanConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    return IsEqual(value, parameter);
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotSupportedException();
  }

  internal static bool IsEqual(object? value, object? parameter)
  {
    // A null value equals only a null parameter.
    if (value is null || parameter is null)
    {
      return value is null && parameter is null;
    }

    return string.Equals(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
      System.Convert.ToString(parameter, System.Globalization.CultureInfo.InvariantCulture),
      StringComparison.OrdinalIgnoreCase);
  }
}
