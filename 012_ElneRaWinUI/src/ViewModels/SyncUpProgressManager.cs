/*
 * Tracks the progress of four fixed sync-up stages as observable items that a WinUI view can bind
 * to. The manager creates one item per stage in display order, indexes the items by stage, and
 * sends each Start, Report, Complete and SetDescription call to the matching item. Reset puts
 * every item back to a maximum of 100, a value of 0 and its initial description. Once an item's
 * value reaches its maximum, Report stops changing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BRALEREX.ElneRa.Shared.Localization;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ElneRa.WinUI.ViewModels;

public partial class SyncUpProgressItem : ObservableObject
{
    public SyncUpProgressItem(SyncUpProgressGroup group, string title, string initialDescription)
    {
        Group = group;
        Title = title;
        InitialDescription = initialDescription;
        Description = initialDescription;
    }

    public SyncUpProgressGroup Group { get; }

    /// <summary>
    /// Kept apart from Description so that Reset can restore the original text after progress
    /// updates have replaced it.
    /// </summary>
    public string InitialDescription { get; }

    [ObservableProperty]
    public partial string Title { get; set; }

    [ObservableProperty]
    public partial string Description { get; set; }

    [ObservableProperty]
    public partial double Value { get; set; }

    [ObservableProperty]
    public partial double MaxValue { get; set; } = 100;

    public void Reset()
    {
        MaxValue = 100;
        Value = 0;
        Description = InitialDescription;
    }
}

public class SyncUpProgressManager
{
    private readonly Dictionary<SyncUpProgressGroup, SyncUpProgressItem> progressItems;

    public SyncUpProgressManager()
    {
        Items = [
            new SyncUpProgressItem(SyncUpProgressGroup.PrepareWorkFile,
                Strings.offline_mode_sync_up_progress_prepare_title,
                Strings.offline_mode_sync_up_progress_prepare_description),
            new SyncUpProgressItem(SyncUpProgressGroup.UploadWorkFile,
                Strings.offline_mode_sync_up_upload_work_file,
                Strings.offline_mode_sync_up_progress_upload_description),
            new SyncUpProgressItem(SyncUpProgressGroup.GoOnline,
                Strings.offline_mode_sync_up_go_online,
                Strings.offline_mode_sync_up_progress_go_online_description),
            new SyncUpProgressItem(SyncUpProgressGroup.ClearOfflineData,
                Strings.offline_mode_sync_up_progress_clear_offline_data_title,
                Strings.offline_mode_sync_up_progress_clear_offline_data_description),
        ];

        // Each stage appears only once in the list, so ToDictionary does not throw on a duplicate
        // key.
        progressItems = Items.ToDictionary(x => x.Group);
    }

    public ObservableCollection<SyncUpProgressItem> Items { get; }

    public void Reset()
    {
        foreach (var item in Items)
        {
            item.Reset();
        }
    }

    public void Start(SyncUpProgressGroup group, string? description = null, double? maxValue = null)
    {
        var item = GetItem(group);

        if (maxValue is not null)
        {
            SetMaxValue(item, maxValue.Value);
        }

        if (!string.IsNullOrWhiteSpace(description))
        {
            item.Description = description;
        }

        // Only an item that has not started yet gets a small visible value, so calling Start again
        // does not move back an item that has already advanced.
        if (item.Value <= 0)
        {
            item.Value = GetStartedValue(item.MaxValue);
        }
    }

    public void Report(SyncUpProgressGroup group, double value, string? description = null, double? maxValue = null)
    {
        var item = GetItem(group);

        if (maxValue is not null)
        {
            SetMaxValue(item, maxValue.Value);
        }

        // 1 second 1 update but consider offline case, we set every progress item to 100 all at once.
        // so lock the value to max if it reaches max, not allowing it to be reset.
        if (item.Value >= item.MaxValue)
        {
            return;
        }

        // Clamping keeps the bar in range. For example, a value of 150 with a maximum of 100
        // becomes 100, and any later Report call then returns early.
        item.Value = Math.Clamp(value, 0, item.MaxValue);

        if (!string.IsNullOrWhiteSpace(description))
        {
            item.Description = description;
        }
    }

    public void Complete(SyncUpProgressGroup group, string? description = null)
    {
        var item = GetItem(group);
        // Unlike Report, this sets the value directly and has no lock check.
        item.Value = item.MaxValue;

        if (!string.IsNullOrWhiteSpace(description))
        {
            item.Description = description;
        }
    }

    public void SetDescription(SyncUpProgressGroup group, string description)
    {
        if (string.IsNullOrWhiteSpace(description))
        {
            return;
        }

        GetItem(group).Description = description;
    }

    /// <summary>
    /// A stage that has no item raises KeyNotFoundException from the dictionary indexer.
    /// </summary>
    private SyncUpProgressItem GetItem(SyncUpProgressGroup group)
    {
        return progressItems[group];
    }

    private static void SetMaxValue(SyncUpProgressItem item, double maxValue)
    {
        // A floor of 1 keeps a zero or negative maximum from producing an empty bar. The value is
        // then clamped to the new maximum: a value of 80 with a new maximum of 50 becomes 50.
        item.MaxValue = Math.Max(1, maxValue);
        item.Value = Math.Clamp(item.Value, 0, item.MaxValue);
    }

    private static double GetStartedValue(double maxValue)
    {
        var safeMaxValue = Math.Max(1, maxValue);
        // This gives 1% of the maximum, capped at 1. A maximum of 50 gives 0.5, a maximum of 1000
        // gives 1, and a maximum of 0 is floored to 1 and gives 0.01.
        return Math.Min(1, safeMaxValue * 0.01);
    }
}
