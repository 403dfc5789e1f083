/*
 * Shows a page that keeps one cached instance across navigations and has its view model initialize
 * itself whenever the page is loaded.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Shared.Helpers;
using ElneRa.WinUI.Views.Shared;
using System;
using static BRALEREX.ElneRa.Shared.Localization.Strings;
using ElneRa.WinUI.ViewModels;

namespace ElneRa.WinUI.Views.Bolt;

public sealed partial class RegisterBoltCompletePage : BasePageClass
{
    private async void RegisterBoltCompletePage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    public RegisterBoltCompletePage()
    {
        this.InitializeComponent();

        // Required makes the frame reuse this instance and its state when navigating back, so
        // Loaded may run again on an existing page.
        NavigationCacheMode = Microsoft.UI.Xaml.Navigation.NavigationCacheMode.Required;
        // The handler is attached once, here, because the constructor runs only when the instance
        // is created.
        Loaded += RegisterBoltCompletePage_Loaded;
    }
}
