using ElneRa.WinUI.Views.Project;
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace ElneRa.WinUI.Views.Bolt;

/// <summary>
/// Assign Bolt page to assign serial number to bolt for a bolt connection
/// </summary>
public sealed partial class AssignBoltPage : BasePageClass
{
    public AssignBoltPage()
    {
        InitializeComponent();

        // The page is cached across navigations, so Loaded and OnNavigatedFrom run again on each
        // visit; the view-all frame is cleared each time rather than in the constructor.
        NavigationCacheMode = NavigationCacheMode.Required;
        Loaded += AssignBoltPage_Loaded;
        Unloaded += AssignBoltPage_Unloaded;
    }

    /// <summary>
    /// Load page
    /// </summary>
    private async void AssignBoltPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    /// <summary>
    /// Unload page and destroy any references and removed any event handlers
    /// </summary>
    private void AssignBoltPage_Unloaded(object sender, RoutedEventArgs e)
    {
        ClearViewAllFrame();
    }

    /// <summary>
    /// Call clean up when navigate away from the page
    /// </summary>
    protected override void OnNavigatedFrom(NavigationEventArgs e)
    {
        ClearViewAllFrame();
        // Closing the pane here raises PaneClosing, which resets ViewAllBolts so the view-all
        // button row loads again on return.
        AssignBoltSplitView.IsPaneOpen = false;
        base.OnNavigatedFrom(e);
    }

    /// <summary>
    /// Cancel LanbeTra scan
    /// </summary>
    private void PenScan_Cancel(object sender, RoutedEventArgs e)
    {
        PenScan.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// The view model expects a bolt number to be selected.
    /// This will indicate a bolt # was selected and should
    /// go ahead and try to associate it with the bolt.
    /// </summary>
    private void BoltNumberButton_Click(object sender, RoutedEventArgs e)
    {
        // Tag is bound to an Int32 item of BoltNumbers, so the unboxing cast holds only while the
        // template's items stay ints.
        ViewModel.DialogPromptBoltNumberSelected((int)((FrameworkElement)sender).Tag);
    }

    /// <summary>
    /// Fires when the ViewAll pane is opened
    /// </summary>
    private void AssignBoltSplitView_PaneOpened(SplitView sender, object args)
    {
        // Unloads the view-all button row while the pane is open.
        ViewModel.ViewAllBolts = true;

        // The pane frame survives closing, so navigate only when it is empty (first open, or after
        // ClearViewAllFrame) instead of reloading the list on every open.
        if (ViewAllFrame.Content is not HardwareCollectionPage)
        {
            ViewAllLoading.Visibility = Visibility.Visible;
            ViewAllFrame.Navigate(typeof(HardwareCollectionPage), new HardwareCollectionViewModel()
            {
                HardwareCollectionId = ViewModel.HardwareGroupId,
                ShowBoltConnectionDetails = false,
                CanExecuteBoltActions = false,
                ShowLoading = false,
                BoltDisplayShowAltBackground = true,
                GoBackAction = () => { AssignBoltSplitView.IsPaneOpen = !AssignBoltSplitView.IsPaneOpen; },
                OnInitializedAction = () => { ViewAllLoading.Visibility = Visibility.Collapsed; }
            });
        }
    }

    /// <summary>
    /// Fires when the ViewAll pane is closed
    /// </summary>
    private void AssignBoltSplitView_PaneClosed(SplitView sender, object args)
    {
        ViewModel.ViewAllBolts = false;
    }

    /// <summary>
    /// Toggles the ViewAll pane
    /// </summary>
    private void ViewAllButton_Click(object sender, RoutedEventArgs e)
    {
        AssignBoltSplitView.IsPaneOpen = !AssignBoltSplitView.IsPaneOpen;
    }

    /// <summary>
    /// Keeps the open pane width at 90% of the splitview width when the splitview changes size
    /// </summary>
    private void AssignBoltSplitView_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Example: a 1000-wide split view gives a 900-wide pane, leaving part of the main content
        // visible beside the overlay.
        AssignBoltSplitView.OpenPaneLength = e.NewSize.Width * .90;
    }

    /// <summary>
    /// Remove view model from the page to avoid any invalid page states
    /// </summary>
    private void ClearViewAllFrame()
    {
        if (ViewAllFrame.Content is HardwareCollectionPage page &&
            page.DataContext is HardwareCollectionViewModel viewModel)
        {
            // Null the callbacks before dropping the page so a late GoBackAction or
            // OnInitializedAction cannot touch this page's pane or loading overlay after it has
            // gone.
            viewModel.GoBackAction = null;
            viewModel.OnInitializedAction = null;
        }
        ViewAllFrame.Content = null;
        ViewAllFrame.BackStack.Clear();
        ViewAllFrame.ForwardStack.Clear();
    }

}
