using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.Views.Shared;

/// <summary>
/// EULA page showing the End User License Agreement to the user.
/// </summary>
public sealed partial class EulaPage : BasePageClass
{

    public EulaPage()
    {
        this.InitializeComponent();

        // The accept/reject and cancel/revoke rows load from EulaIsAccepted, so the agreement
        // state must be fetched once the page is shown.
        this.Loaded += EulaPage_Loaded;
    }

    private async void EulaPage_Loaded(object sender, RoutedEventArgs e)
    {
        await this.ViewModel.InitializeAsync();
    }

}
