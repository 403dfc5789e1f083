/*
 * Page that starts its view model's asynchronous initialization once the page has loaded.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace ElneRa.WinUI.Views.Offline;

public sealed partial class SelectOrganizationAndUserPage : BasePageClass
{
    public SelectOrganizationAndUserPage()
    {
        InitializeComponent();
        // Loaded can fire again if the page re-enters the tree, rerunning initialization.
        Loaded += SelectOrganizationAndUserPage_Loaded;
    }

    private async void SelectOrganizationAndUserPage_Loaded(
        object sender,
        RoutedEventArgs e
    )
    {
        await ViewModel.InitializeAsync();
    }
}
