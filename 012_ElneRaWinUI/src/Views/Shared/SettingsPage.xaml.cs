using System;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace ElneRa.WinUI.Views.Shared;

public sealed partial class SettingsPage : BasePageClass
{
    /// <summary>
    /// False while the settings load: the values that arrive then are shown, not saved again.
    /// </summary>
    private bool _settingsLoaded;

    public SettingsPage()
    {
        InitializeComponent();
        // Settings load on every Loaded; the update service handler is detached on Unloaded.
        Loaded += SettingsPage_Loaded;
        Unloaded += SettingsPage_Unloaded;
    }

    private async void SettingsPage_Loaded(object sender, RoutedEventArgs e)
    {
        _settingsLoaded = false;
        await ViewModel.InitializeAsync();
        // The wallpaper list arrives after the settings, and a list whose items change drops its
        // selection; with every list in place, the bindings show the stored values again.
        Bindings.Update();
        _settingsLoaded = true;
    }

    private void SettingsPage_Unloaded(object sender, RoutedEventArgs e)
    {
        _settingsLoaded = false;
        ViewModel.Dispose();
    }

    #region Lists (BindBack)

    private void SetLanguage(object value) =>
        Apply(value, ViewModel.CommonSettings.Language, language => ViewModel.CommonSettings.Language = language, ViewModel.SaveLanguageCommand);

    private void SetColorTheme(object value) =>
        Apply(value, ViewModel.CommonSettings.ColorTheme, theme => ViewModel.CommonSettings.ColorTheme = theme, ViewModel.SaveThemeCommand);

    private void SetWallpaper(object value) =>
        Apply(value, ViewModel.CommonSettings.Wallpaper, wallpaper => ViewModel.CommonSettings.Wallpaper = wallpaper, ViewModel.SaveWallpaperCommand);

    private void SetPenMode(object value) =>
        Apply(value, ViewModel.CommonSettings.PenMode, penMode => ViewModel.CommonSettings.PenMode = penMode, ViewModel.SaveChangesCommand);

    /// <summary>
    /// Writes a choice the user made back to the settings and saves it. A cleared selection, or the
    /// stored value shown again, changes nothing.
    /// </summary>
    private void Apply<T>(object value, T current, Action<T> set, ICommand save)
    {
        if (!_settingsLoaded || value is not T chosen || Equals(chosen, current))
            return;

        set(chosen);
        save.Execute(null);
    }

    #endregion

    #region Switches and slider

    private void Setting_Toggled(object sender, RoutedEventArgs e) => SaveAfterChange(ViewModel.SaveChangesCommand);

    private void StartWithWindows_Toggled(object sender, RoutedEventArgs e) => SaveAfterChange(ViewModel.SaveStartWithWindowsCommand);

    private void WallpaperSetting_Toggled(object sender, RoutedEventArgs e) => SaveAfterChange(ViewModel.SaveWallpaperCommand);

    private void WallpaperOpacity_ValueChanged(object sender, RangeBaseValueChangedEventArgs e) => SaveAfterChange(ViewModel.SaveWallpaperCommand);

    /// <summary>
    /// The save is queued, so it runs after the two-way binding has written the new value back.
    /// </summary>
    private void SaveAfterChange(ICommand save)
    {
        if (!_settingsLoaded)
            return;

        DispatcherQueue.TryEnqueue(() => save.Execute(null));
    }

    #endregion
}
