/*
 * Page whose load starts the view model's asynchronous initialization and whose cancel handler
 * hides the PenScan element.
 */
namespace ElneRa.WinUI.Views.Bolt {
    
    
    /// <summary>
    /// RegisterBoltPage
    /// </summary>
    public sealed partial class RegisterBoltPage : BasePageClass {

        /// <summary>
        /// RegisterBoltPage
        /// </summary>
        public RegisterBoltPage() {
            this.InitializeComponent();
            // Required caching keeps this instance and its view model when navigating away and
            // back.
            this.NavigationCacheMode = global::Microsoft.UI.Xaml.Navigation.NavigationCacheMode.Required;
            this.Loaded += RegisterBoltPage_Loaded;
        }

        /// <summary>
        /// Loaded can fire again whenever the cached page reenters the visual tree, so
        /// initialization may repeat per visit.
        /// </summary>
        private async void RegisterBoltPage_Loaded(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }

        private void PenScan_Cancel(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Collapsed also frees PenScan's layout space, unlike hiding by opacity.
            _ = PenScan.Visibility = global::Microsoft.UI.Xaml.Visibility.Collapsed;
        }
    }
}
