/*
 * Multiplies the app's ControlContentThemeFontSize resource by a scale factor taken from the bound
 * value, with 14 as the base when that resource is missing or is not a double.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class ScaleFontSizeConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    double scaleFactor = 1.0;

    // A value that is neither a double nor a parsable string keeps the factor at 1.0. Strings are
    // parsed with the current culture.
    switch (value)
    {
      case double v:
        scaleFactor = v;
        break;
      case string s when double.TryParse(s, out var parsedScaleFactor):
        scaleFactor = parsedScaleFactor;
        break;
    }

    double baseFontSize = 14.0;

    if (Microsoft.UI.Xaml.Application.Current.Resources.TryGetValue("ControlContentThemeFontSize", out var resource)
        && resource is double fontSize)
    {
      baseFontSize = fontSize;
    }

    return baseFontSize * scaleFactor;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
