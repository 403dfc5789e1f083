/*
 * Holds the bindable title, description, value and maximum for one sync-down group, with the group
 * and its construction-time description kept fixed for the manager's lookups and resets.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace ElneRa.WinUI.ViewModels;

public partial class SyncDownProgressItem(
    SyncDownProgressGroup group,
    string title,
    string initialDescription) : ObservableObject
{
    private const double DefaultMaxValue = 100d;

    [ObservableProperty]
    private string title = title;

    [ObservableProperty]
    private string description = initialDescription;

    [ObservableProperty]
    private double value;

    [ObservableProperty]
    private double maxValue = DefaultMaxValue;

    public SyncDownProgressGroup Group => group;
    public string InitialDescription => initialDescription;

    /// <summary>
    /// Returns the bar to zero of a 100 maximum and restores the description passed at
    /// construction.
    /// </summary>
    public void Reset()
    {
        MaxValue = DefaultMaxValue;
        Value = 0;
        Description = InitialDescription;
    }
}
