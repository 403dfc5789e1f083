/*
 * Page code that awaits ViewModel.InitializeAsync each time the page loads.
 */
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Offline;

public sealed partial class SyncDownPage : BasePageClass
{
    public SyncDownPage()
    {
        InitializeComponent();
        // Loaded can fire again when the page re-enters the visual tree, rerunning initialization.
        Loaded += SyncDownPage_Loaded;
    }

    private async void SyncDownPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
