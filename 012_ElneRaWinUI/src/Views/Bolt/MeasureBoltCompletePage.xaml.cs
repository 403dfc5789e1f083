/*
 * Sets up a cached page and, whenever it loads, awaits the ViewModel's asynchronous
 * initialization.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Navigation;
using ElneRa.WinUI.Views.Shared;

namespace ElneRa.WinUI.Views.Bolt
{
    public sealed partial class MeasureBoltCompletePage : BasePageClass
    {
        /// <summary>
        /// MeasureBoltCompletePage
        /// </summary>
        public MeasureBoltCompletePage()
        {
            this.InitializeComponent();
            // Required caching reuses this page instance on back navigation instead of
            // constructing a new one.
            this.NavigationCacheMode = NavigationCacheMode.Required;
            this.Loaded += this.MeasureBoltCompletePage_Loaded;
        }

        private async void MeasureBoltCompletePage_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires on every display of the cached page, so initialization reruns each
            // time.
            await this.ViewModel.InitializeAsync();
        }
    }
}
