/*
 * Shows whether one directory id is pinned in the shared settings and lets the user pin or unpin
 * it. Setting DirectoryId fires a property-changed callback that reads the settings and shows one
 * of three icons. The button click toggles that id in the settings' pinned-id array and saves it
 * back. Each read or toggle fetches the settings again through CommonSettingsService, so the
 * control keeps no pinned state of its own.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using BRALEREX.ElneRa.Communication.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Foundation.Collections;


// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class FavorateTreeNode : UserControl
{
    // Using a DependencyProperty as the backing store for DirectoryId.  This enables animation, styling, binding, etc...
    public static readonly Microsoft.UI.Xaml.DependencyProperty DirectoryIdProperty = 
        Microsoft.UI.Xaml.DependencyProperty.Register("DirectoryId", 
            typeof(string), 
            typeof(FavorateTreeNode), 
            new Microsoft.UI.Xaml.PropertyMetadata("",
                new Microsoft.UI.Xaml.PropertyChangedCallback(async (s, _) =>
                {
                    // The callback is static, so the sender is cast to reach this instance's
                    // DirectoryId and icon methods.
                    var ctrl = (FavorateTreeNode)s;
                    // A null or empty id shows the error icon and skips the settings lookup
                    // entirely.
                    if (string.IsNullOrEmpty(ctrl.DirectoryId))
                    {
                        ctrl.SetIcon(false, true);
                        return; 
                    }
                    // The icon is set only after the awaited settings read completes.
                    var favorated = await ctrl.GetPinnedStatusForDirectory(ctrl.DirectoryId); 
                    ctrl.SetIcon(favorated, false); 
                })));

    public FavorateTreeNode()
    {
        InitializeComponent();
    }

    // 收藏相关的逻辑
    public async Task<bool> GetPinnedStatusForDirectory(string directoryId)
    {
        var settings = await CommonSettingsService.GetAsync(); 
        // Returns false when the array is null or empty; otherwise the match is exact and
        // case-sensitive, so "Docs" does not match "docs".
        return settings.PinnedDirectoryIds is not null && settings.PinnedDirectoryIds.Length > 0 && settings.PinnedDirectoryIds.Contains(directoryId); 
    }

    public async Task TogglePinnedStatusForDirectory(string directoryId)
    {
        var settings = await CommonSettingsService.GetAsync(); 
        // A null array is treated as empty and copied to a list so entries can be added or
        // removed.
        var list = (settings.PinnedDirectoryIds ?? []).ToList(); 
        // Remove returns true only if the id was present, and then removes just its first
        // occurrence. For example, toggling "a" on ["a","b"] gives ["b"] and shows the unpinned
        // icon, while toggling "c" gives ["a","b","c"] and shows the pinned icon.
        if (!list.Remove(directoryId))
        {
            list.Add(directoryId);
            SetIcon(true, false);
        }
        else
        {
            SetIcon(false, false); 
        }
        // The whole array is replaced on the settings object before it is saved.
        settings.PinnedDirectoryIds = list.ToArray();
        await CommonSettingsService.SaveAsync(settings); 
    }

    /// <summary>
    /// Exactly one of the three icons ends up visible, and isError wins over isFavorated.
    /// </summary>
    public void SetIcon(bool isFavorated, bool isError)
    {
        if (isError)
        {
            IconFavorated.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed; 
            IconUnfavorated.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            IconError.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        }
        else if(isFavorated)
        {
            IconFavorated.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            IconUnfavorated.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            IconError.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }
        else
        {
            IconFavorated.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            IconUnfavorated.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            IconError.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }
    }

    public string DirectoryId
    {
        get => (string)GetValue(DirectoryIdProperty);
        set => SetValue(DirectoryIdProperty, value);
    }

    /// <summary>
    /// An async void handler is the event-handler form here; it toggles whatever DirectoryId holds
    /// at click time.
    /// </summary>
    private async void Button_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        await TogglePinnedStatusForDirectory(DirectoryId); 
    }
}
