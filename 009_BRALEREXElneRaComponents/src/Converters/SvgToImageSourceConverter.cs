/*
 * Turns a bound file name or URL into an SvgImageSource. Bare names are resolved against the
 * Assets folder under the install path. Null, blank or unusable input gives null.
 */
using ElneRa.Shared.Helpers;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media.Imaging;
using System;

namespace BRALEREX.ElneRa.Components.Converters
{
    public class SvgToImageSourceConverter : IValueConverter
    {
        private string AssetLocation = Installation.GetInstallPath()+"\\Assets\\\\";

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null)
            {
                return null;
            }

            string svgFile = value.ToString();
            if (string.IsNullOrWhiteSpace(svgFile))
            {
                return null;
            }

            // If it's not an absolute URL or already in the asset folder, prepend the local asset folder
            if (!svgFile.StartsWith("http") && !svgFile.StartsWith(AssetLocation, StringComparison.OrdinalIgnoreCase))
            {
                // The "http" check also matches "https". The folder check ignores case, so URLs
                // and paths already under the folder keep their form.
                svgFile = AssetLocation + svgFile;
            }

            try
            {
                // A string that is neither an absolute URL nor a rooted path makes the Uri
                // constructor throw, and the catch turns that into null.
                return new SvgImageSource(new Uri(svgFile));
            }
            catch
            {
                // In case the URI is invalid
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
