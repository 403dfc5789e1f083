/*
 * Turns a WorkFileStatuses value into its localized label, with the unknown label for unmapped
 * statuses and for any value that is not a WorkFileStatuses.
 */
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.Shared.Localization;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class WorkFileStatusLabelConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value is WorkFileStatuses status)
    {
      // Each arm returns the resource string unchanged, without the upper-casing used for the
      // measure-mode titles, and ReadyForProcessing uses the workfile_status_ready string.
      return status switch
      {
        WorkFileStatuses.Success => Strings.workfile_status_success,
        WorkFileStatuses.Conflict => Strings.workfile_status_conflict,
        WorkFileStatuses.Error => Strings.workfile_status_error,
        WorkFileStatuses.Processing => Strings.workfile_status_processing,
        WorkFileStatuses.Uploading => Strings.workfile_status_uploading,
        WorkFileStatuses.ReadyForProcessing => Strings.workfile_status_ready,
        _ => Strings.workfile_status_unknown
      };
    }

    return Strings.workfile_status_unknown;
  }

  public object ConvertBack(object? value, Type targetType, object parameter, string language)
  {
    throw new NotSupportedException();
  }
}
