namespace ElneRa.WinUI.Views.Sensor;

using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Communication.Interfaces;

/// <summary>
/// Sensors information page with header and create button.
/// </summary>
public sealed partial class SensorInformationPage : BasePageClass, IBaseClass
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SensorInformationPage"/> class.
    /// </summary>
    public SensorInformationPage()
    {
        // InitializeComponent must run first; it creates the ViewModel declared as DataContext in
        // XAML.
        InitializeComponent();
        this.Loaded += this.SensorInformationPage_Loaded;
    }

    /// <summary>
    /// Initialization runs on Loaded rather than in the constructor, so the awaited view-model
    /// setup happens once the page is in the visual tree.
    /// </summary>
    private async void SensorInformationPage_Loaded(object sender, RoutedEventArgs e)
        => await this.ViewModel.InitializeAsync();
}
