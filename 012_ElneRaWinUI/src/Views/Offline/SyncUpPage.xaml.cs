/*
 * Runs the view model's asynchronous initialization each time the page raises Loaded.
 */
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Offline;

public sealed partial class SyncUpPage : BasePageClass
{
    public SyncUpPage()
    {
        this.InitializeComponent();
        // Loaded can fire again if the page re-enters the visual tree, repeating initialization.
        this.Loaded += SyncUpPage_Loaded;
    }

    private async void SyncUpPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
