/*
 * Builds a BitmapImage from a string, prefixing bare file names with the Assets folder under the
 * install path.
 */
using ElneRa.Shared.Helpers;
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public class StringToImageSourceConverter : IValueConverter
{
  /// <summary>
  /// Computed once, when each converter instance is created.
  /// </summary>
  private string AssetLocation = Installation.GetInstallPath() + @"\Assets\\";

  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value == null)
    {
      return null;
    }

    string strValue = value.ToString();

    if (string.IsNullOrWhiteSpace(strValue))
    {
      return null;
    }

    // Values starting with http, ms-appx or the asset folder are used as given, so only "logo.png"
    // style names get the prefix. The http and ms-appx checks are case-sensitive.
    if (!strValue.StartsWith("http") && !strValue.StartsWith("ms-appx") && !strValue.StartsWith(AssetLocation, StringComparison.OrdinalIgnoreCase))
    {
      strValue = AssetLocation + strValue;
    }

    // A string that is still not an absolute URI gives null instead of an exception.
    try
    {
      return new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(new Uri(strValue, UriKind.Absolute));
    }
    catch (UriFormatException)
    {
      return null;
    }
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
