/*
 * Page that asynchronously initializes its view model whenever it raises Loaded.
 */
using Microsoft.UI.Xaml;
using System;

namespace ElneRa.WinUI.Views.Sensor;

public sealed partial class RetagSensorCompletePage : BasePageClass
{
    public RetagSensorCompletePage()
    {
        InitializeComponent();
        // Loaded fires again if the page re-enters the visual tree, repeating initialization.
        Loaded += RetagSensorCompletePage_Loaded;
    }

    private async void RetagSensorCompletePage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }
}
