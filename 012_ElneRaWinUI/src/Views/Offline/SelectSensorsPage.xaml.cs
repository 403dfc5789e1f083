/*
 * Code-behind for a page that builds its XAML content and, once the page has loaded, awaits its
 * view model's asynchronous initialization.
 */
namespace ElneRa.WinUI.Views.Offline
{
    /// <summary>
    /// SelectSensorsPage.
    /// </summary>
    public sealed partial class SelectSensorsPage : global::ElneRa.WinUI.Views.BasePageClass
    {
        public SelectSensorsPage()
        {
            this.InitializeComponent();

            this.Loaded += SelectSensorsPage_Loaded;

        }

        /// <summary>
        /// The handler is async void to match the event signature, so nothing here catches an
        /// exception thrown by InitializeAsync.
        /// </summary>
        private async void SelectSensorsPage_Loaded(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }
    }
}
