/*
 * Observable model pairing a queue timestamp with an optional title, raising change notifications
 * for UI binding.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace ElneRa.WinUI.ViewModels;

public partial class LatestOfflineActivity : ObservableObject
{
    [ObservableProperty]
    public partial DateTimeOffset QueueTime { get; set; }

    [ObservableProperty]
    public partial string? Title { get; set; }
}
