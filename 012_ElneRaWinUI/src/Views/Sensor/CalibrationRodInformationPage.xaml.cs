/*
 * Code-behind that defers the ViewModel's asynchronous initialization until the page raises
 * Loaded, rather than running it in the constructor.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.Views.Sensor;

public sealed partial class CalibrationRodInformationPage : BasePageClass
{
    public CalibrationRodInformationPage()
    {
        this.InitializeComponent();
        this.Loaded += CalibrationRodInformationPage_Loaded;
    }

    /// <summary>
    /// Loaded can fire again when the page re-enters the visual tree, so InitializeAsync may run
    /// more than once.
    /// </summary>
    private async void CalibrationRodInformationPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
