/*
 * Chooses between two opacity numbers depending on whether the bound value is empty, with both
 * numbers set through a "text|empty" parameter.
 */
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class StringNullOrEmptyOpacityConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    var (whenText, whenEmpty) = Parse(parameter);

    var text = value as string;
    // Only null or an empty string counts as empty; any non-string object, such as the number 0,
    // counts as text.
    var isEmpty = text is not null ? string.IsNullOrEmpty(text) : value == null;

    return isEmpty ? whenEmpty : whenText;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }

  /// <summary>
  /// The defaults are 1.0 for text and 0.0 for empty. "0.8|0.3" sets both values, "0.5" sets only
  /// the first, and a part that fails invariant-culture parsing keeps its default.
  /// </summary>
  static (double whenText, double whenEmpty) Parse(object parameter)
  {
    double whenText = 1.0, whenEmpty = 0.0;

    if (parameter is string p && !string.IsNullOrWhiteSpace(p))
    {
      var parts = p.Split('|');
      if (parts.Length >= 1 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var a)) whenText = a;
      if (parts.Length >= 2 && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var b)) whenEmpty = b;

      return (whenText, whenEmpty);
    }

    return (whenText, whenEmpty);
  }
}
