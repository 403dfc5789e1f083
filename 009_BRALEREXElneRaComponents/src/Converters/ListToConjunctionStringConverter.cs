using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// Converts a list or collection of strings into a human-readable string
/// with separators and a conjunction before the last item (e.g. "a, b or c").
/// </summary>
public sealed class ListToConjunctionStringConverter : IValueConverter
{
    /// <summary>
    /// Gets or sets the separator string to join all items but the last,
    /// defaults to ", ".
    /// </summary>
    public string Separator { get; set; } = ", ";

    /// <summary>
    /// Gets or sets the default conjunction used when none is provided in the parameter,
    /// e.g., "and" or "or".
    /// </summary>
    public string DefaultEnding { get; set; } = "or";

    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Determine the ending word (parameter overrides default)
        string? ending = parameter as string;
        // A parameter string overrides DefaultEnding and is trimmed; blank or non-string
        // parameters use the default.
        ending = string.IsNullOrWhiteSpace(ending) ? DefaultEnding : ending.Trim();

        // Convert input to a list of strings
        List<string> items = ToStringList(value);
        // Example: ["a","b","c"] gives "a, b or c"; ["a","b"] gives "a or b" with no separator.
        if (items.Count == 0)
        {
            return string.Empty;
        }
        if (items.Count == 1)
        {
            return items[0];
        }
        if (items.Count == 2)
        {
            // "A and B" or "A or B"
            return $"{items[0]} {ending} {items[1]}";
        }

        // For 3 or more items: "A, B and C" or "A, B or C"
        var firstPart = string.Join(Separator, items.Take(items.Count - 1));
        var lastItem = items[items.Count - 1];
        return $"{firstPart} {ending} {lastItem}";
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        // One-way only.
        return DependencyProperty.UnsetValue;
    }

    /// <summary>
    /// Nulls and blank items are dropped and the rest trimmed, so blank entries never leave doubled
    /// separators.
    /// </summary>
    private static List<string> ToStringList(object value)
    {
        if (value is null)
            return new List<string>();

        // Handle strings
        if (value is string s)
        {
            // A string is treated as one item rather than enumerated as characters, and is not
            // trimmed.
            return !string.IsNullOrWhiteSpace(s) ? new List<string> { s } : new List<string>();
        }

        // Handle non-generic IEnumerable
        if (value is IEnumerable nonGeneric)
        {
            return nonGeneric
                .Cast<object>()
                .Where(x => x is not null)
                .Select(x => x.ToString()!)
                .Where(str => !string.IsNullOrWhiteSpace(str))
                .Select(str => str.Trim())
                .ToList();
        }

        // Fallback to ToString
        var singleStr = value.ToString() ?? string.Empty;
        // Non-enumerable values become a single item from ToString, even if that text is empty.
        return new List<string> { singleStr };
    }
}
