/*
 * A WinUI page that starts its view model's asynchronous initialization once the page has loaded,
 * and hides the pen-scan element when cancelled.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using ElneRa.WinUI.Services;
using ElneRa.WinUI.ViewModels;
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace ElneRa.WinUI.Views.Bolt;

public sealed partial class ScanTagPage : BasePageClass
{
    public ScanTagPage()
    {
        InitializeComponent();
        Loaded += ScanTagPage_Loaded;
    }

    /// <summary>
    /// Hooked to Loaded in the constructor, so initialization runs after the page enters the visual
    /// tree.
    /// </summary>
    private async void ScanTagPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    private void PenScan_Cancel(object sender, RoutedEventArgs e)
    {
        // Collapsed also frees the element's layout space.
        PenScan.Visibility = Visibility.Collapsed;
    }
}
