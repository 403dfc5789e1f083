/*
 * Code-behind for the PIN entry page: on load it has the view model initialize, and the
 * switch-user button opens the user selection page.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Shared;

/// <summary>
/// A basic page that provides characteristics common to most applications.
/// </summary>
public sealed partial class EnterUserPinPage : BasePageClass
{
    #region Fields

    #endregion

    #region Constructors

    public EnterUserPinPage()
    {
        this.InitializeComponent();
        this.Loaded += EnterUserPinPage_Loaded;
    }

    #endregion

    #region Handlers

    /// <summary>
    /// Initialization runs on Loaded, not in the constructor, so it starts only once the page is in
    /// the visual tree.
    /// </summary>
    private async void EnterUserPinPage_Loaded(object sender, RoutedEventArgs e)
        => await ViewModel.InitializeAsync();

    private void SwitchUser_Click(object sender, RoutedEventArgs e)
        => BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToSelectUserPage(true);

    #endregion
}
