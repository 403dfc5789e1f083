/*
 * Builds the logs page's XAML, then runs the view model's asynchronous initialization when the
 * page loads.
 */
using ElneRa.WinUI.Views;
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Shared
{
    public sealed partial class SystemLogsPage : BasePageClass
    {
        public SystemLogsPage()
        {
            this.InitializeComponent();
            this.Loaded += this.SystemLogsPage_Loaded;
        }

        /// <summary>
        /// Runs each time Loaded fires, so reloading the page initializes again.
        /// </summary>
        private async void SystemLogsPage_Loaded(object sender, RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }
    }
}
