using Microsoft.UI.Xaml;
using ElneRa.WinUI.ViewModels;


namespace ElneRa.WinUI.Views.Shared;

/// <summary>
/// Tells the user that the sensor and device need calibrating and prepares the view model on load.
/// </summary>
public sealed partial class SensorAndDeviceCalibrationNeededPage : BasePageClass
{
    public SensorAndDeviceCalibrationNeededPage()
    {
        // InitializeComponent creates the ViewModel declared in XAML, so it must run before Loaded
        // can use it.
        this.InitializeComponent();
        this.Loaded += SensorAndDeviceCalibrationNeededPage_Loaded;
    }

    /// <summary>
    /// async void is required to match the Loaded event signature; an exception thrown by
    /// InitializeAsync is not observed by any caller here.
    /// </summary>
    private async void SensorAndDeviceCalibrationNeededPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
