/*
 * Builds the page's controls on construction, then starts its view model's asynchronous setup once
 * the page has loaded.
 */
namespace ElneRa.WinUI.Views.Bolt
{
    public sealed partial class ReplaceTagCompletePage : global::ElneRa.WinUI.Views.BasePageClass
    {
        public ReplaceTagCompletePage()
        {
            this.InitializeComponent();

            // Initialize ViewModel after UI is loaded
            this.Loaded += ReplaceTagCompletePage_Loaded;
        }

        /// <summary>
        /// As an async void handler, the page can show before initialization finishes.
        /// </summary>
        private async void ReplaceTagCompletePage_Loaded(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Initialize the ViewModel asynchronously
            await ViewModel.InitializeAsync();
        }
    }
}
