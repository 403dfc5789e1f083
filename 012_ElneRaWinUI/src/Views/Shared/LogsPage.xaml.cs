/*
 * Once the page has loaded, asks the inherited ViewModel to initialize asynchronously.
 */
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Shared;

public sealed partial class LogsPage : BasePageClass
{
    public LogsPage()
    {
        InitializeComponent();
        Loaded += LogsPage_Loaded;
    }

    private async void LogsPage_Loaded(object sender, RoutedEventArgs e)
    {
        // The handler returns at this await, so the page shows before initialization finishes.
        await ViewModel.InitializeAsync();
    }
}
