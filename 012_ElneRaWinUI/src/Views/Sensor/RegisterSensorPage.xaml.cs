/*
 * Code-behind for a sensor registration page: it builds the XAML, starts asynchronous view-model
 * initialization once the page loads, and hides the pen scan element on cancel.
 */
using ElneRa.WinUI.Views.Shared;

namespace ElneRa.WinUI.Views.Sensor
{
    public sealed partial class RegisterSensorPage : BasePageClass
    {
        public RegisterSensorPage()
        {
            this.InitializeComponent();
            // Initialization waits for Loaded, which fires each time the page enters the visual
            // tree.
            Loaded += RegisterSensorPage_Loaded;
        }

        private async void RegisterSensorPage_Loaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
                await ViewModel.InitializeAsync();
        }

        private void PenScan_Cancel(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Collapsed also frees the element's layout space.
            PenScan.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }
    }
}
