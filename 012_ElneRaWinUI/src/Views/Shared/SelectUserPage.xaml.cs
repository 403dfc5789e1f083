/*
 * Shows a page that asynchronously initializes its view model once loaded, not in the constructor.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.Views.Shared;

/// <summary>
///     Page to select the user
/// </summary>
public sealed partial class SelectUserPage : BasePageClass
{
    public SelectUserPage()
    {
        InitializeComponent();

        Loaded += SelectUserPage_Loaded;
    }

    /// <summary>
    /// Async void fits the event signature; initialization errors reach no awaiting caller.
    /// </summary>
    private async void SelectUserPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
