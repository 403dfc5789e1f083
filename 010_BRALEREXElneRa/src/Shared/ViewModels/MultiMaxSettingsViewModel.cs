/*
 * Bindable capture settings: sensor offset, material, approximate length and instrument parameters
 * such as polarity, threshold, delay, gain, gate and width. Every value is nullable so it can be
 * left unset. Reset returns all of them to null.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BRALEREX.ElneRa.Shared.ViewModels;

public partial class MultiMaxSettingsViewModel : ObservableObject
{
    [ObservableProperty]
    public partial double? SensorOffsetNs { get; set; }

    [ObservableProperty]
    public partial object? Material { get; set; }

    /// <summary>
    /// Starts at 152, but Reset clears it to null rather than restoring 152.
    /// </summary>
    [ObservableProperty]
    public partial double? ApxLength { get; set; } = 152;

    [ObservableProperty]
    public partial int? Polarity { get; set; }

    [ObservableProperty]
    public partial int? Threshold { get; set; }

    [ObservableProperty]
    public partial double? Delay { get; set; }

    [ObservableProperty]
    public partial double? Gain { get; set; }

    [ObservableProperty]
    public partial double? Gate { get; set; }

    [ObservableProperty]
    public partial double? Width { get; set; }

    /// <summary>
    /// Only properties that were not already null raise change notifications here, at most nine.
    /// </summary>
    public void Reset()
    {
        SensorOffsetNs = null;
        Material = null;
        ApxLength = null;
        Polarity = null;
        Threshold = null;
        Delay = null;
        Gain = null;
        Gate = null;
        Width = null;
    }
}
