/*
 * Maps Success to the Success theme, Error and Conflict to the Error theme, and every other status
 * or non-status value to Neutral.
 */
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Http.WorkFileImport;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class WorkFileStatusThemeConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value is WorkFileStatuses status)
    {
      // Processing, Uploading and ReadyForProcessing fall to the default arm, so work in progress
      // shows the neutral theme.
      return status switch
      {
        WorkFileStatuses.Success => TileDisplayTheme.Success,
        WorkFileStatuses.Error or WorkFileStatuses.Conflict => TileDisplayTheme.Error,
        _ => TileDisplayTheme.Neutral
      };
    }

    return TileDisplayTheme.Neutral;
  }

  public object ConvertBack(object? value, Type targetType, object parameter, string language)
  {
    throw new NotSupportedException();
  }
}
