/*
 * Builds the dashboard from the current user's settings, the shared common settings and the cached
 * tree of root project directories, and adds recent local activity while offline. InitializeAsync
 * clears every bound property, then loads user settings, common settings and the directory tree in
 * that order, because SetPinnedDirectories reads both CommonSettings and AllCachedDirectories. The
 * commands hand going online or offline and navigation to AppControl. Unpinning edits the pinned
 * id list inside CommonSettings, rebuilds the tiles and saves the settings.
 */
using ElneRa.WinUI.Views.Offline;
using ElneRa.WinUI.Views.Project;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Models;
using BRALEREX.ElneRa.Http.Extensions;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace ElneRa.WinUI.ViewModels;

public partial class DashboardViewModel : ObservableObject
{
    /// <summary>
    /// Number of offline activity entries InitializeAsync requests from OfflineActivityLoader for
    /// the dashboard list.
    /// </summary>
    private const int MaxDashboardActivityItems = 10;

    /// <summary>
    /// Local activity shown when offline. Empty otherwise.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<ActivityDisplayItem> latestActivity = [];

    [ObservableProperty]
    private ICollection<string> workflows = TenantContext.Instance.CurrentUser.AllowedWorkflows;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(OfflineActionButtonText))]
    private UserSettings? settings;

    [ObservableProperty]
    private CommonSettings? commonSettings;

    [ObservableProperty]
    private string? greeting;

    /// <summary>
    /// Bindings refresh this text whenever Settings changes, because of NotifyPropertyChangedFor on
    /// the settings field. While Settings is null it shows the go-online text.
    /// </summary>
    public string OfflineActionButtonText
    {
        get
        {
            return Settings?.IsPermanentOfflineUser ?? false
                ? Strings.offline_mode_sync_up_export_data
                : Strings.offline_mode_flow_button_go_online;
        }
    }

    [ObservableProperty]
    private TreeNodeReadDto[] pinnedDirectories = [];

    [ObservableProperty]
    private bool hasPinnedDirectories = false;
    
    [ObservableProperty]
    private TreeNodeReadDto[] allCachedDirectories = [];

    public async Task InitializeAsync()
    {
        // Reset values on init to reload after module action (like go back from offline to online)
        Workflows = TenantContext.Instance.CurrentUser?.AllowedWorkflows ?? [];
        Greeting = null;
        Settings = null;
        CommonSettings = null;
        PinnedDirectories = [];
        AllCachedDirectories = [];
        HasPinnedDirectories = false;
        LatestActivity = [];

        // HideLoading sits in finally, so the overlay closes even when a fetch throws. The
        // exception still reaches the caller.
        await AppControl.ShowLoadingAsync();
        try
        {
            Settings = await UserSettingsService.GetCurrentSettings();
            // CommonSettings must be assigned before SetPinnedDirectories runs below, since that
            // method dereferences it.
            CommonSettings = await CommonSettingsService.GetAsync();
            // Set initial data
            AllCachedDirectories = (await DataContext.Instance.CachedStructureApi(DirectoryViewModel.DirectoryTreeCacheDuration)
                .GetAllRootProjectDirectoryTreeV2Async(TenantContext.Instance.CurrentOrganization.Id))?.ToArray() ?? [];
            SetPinnedDirectories();
            // The short user name gets a trailing comma before it fills the greeting format. A
            // short name "X" becomes "X," in the placeholder.
            Greeting = string.Format(Strings.user_greeting, Settings.UserNameShort + ",");

            // When online, LatestActivity stays the empty collection assigned during the reset
            // above.
            if (Settings.IsOffline)
            {
                var items = await OfflineActivityLoader.LoadAsync(MaxDashboardActivityItems);
                LatestActivity = new ObservableCollection<ActivityDisplayItem>(items);
            }
        }
        finally
        {
            AppControl.HideLoading();
        }
    }

    /// <summary>
    /// Resolves each pinned id against the cached tree with FindNode, keeping the order of
    /// PinnedDirectoryIds and skipping ids that are not found. If no id resolves, or the list is
    /// null or empty, the first six cached directories are shown instead. For example, with three
    /// pinned ids, none of them found, and ten cached directories, the result is six tiles and
    /// HasPinnedDirectories is false.
    /// </summary>
    private void SetPinnedDirectories()
    {
        List<TreeNodeReadDto> directories = [];
        HasPinnedDirectories = false;

        if (CommonSettings.PinnedDirectoryIds != null && CommonSettings.PinnedDirectoryIds.Length > 0)
        {
            foreach (string directoryClicked in CommonSettings.PinnedDirectoryIds)
            {
                TreeNodeReadDto? directory =
                    AllCachedDirectories.FindNode(directoryClicked);
                if (directory is not null)
                {
                    HasPinnedDirectories = true;
                    directories.Add(directory);
                }
            }
        }
        // The fallback tiles still leave HasPinnedDirectories false, so the view can tell real
        // pins from the default selection.
        if (HasPinnedDirectories == false) directories.AddRange(AllCachedDirectories.Take(6));
        PinnedDirectories = directories.ToArray();
    }

    #region COMMANDS

    [RelayCommand]
    private static void GoOffline()
    {
        AppControl.StartGoOfflineFlow();
    }

    [RelayCommand]
    private static void GoOnline()
    {
        AppControl.StartGoOnlineFlow();
    }

    [RelayCommand]
    private static void ShowAllOfflineActivity()
    {
        AppControl.NavigateTo<OfflineActivityPage>(null, true);
    }

    [RelayCommand]
    private void PinnedTileClicked(TreeNodeReadDto? directoryClicked)
    {
        // Command parameters can arrive as null from the view. In that case nothing happens.
        if(directoryClicked is null) return;

        // Bolt connections open their own page; every other reference type is treated as a
        // directory.
        if (directoryClicked.RefType == RefTypes.BoltConnection)
        {
            // The node's RefId becomes the collection id of the page's view model.
            HardwareCollectionViewModel hardwareCollectionViewModel = new()
            {
                HardwareCollectionId = directoryClicked.RefId
            };
            AppControl.NavigateTo<HardwareCollectionPage>(hardwareCollectionViewModel, false);
        }
        else
        {
            DirectoryViewModel directoryViewModel = new()
            {
                DirectoryId = directoryClicked.RefId
            };
            AppControl.NavigateTo<DirectoryPage>(directoryViewModel, false);
        }
    }
    
    [RelayCommand]
    private async Task PinnedTileUnpinClicked(TreeNodeReadDto? directoryClicked)
    {
        if (directoryClicked is null) return;
        
        await AppControl.ShowLoadingAsync();
        // List.Remove drops only the first matching id. If the id is absent, the list and the
        // settings stay as they were.
        var pinned = CommonSettings.PinnedDirectoryIds.ToList();
        pinned.Remove(directoryClicked.RefId);
        CommonSettings.PinnedDirectoryIds = pinned.ToArray();
        // The tiles are rebuilt from the edited settings before SaveAsync, so the view updates
        // before the settings are saved.
        SetPinnedDirectories();
        
        await CommonSettingsService.SaveAsync(CommonSettings);
        
        AppControl.HideLoading();
    }

    [RelayCommand]
    private static void PinnedDirectoriesHelp()
    {
        // Shows the help text for pinned items in a dialog.
        AppControl.ShowDialog(Strings.dashboard_pinned_items_help, translationFallbackForCancelButton: true);
    }
    
    #endregion
}
