/*
 * Holds the app-wide preferences as observable fields. The toolkit's source generator turns each
 * [ObservableProperty] field into a public property that raises change notifications, so bound UI
 * sees edits. Defaults are set here, such as dark mode on, English culture and full-screen start,
 * and they apply whenever a fresh instance is created.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiteDB;
using Microsoft.UI.Xaml.Data;

namespace BRALEREX.ElneRa.Communication.Services;

public partial class CommonSettings : ObservableObject
{
    /// <summary>
    /// The attribute target puts BsonId on the generated property, so it becomes the LiteDB
    /// document id, and every new instance starts with this same id value.
    /// </summary>
    [ObservableProperty]
    [property: BsonId]
    private string settingsId = "1.0.0";

    [ObservableProperty]
    private bool? darkMode = true;

    [ObservableProperty]
    private string wallpaper;

    [ObservableProperty]
    private double wallpaperOpacity = 0.05;

    [ObservableProperty]
    private bool wallpaperAnimate;

    [ObservableProperty]
    private string colorTheme = "MainYellow";

    [ObservableProperty]
    private bool enableMultiMaxDemoMode;

    [ObservableProperty]
    private bool enableRFIDPenDemoMode;

    [ObservableProperty]
    private bool startInFullScreen = true;

    [ObservableProperty]
    private bool startWithWindows = true;

    [ObservableProperty]
    private bool enableAutoUpdates = true;

    [ObservableProperty]
    private bool enableAdvancedAutoSet = true;

    [ObservableProperty]
    private string language = "en-US";

    [ObservableProperty]
    private int penMode = 0;

    /// <summary>
    /// Starts as an empty array, not null, so readers can enumerate it without a null check.
    /// </summary>
    [ObservableProperty]
    private string[] pinnedDirectoryIds = [];
}
