/*
 * Builds the page's XAML tree, then starts the view model's asynchronous initialization when the
 * page loads.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;

namespace ElneRa.WinUI.Views.Shared;

public sealed partial class WorkFileImportsPage : BasePageClass
{
    public WorkFileImportsPage()
    {
        this.InitializeComponent();
        this.Loaded += this.WorkFileImportsPage_Loaded;
    }

    /// <summary>
    /// The handler is async void to match the Loaded event signature, so nothing waits for
    /// InitializeAsync to finish.
    /// </summary>
    private async void WorkFileImportsPage_Loaded(object sender, RoutedEventArgs e)
    {
        await this.ViewModel.InitializeAsync();
    }
}
