using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.Views.CalibrationRod;

/// <summary>
/// Page to show the result of the retagging process.
/// </summary>
public sealed partial class RetagCalibrationRodCompletePage : BasePageClass
{
    public RetagCalibrationRodCompletePage()
    {
        this.InitializeComponent();
        // Initialization waits for Loaded so the XAML-created ViewModel exists before it starts.
        this.Loaded += RetagCalibrationRodCompletePage_Loaded;
    }

    /// <summary>
    /// async void because event handlers must return void; an exception from InitializeAsync is not
    /// observed by any caller here.
    /// </summary>
    private async void RetagCalibrationRodCompletePage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
