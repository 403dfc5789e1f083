using System;
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Http.WorkFileImport;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// WinUI: Convert <see cref="WorkFileStatuses"/> to font glyph for status indicator (XAML: FontFamily "Segoe MDL2 Assets")
/// </summary>
public sealed class WorkFileStatusIconConverter : IValueConverter
{
    /// <summary>
    /// ReadyForProcessing and Uploading share one glyph, and so do Conflict and Error. Any value
    /// outside the listed statuses, and any non-status input including null, falls back to the
    /// same default glyph.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, string language) =>
        value is WorkFileStatuses s
            ? s switch
            {
                WorkFileStatuses.ReadyForProcessing => "\uE9F3",
                WorkFileStatuses.Uploading => "\uE9F3",
                WorkFileStatuses.Success => "\uE930",
                WorkFileStatuses.Conflict => "\uE7C3",
                WorkFileStatuses.Error => "\uE7C3",
                _ => "\uE8FF"
            }
            : "\uE8FF";

    /// <summary>
    /// One-way only; a TwoWay binding that writes back will throw.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        throw new NotSupportedException();
}
