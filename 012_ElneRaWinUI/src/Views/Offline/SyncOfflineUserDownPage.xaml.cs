/*
 * Page code that awaits ViewModel.InitializeAsync on load, following the same pattern as
 * SyncDownPage.
 */
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Offline;

public sealed partial class SyncOfflineUserDownPage : BasePageClass
{
    public SyncOfflineUserDownPage()
    {
        InitializeComponent();
        Loaded += SyncDownPage_Loaded;
    }

    /// <summary>
    /// This handler belongs to this page and initializes this page's own ViewModel.
    /// </summary>
    private async void SyncDownPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
