/*
 * Loads the batch information page's view model once the page is shown, and refreshes its compiled
 * bindings whenever the demonstration grid wrapper changes size.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using ElneRa.WinUI.Views;

namespace ElneRa.WinUI.Views.Sensor;

public sealed partial class BatchInformationPage : BasePageClass
{
    public BatchInformationPage()
    {
        this.InitializeComponent();
        // InitializeAsync runs on Loaded, after InitializeComponent has built the page's elements.
        this.Loaded += BatchInformationPage_Loaded;
    }

    private async void BatchInformationPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    private void DemonstrationGridWrap_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Re-evaluates every x:Bind on the page, one-time bindings included, so values that depend
        // on the new size are recomputed.
        Bindings.Update();
    }
}
