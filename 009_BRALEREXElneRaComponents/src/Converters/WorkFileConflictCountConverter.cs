/*
 * Turns a conflict collection or a WorkFileSimpleResponseDto into the localized conflicts text for
 * one-way bindings; ConvertBack throws NotSupportedException.
 */
using System;
using System.Collections;
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// WinUI: Convert <see cref="WorkFileSimpleResponseDto"/> to formatted conflict count
/// </summary>
public sealed class WorkFileConflictCountConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Any ICollection is counted directly; a dto with null UnresolvedConflicts, and any other
        // input including null, gives 0.
        var count = value switch
        {
            ICollection conflicts => conflicts.Count,
            WorkFileSimpleResponseDto dto => dto.UnresolvedConflicts?.Count ?? 0,
            _ => 0
        };

        return string.Format(Strings.workfile_imports_conflicts_x, count);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        throw new NotSupportedException();
}
