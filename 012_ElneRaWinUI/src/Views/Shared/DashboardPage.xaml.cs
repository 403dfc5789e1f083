/*
 * Dashboard page that starts the batch, assign, measure and lookup flows through AppControl, and
 * enables each pinned tile's menu only while the view model reports pinned directories. On load it
 * subscribes to PropertyChanged, awaits InitializeAsync, then refreshes every realized tile. Later
 * changes to the pinned properties re-run that refresh, and tiles realized afterwards apply the
 * state when they load.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System.ComponentModel;
using BRALEREX.ElneRa.Communication.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml.Media.Animation;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Components.Controls;
using Microsoft.UI;
using Microsoft.UI.Dispatching;

namespace ElneRa.WinUI.Views.Shared;

public sealed partial class DashboardPage : BasePageClass
{
    #region Public Constructor

    public DashboardPage()
    {
        AppControl.RestoreDefaultTheme();
        this.InitializeComponent();
        // Required caching keeps this instance, so Loaded can fire again when the user returns to
        // the page.
        NavigationCacheMode = Microsoft.UI.Xaml.Navigation.NavigationCacheMode.Required;

        Loaded += DashboardPage_Loaded;
        Unloaded += DashboardPage_Unloaded;
    }

    #endregion Public Constructor

    #region Private Methods

    private void DashboardPage_Unloaded(object sender, RoutedEventArgs e)
    {
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
    }

    private async void DashboardPage_Loaded(object sender, RoutedEventArgs e)
    {
        // Removing the handler before adding it keeps a single subscription when Loaded runs
        // repeatedly on the cached page.
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        AppControl.ResetLoading();

        await ViewModel.InitializeAsync();
        UpdatePinnedTileMenuItems();
    }

    #endregion Private Methods

    #region Private Event Handlers

    private void AddProductionBatch_Click(object sender, RoutedEventArgs e)
    {
        AppControl.StartBoltBatchFlow();
    }

    private void AssignBolt_Click(object sender, RoutedEventArgs e)
    {
        AppControl.StartAssignBoltFlow();
    }
    private void MeasureBolt_Click(object sender, RoutedEventArgs e)
    {
        AppControl.StartMeasureBoltFlow();
    }

    private void LookupTag_Click(object sender, RoutedEventArgs e)
    {
        AppControl.NavigateToLookupTagPage(true);
    }

    private void PinnedTileUnpinClicked(object sender, RoutedEventArgs e)
    {
        // The sender itself is treated as the pinned node, so any other sender, or a node the
        // command refuses, is ignored.
        if (sender is TreeNodeReadDto treeNode && ViewModel.PinnedTileUnpinClickedCommand.CanExecute(treeNode))
        {
            ViewModel.PinnedTileUnpinClickedCommand.Execute(treeNode);
        }
    }

    private void PinnedTile_Loaded(object sender, RoutedEventArgs e)
    {
        if (sender is TileDisplayControl tileDisplay)
        {
            ApplyPinnedTileMenuState(tileDisplay);
        }
    }

    #endregion Private Event Handlers

    #region Private Helpers

    private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ElneRa.WinUI.ViewModels.DashboardViewModel.HasPinnedDirectories)
            || e.PropertyName == nameof(ElneRa.WinUI.ViewModels.DashboardViewModel.PinnedDirectories))
        {
            // Enqueuing runs the refresh on the page's UI thread, whichever thread raised the
            // event.
            DispatcherQueue.TryEnqueue(UpdatePinnedTileMenuItems);
        }
    }

    private void UpdatePinnedTileMenuItems()
    {
        foreach (var item in PinnedDirectoriesGrid.Items)
        {
            // Items without a realized container are skipped here, and their tiles pick up the
            // state in PinnedTile_Loaded.
            if (PinnedDirectoriesGrid.ContainerFromItem(item) is GridViewItem itemContainer
                && itemContainer.ContentTemplateRoot is TileDisplayControl tileDisplay)
            {
                ApplyPinnedTileMenuState(tileDisplay);
            }
        }
    }

    private void ApplyPinnedTileMenuState(TileDisplayControl tileDisplay)
    {
        // A null view model counts as having no pinned directories, so the menus are disabled.
        bool hasPinnedDirectories = ViewModel?.HasPinnedDirectories ?? false;

        foreach (var menuItem in tileDisplay.Menu)
        {
            menuItem.IsEnabled = hasPinnedDirectories;
        }
    }

    #endregion Private Helpers
}
