/*
 * Switches a TreeView between multiple and single selection from a boolean, and maps the mode
 * back. Non-bool input gives Single, and any mode other than Multiple, or a non-mode value,
 * converts back to false.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class BoolToSelectionModeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is bool boolValue && boolValue
            ? TreeViewSelectionMode.Multiple
            : TreeViewSelectionMode.Single;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        if (value is TreeViewSelectionMode selectionMode)
        {
            return selectionMode == TreeViewSelectionMode.Multiple;
        }
        return false;
    }
}
