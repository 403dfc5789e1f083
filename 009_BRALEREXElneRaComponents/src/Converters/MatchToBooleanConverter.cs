/*
 * Returns true when the bound value's text matches, ignoring case, a candidate from the parameter,
 * which is either a comma-separated string or a string sequence.
 */
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRALEREX.ElneRa.Components.Converters;

public class MatchToBooleanConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value == null)
    {
      return false;
    }

    // An enum value Left matches the parameter "left,right"; a value whose text is empty always
    // gives false.
    var current = System.Convert.ToString(value)?.ToLowerInvariant();
    if (string.IsNullOrEmpty(current))
    {
      return false;
    }

    IEnumerable<string> candidates;
    switch (parameter)
    {
      case string text:
        // Entries are trimmed, so "A, B" gives the candidates a and b.
        candidates = text
          .Split([','], StringSplitOptions.RemoveEmptyEntries)
          .Select(s => s.Trim().ToLowerInvariant());
        break;
      case IEnumerable<string> collection:
        candidates = collection
          .Select(s => s?.ToLowerInvariant())
          .Where(s => !string.IsNullOrEmpty(s))!;
        break;
      default:
        return false;
    }

    return candidates.Contains(current);
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotSupportedException();
  }
}
