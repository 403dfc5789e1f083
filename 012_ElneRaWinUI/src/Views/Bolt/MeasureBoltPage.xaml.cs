/*
 * Page that stays cached across navigations, awaits view model initialization after loading, and
 * collapses the pen scan element on cancel.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Hardware.Controls;

namespace ElneRa.WinUI.Views.Bolt;

public sealed partial class MeasureBoltPage : BasePageClass
{
    public MeasureBoltPage()
    {
        InitializeComponent();

        NavigationCacheMode = Microsoft.UI.Xaml.Navigation.NavigationCacheMode.Required;

        Loaded += MeasureBoltPage_Loaded;
    }

    /// <summary>
    /// Loaded can fire again when the cached page re-enters the visual tree, so initialization may
    /// run more than once.
    /// </summary>
    private async void MeasureBoltPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    private void PenScan_Cancel(object sender, RoutedEventArgs e)
    {
        PenScan.Visibility = Visibility.Collapsed;
    }
}
