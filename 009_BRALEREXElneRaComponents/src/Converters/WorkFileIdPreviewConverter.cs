/*
 * Shortens a work file id to at most its first 8 characters for list display, optionally wrapped
 * in the localized file label; ConvertBack is unsupported.
 */
using System;
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// WinUI: Shortened <see cref="WorkFileSimpleResponseDto.Id"/> (<see cref="string"/>) for list preview
/// </summary>
public sealed class WorkFileIdPreviewConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var id = value?.ToString()?.Trim() ?? string.Empty;
        // Example: abcdef123456 shows as abcdef12, shorter ids pass through whole, and null gives
        // an empty string.
        var displayId = id.Length <= 8 ? id : id[..8];
        var mode = parameter?.ToString();

        return string.Equals(mode, "Label", StringComparison.OrdinalIgnoreCase)
            ? string.Format(Strings.workfile_imports_file_x, displayId)
            : displayId;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
        => throw new NotSupportedException();
}
