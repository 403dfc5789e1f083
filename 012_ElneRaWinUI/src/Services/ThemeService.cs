using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Controls.ProgressDialogControl;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services.Updates;
using BRALEREX.ElneRa.Components.Helpers;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.Localization;
using Microsoft.Windows.AppLifecycle;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Windows.Management.Deployment;

namespace ElneRa.WinUI.Services;

public static class ThemeService
{
    public const string DefaultThemeName = "MainYellow";

    /// <summary>
    /// Each Value here is also a valid theme name and a file name under Themes. A new theme needs
    /// both an entry here and a matching .xaml file.
    /// </summary>
    private static readonly IReadOnlyList<ListValueItem> _themeOptions =
    [
        new() { DisplayName = Strings.theme_color_amber, Value = "MainYellow" },
        new() { DisplayName = Strings.theme_color_blue, Value = "MainBlue" },
        new() { DisplayName = Strings.theme_color_purple, Value = "MainPurple" },
        new() { DisplayName = Strings.theme_color_violet, Value = "MainViolet" },
        new() { DisplayName = Strings.theme_color_slate, Value = "MainSlate" },
        new() { DisplayName = Strings.theme_color_sky, Value = "MainSky" },
        new() { DisplayName = Strings.theme_color_cyan, Value = "MainCyan" },
        new() { DisplayName = Strings.theme_color_teal, Value = "MainTeal" },
        new() { DisplayName = Strings.theme_color_jade, Value = "MainJade" },
        new() { DisplayName = Strings.theme_color_green, Value = "MainGreen" },
        new() { DisplayName = Strings.theme_color_gray, Value = "MainGray" },
        new() { DisplayName = Strings.theme_color_lime, Value = "MainLime" },
        new() { DisplayName = Strings.theme_color_orange, Value = "MainOrange" },
        new() { DisplayName = Strings.theme_color_coral, Value = "MainCoral" },
        new() { DisplayName = Strings.theme_color_crimson, Value = "MainCrimson" },
        new() { DisplayName = Strings.theme_color_pink, Value = "MainPink" }
    ];

    /// <summary>
    /// Case-insensitive, so "mainblue" is accepted as a theme name.
    /// </summary>
    private static readonly HashSet<string> _themeNames =
        _themeOptions
            .Select(option => option.Value?.ToString())
            .Where(value => !string.IsNullOrWhiteSpace(value))
            .ToHashSet(StringComparer.OrdinalIgnoreCase)!;

    public static IReadOnlyList<ListValueItem> ThemeOptions => _themeOptions;

    public static string NormalizeThemeName(string? themeName)
    {
        return !string.IsNullOrWhiteSpace(themeName) && _themeNames.Contains(themeName)
            ? themeName
            : DefaultThemeName;
    }

    public static async Task<string> ApplySavedThemeAsync()
    {
        var settings = await CommonSettingsService.GetAsync();
        // A null settings object or a missing ColorTheme falls back to MainYellow.
        var themeName = NormalizeThemeName(settings?.ColorTheme);
        ApplyTheme(themeName);
        return themeName;
    }

    public static void ApplyTheme(string? themeName)
    {
        // With no application or resources available, nothing is applied, and ApplySavedThemeAsync
        // still returns the name.
        if (Application.Current?.Resources is null)
        {
            return;
        }

        var normalizedThemeName = NormalizeThemeName(themeName);
        var mergedDictionaries = Application.Current.Resources.MergedDictionaries;
        var themeDictionary = new ResourceDictionary
        {
            Source = new Uri($"ms-appx:///Themes/{normalizedThemeName}.xaml")
        };

        var existingThemeIndex = FindThemeDictionaryIndex(mergedDictionaries);
        if (existingThemeIndex >= 0)
        {
            // Replacing at the same index keeps the theme's place in the merged list, and that
            // place sets which dictionary wins for duplicate keys.
            mergedDictionaries[existingThemeIndex] = themeDictionary;
            return;
        }

        // Reached on the first apply, when no merged dictionary points at a known theme file.
        mergedDictionaries.Add(themeDictionary);
    }

    private static int FindThemeDictionaryIndex(System.Collections.Generic.IList<ResourceDictionary> mergedDictionaries)
    {
        for (var i = 0; i < mergedDictionaries.Count; i++)
        {
            // Null entries and dictionaries with no Source are skipped.
            var source = mergedDictionaries[i]?.Source?.OriginalString;
            if (string.IsNullOrWhiteSpace(source))
            {
                continue;
            }

            if (_themeNames.Any(themeName => source.EndsWith($"/Themes/{themeName}.xaml", StringComparison.OrdinalIgnoreCase)))
            {
                return i;
            }
        }

        return -1;
    }
}
