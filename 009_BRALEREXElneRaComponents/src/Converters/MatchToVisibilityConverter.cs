/*
 * Maps the bound value to Visible when its lowercased text equals a candidate from the parameter,
 * and to Collapsed otherwise, including for null or an unsupported parameter type.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRALEREX.ElneRa.Components.Converters;

public class MatchToVisibilityConverter : IValueConverter
{
  public object Convert(object? value, Type? targetType, object? parameter, string? language)
  {
    if (value is null)
    {
      return Visibility.Collapsed;
    }

    // Only the candidates are trimmed, not this text, so a value " a" does not match a parameter
    // "a".
    string str = value.ToString()!.ToLowerInvariant();

    // Normalise to collection of acceptable values
    IEnumerable<string> candidates;
    switch (parameter)
    {
      case string named:
        candidates = named
          .Split([','], StringSplitOptions.RemoveEmptyEntries)
          .Select(s => s.Trim().ToLowerInvariant());
        break;
      case IEnumerable<string> collection:
        // Sequence items are lowercased but not trimmed; null and empty items are skipped.
        candidates = collection
          .Select(s => s?.ToLowerInvariant())
          .Where(s => !string.IsNullOrEmpty(s))!;
        break;
      default:
        return Visibility.Collapsed;
    }

    return candidates.Contains(str) ? Visibility.Visible : Visibility.Collapsed;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language) => throw new NotSupportedException("MatchToVisibilityConverter does not support ConvertBack.");
}
