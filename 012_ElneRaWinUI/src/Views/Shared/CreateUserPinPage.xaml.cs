using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Shared;

/// <summary>
/// A basic page that provides characteristics common to most applications.
/// </summary>
public sealed partial class CreateUserPinPage : BasePageClass
{
    #region Fields

    #endregion

    #region Constructors

    /// <summary>
    /// ViewModel is the instance declared as DataContext in the markup, so InitializeComponent must
    /// run first.
    /// </summary>
    public CreateUserPinPage()
    {
        this.InitializeComponent();
        this.Loaded += CreateUserPinPage_Loaded;
    }

    #endregion

    #region Handlers

    /// <summary>
    /// Runs on every Loaded event, so re-adding the page to the tree initializes the view model
    /// again.
    /// </summary>
    private async void CreateUserPinPage_Loaded(object sender, RoutedEventArgs e)
        => await ViewModel.InitializeAsync();

    #endregion
}
