/*
 * Page code-behind that starts its view model's asynchronous initialization once the page has
 * loaded.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Offline;

public sealed partial class SelectPeriodPage : BasePageClass
{
    public SelectPeriodPage()
    {
        InitializeComponent();
        Loaded += SelectPeriodPage_Loaded;
    }

    /// <summary>
    /// Loaded can fire more than once, so initialization may run again.
    /// </summary>
    private async void SelectPeriodPage_Loaded(object sender, RoutedEventArgs e) => await ViewModel.InitializeAsync();
}
