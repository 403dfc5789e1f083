/*
 * Produces compact progress text from a WorkFileSimpleResponseDto or a plain string, optionally
 * wrapped in the localized progress label; ConvertBack is unsupported.
 */
using System;
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// WinUI: Bind <see cref="WorkFileSimpleResponseDto"/> or a progress text <see cref="string"/> to compact list progress display.
/// </summary>
public sealed class WorkFileProgressConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // A dto contributes its ProgressText, a string passes through unchanged, and any other
        // value, including null, shows 0/0.
        var progressText = value switch
        {
            WorkFileSimpleResponseDto dto => dto.ProgressText,
            string text => text,
            _ => "0/0"
        };

        var mode = parameter?.ToString();

        // A parameter of Label, in any letter case, selects the formatted label; any other
        // parameter, or none, returns the bare text.
        return string.Equals(mode, "Label", StringComparison.OrdinalIgnoreCase)
            ? string.Format(Strings.workfile_imports_progress_x, progressText)
            : progressText;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        throw new NotSupportedException();
}
