/*
 * Builds the sensor list page and, once the page has loaded, awaits its view model's
 * initialization.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Hardware.Controls;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.Views.Overview;

public sealed partial class SensorListPage : BasePageClass
{
    public SensorListPage()
    {
        InitializeComponent();
        // The handler stays subscribed, so initialization repeats each time Loaded is raised.
        Loaded += SensorListPage_Loaded;
    }
    private async void SensorListPage_Loaded(object sender, RoutedEventArgs e)
    {
        // Because the handler is async void, any exception from InitializeAsync is raised on the
        // UI context, not returned.
        await ViewModel.InitializeAsync();
    }
}
