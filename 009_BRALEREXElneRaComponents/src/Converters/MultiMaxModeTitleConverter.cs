/*
 * Turns a MultiMaxMode value into its localized title in upper case, and gives an empty string for
 * any other value or an unmapped mode.
 */
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class MultiMaxModeTitleConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    // ToUpper uses the current culture, so the casing follows that culture's rules rather than the
    // invariant ones.
    if (value is MultiMaxMode mode)
    {
      return mode switch
      {
        MultiMaxMode.Detached => Strings.multimax_measure_mode_detached.ToUpper(),
        MultiMaxMode.Reference => Strings.multimax_measure_mode_reference.ToUpper(),
        MultiMaxMode.Elongation => Strings.multimax_measure_mode_elongation.ToUpper(),
        MultiMaxMode.Calibration => Strings.multimax_measure_mode_calibration.ToUpper(),
        _ => string.Empty
      };
    }

    return string.Empty;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language) => throw new NotImplementedException();
}
