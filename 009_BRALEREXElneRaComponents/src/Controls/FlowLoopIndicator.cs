/*
 * Shows a numbered list of the most recent flow activities and a running total. Setting
 * ActivityList, StartCount or ShowRecent calls Recompute, which rebuilds FilteredList and updates
 * TotalCount. TotalTarget is only stored. FilteredList is refilled in place and TotalCount raises
 * PropertyChanged, so bindings to either follow each recompute.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class FlowLoopIndicator : UserControl, INotifyPropertyChanged
{
    #region Dependency Property Objects

    public static readonly DependencyProperty ActivityListProperty =
        DependencyProperty.Register(
            nameof(ActivityList),
            typeof(List<FlowActivity>),
            typeof(FlowLoopIndicator),
            new PropertyMetadata(null, OnRecomputeNeeded));

    public static readonly DependencyProperty StartCountProperty =
        DependencyProperty.Register(
            nameof(StartCount),
            typeof(int),
            typeof(FlowLoopIndicator),
            new PropertyMetadata(0, OnRecomputeNeeded));

    /// <summary>
    /// Defaults to 5, and Recompute never shows fewer than 5 items, so only values above 5 widen
    /// the list.
    /// </summary>
    public static readonly DependencyProperty ShowRecentProperty =
        DependencyProperty.Register(
            nameof(ShowRecent),
            typeof(int),
            typeof(FlowLoopIndicator),
            new PropertyMetadata(5, OnRecomputeNeeded));
    /// <summary>
    /// Registered without a change callback, so setting it does not trigger Recompute.
    /// </summary>
    public static readonly DependencyProperty TotalTargetProperty =
        DependencyProperty.Register(
            nameof(TotalTarget),
            typeof(int),
            typeof(FlowLoopIndicator),
            new PropertyMetadata(0));

    #endregion Dependency Property Objects

    /// <summary>
    /// One instance lasts for the control's lifetime; Recompute clears and refills it rather than
    /// replacing it.
    /// </summary>
    public ObservableCollection<NumberedFlowActivity> FilteredList { get; } = new();
    private int _totalCount;

    public FlowLoopIndicator()
    {
        InitializeComponent();
    }

    public int TotalCount
    {
        get => _totalCount;
        private set
        {
            // Raises PropertyChanged only when the value actually changes.
            if (_totalCount != value)
            {
                _totalCount = value;
                OnPropertyChanged();
            }
        }
    }

    public List<FlowActivity> ActivityList
    {
        get => (List<FlowActivity>)GetValue(ActivityListProperty);
        set => SetValue(ActivityListProperty, value);
    }

    public int StartCount
    {
        get => (int)GetValue(StartCountProperty);
        set => SetValue(StartCountProperty, value);
    }

    public int ShowRecent
    {
        get => (int)GetValue(ShowRecentProperty);
        set => SetValue(ShowRecentProperty, value);
    }

    public int TotalTarget
    {
        get => (int)GetValue(TotalTargetProperty);
        set => SetValue(TotalTargetProperty, value);
    }

    private static void OnRecomputeNeeded(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (FlowLoopIndicator)d;
        control.Recompute();
    }

    private void Recompute()
    {
        try
        {
            // A null ActivityList is treated as empty, which gives an empty FilteredList and a
            // TotalCount equal to StartCount.
            List<FlowActivity> list = ActivityList ?? new List<FlowActivity>();
            // Numbers come from list position before sorting: with StartCount 10 and three
            // activities they are 11, 12 and 13 regardless of dates. The newest-dated entries are
            // then kept, up to Math.Max(5, ShowRecent).
            var RecentList = list
                .Select((a, i) => new NumberedFlowActivity(i + 1 + StartCount, a.Title, a.Date))
                .OrderByDescending(x => x.Date)
                .Take(Math.Max(5, ShowRecent))
                .ToList();

            FilteredList.Clear();
            foreach (var item in RecentList)
            {
                FilteredList.Add(item);
            }
            // Counts every activity, not just the shown ones: 3 activities with StartCount 10 give
            // 13, matching the highest number.
            TotalCount = list.Count + StartCount;
        }
        catch (Exception)
        {
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string name = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
