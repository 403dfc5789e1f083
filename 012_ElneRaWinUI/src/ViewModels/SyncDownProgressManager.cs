/*
 * Tracks sync-down progress for nine fixed groups, each shown as an item in a bindable collection.
 * The constructor builds the items with localized titles and descriptions and indexes them by
 * group. Start, Report and Complete look an item up by group and update its value, maximum and
 * description. Start nudges an untouched bar off zero, Report clamps into range, Complete fills
 * the bar, and Reset restores every item. Blank descriptions are ignored everywhere, so the
 * previous text stays.
 */
using System.Collections.ObjectModel;

namespace ElneRa.WinUI.ViewModels;

public class SyncDownProgressManager
{
    private const double DefaultMaxValue = 100d;

    /// <summary>
    /// Lookup by group over the same item instances held in Items, so updates made through it reach
    /// the bound collection.
    /// </summary>
    private readonly Dictionary<SyncDownProgressGroup, SyncDownProgressItem> progressItems;

    public SyncDownProgressManager()
    {
        Items = new ObservableCollection<SyncDownProgressItem>
        {
            new(
                SyncDownProgressGroup.OfflineStorage,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_offline_storage_title,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_offline_storage_description),
            new(
                SyncDownProgressGroup.Settings,
                BRALEREX.ElneRa.Shared.Localization.Strings.common_settings,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_settings_description),
            new(
                SyncDownProgressGroup.Organization,
                BRALEREX.ElneRa.Shared.Localization.Strings.common_organization,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_organization_description),
            new(
                SyncDownProgressGroup.Sensors,
                BRALEREX.ElneRa.Shared.Localization.Strings.common_sensors,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_sensors_description),
            new(
                SyncDownProgressGroup.CalibrationRods,
                BRALEREX.ElneRa.Shared.Localization.Strings.common_calibration_rods,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_calibration_rods_description),
            new(
                SyncDownProgressGroup.BoltConnections,
                BRALEREX.ElneRa.Shared.Localization.Strings.common_bolt_connections,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_bolt_connections_description),
            new(
                SyncDownProgressGroup.ProjectFolders,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_project_folders_title,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_project_folders_description),
            new(
                SyncDownProgressGroup.PremeasuredBolts,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_premeasured_bolts_title,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_premeasured_bolts_description),
            new(
                SyncDownProgressGroup.OfflineState,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_offline_state_title,
                BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_sync_down_progress_offline_state_description)
        };

        // ToDictionary throws if two items share a group, so each group may appear only once in
        // the list above.
        progressItems = Items.ToDictionary(x => x.Group);
    }

    public ObservableCollection<SyncDownProgressItem> Items { get; }

    public void Reset()
    {
        foreach (var item in Items)
        {
            item.Reset();
        }
    }

    /// <summary>
    /// An optional maximum is applied before the value check, so the start nudge below is computed
    /// against the new maximum.
    /// </summary>
    public void Start(SyncDownProgressGroup group, string? description = null, double? maxValue = null)
    {
        var item = GetItem(group);

        if (maxValue != null)
        {
            SetMaxValue(item, maxValue.Value);
        }

        if (!string.IsNullOrWhiteSpace(description))
        {
            item.Description = description;
        }

        // Only an untouched bar is nudged; a Start on a group that has already reported keeps its
        // progress.
        if (item.Value <= 0)
        {
            item.Value = GetStartedValue(item.MaxValue);
        }
    }

    public void Report(SyncDownProgressGroup group, double value, string? description = null, double? maxValue = null)
    {
        var item = GetItem(group);

        if (maxValue != null)
        {
            SetMaxValue(item, maxValue.Value);
        }

        // Clamped after any new maximum is set; with maximum 100, a value of 120 shows 100 and a
        // negative value shows 0.
        item.Value = Math.Clamp(value, 0, item.MaxValue);
        if (!string.IsNullOrWhiteSpace(description))
        {
            item.Description = description;
        }
    }

    public void Complete(SyncDownProgressGroup group, string? description = null)
    {
        var item = GetItem(group);
        // Fills the bar to whatever maximum is current, so it reads full even if reports stopped
        // short.
        item.Value = item.MaxValue;

        if (!string.IsNullOrWhiteSpace(description))
        {
            item.Description = description;
        }
    }

    public void SetDescription(SyncDownProgressGroup group, string description)
    {
        if (!string.IsNullOrWhiteSpace(description))
        {
            GetItem(group).Description = description;
        }
    }

    private SyncDownProgressItem GetItem(SyncDownProgressGroup group)
    {
        // Throws KeyNotFoundException for a group not added in the constructor.
        return progressItems[group];
    }

    private static void SetMaxValue(SyncDownProgressItem item, double maxValue)
    {
        // A maximum below 1, including zero or negative, becomes 1, and the current value is
        // re-clamped so it never exceeds the new maximum.
        item.MaxValue = Math.Max(1, maxValue);
        item.Value = Math.Clamp(item.Value, 0, item.MaxValue);
    }

    private static double GetStartedValue(double maxValue)
    {
        var safeMaxValue = Math.Max(1, maxValue);
        // Gives 1% of the maximum, capped at 1: max 100 gives 1, max 50 gives 0.5, max 500 gives
        // 1, and max 0 is treated as 1 and gives 0.01.
        return Math.Min(1, safeMaxValue * 0.01);
    }
}
