using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// A collection with at least one item shows the element; an empty collection, null or a value
/// that is no collection collapses it. A string counts as a collection of its characters.
/// </summary>
public class ListToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return HasItems(value) ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }

    internal static bool HasItems(object value)
    {
        if (value is ICollection collection)
        {
            return collection.Count > 0;
        }

        return value is IEnumerable enumerable && enumerable.GetEnumerator().MoveNext();
    }
}
