/*
 * Ties view model initialization to the page's lifetime, starting it when the page loads and
 * requesting cancellation when it unloads.
 */
namespace ElneRa.WinUI.Views.Project
{
    public sealed partial class DirectoryPage : BasePageClass
    {
        public DirectoryPage()
        {
            this.InitializeComponent();
            this.Loaded += DirectoryPage_Loaded;
            this.Unloaded += DirectoryPage_Unloaded;
        }

        private async void DirectoryPage_Loaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }

        private void DirectoryPage_Unloaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Unloaded can fire while the awaited initialization from Loaded is still pending.
            ViewModel.CancelInitialization();
        }
    }
}
