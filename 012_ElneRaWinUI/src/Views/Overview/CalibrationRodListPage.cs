/*
 * Code-behind for a page that starts its view model's asynchronous initialization once the page is
 * loaded, and shows or hides the PenScan element when scanning is requested or cancelled.
 */
namespace ElneRa.WinUI.Views.Overview
{
    public sealed partial class CalibrationRodListPage : 
        global::ElneRa.WinUI.Views.BasePageClass
    {
        public CalibrationRodListPage() {
            this.InitializeComponent();
            // Loaded can fire again whenever the page re-enters the visual tree, so
            // InitializeAsync may run more than once.
            this.Loaded += CalibrationRodListPage_Loaded;
        }
        
        private  async void CalibrationRodListPage_Loaded(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e) {
            await ViewModel.InitializeAsync();
        }
        
        private  void ScanCalibrationRod_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e) {
            PenScan.Visibility = global::Microsoft.UI.Xaml.Visibility.Visible;
        }
        
        private  void PenScan_Cancel(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e) {
            // Collapsed also removes PenScan from layout.
            PenScan.Visibility = global::Microsoft.UI.Xaml.Visibility.Collapsed;
        }
    }
}
