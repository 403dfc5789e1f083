/*
 * Builds the page's XAML, then starts the view model's asynchronous initialization once the page
 * has loaded.
 */
using ElneRa.WinUI.Views;
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Shared
{
    public sealed partial class StartupPage : BasePageClass
    {
        public StartupPage()
        {
            this.InitializeComponent();
            // Loaded fires after the page enters the visual tree.
            this.Loaded += this.StartupPage_Loaded;
        }

        private async void StartupPage_Loaded(object sender, RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }
    }
}
