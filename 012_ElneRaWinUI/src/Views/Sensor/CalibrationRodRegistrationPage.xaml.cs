/*
 * Code-behind for a registration page that initializes its ViewModel asynchronously on Loaded and
 * hides the PenScan element when its cancel handler fires.
 */
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Sensor;

public sealed partial class RegisterCalibrationRodPage : BasePageClass
{
    public RegisterCalibrationRodPage()
    {
        this.InitializeComponent();
        this.Loaded += RegisterCalibrationRodPage_Loaded;
    }
    
    private async void RegisterCalibrationRodPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    private void PenScan_Cancel(object sender, RoutedEventArgs e)
    {
        // Collapsed takes PenScan out of layout as well as hiding it, so surrounding content
        // reflows.
        PenScan.Visibility = Visibility.Collapsed;
    }
}
