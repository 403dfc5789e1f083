/*
 * Routes the page's load and bolt display events to its view model: loading starts async
 * initialization, and show, hide and click events pass a bolt, or null to clear, to BoltSelected.
 */
using ElneRa.WinUI.Services;
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.Views.Project;

public sealed partial class HardwareCollectionPage : BasePageClass {
    public HardwareCollectionPage() {
        InitializeComponent();
        Loaded += HardwareCollectionPage_Loaded;
    }

    private async void HardwareCollectionPage_Loaded(object sender, RoutedEventArgs e) {
        // Runs on every Loaded event, so initialization repeats whenever the page is loaded again.
        await ViewModel.InitializeAsync();
    }

    private void BoltDisplay_DetailsShownClick(object sender, RoutedEventArgs e) {
        if (sender != null) {
            // If sender is not a BoltReadDto, the cast yields null, which clears the selection
            // instead of setting it.
            ViewModel.BoltSelected(sender as BoltReadDto);
        }
    }

    private void BoltDisplay_DetailsHiddenClick(object sender, RoutedEventArgs e) {
        ViewModel.BoltSelected(null);
    }

    private void BoltDisplay_Click(object sender, RoutedEventArgs e)
    {
        if (sender is BRALEREX.ElneRa.Components.Controls.BoltDisplay display && string.IsNullOrWhiteSpace(display.Bolt?.Id))
        {
            ViewModel.BoltSelected(display.Bolt);
        }
    }
}
