/*
 * Shows the latest bolt reads as a newest-first list, with a running total. A change to
 * ActivityList, CurrentCount, ShowBoltCollection or ShowRecent runs Recompute, which refills
 * FilteredList in place and updates TotalCount. Bindings are told of both changes through
 * INotifyPropertyChanged. TotalTitle, Description and TotalTarget are for display only and never
 * trigger a rebuild.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class BoltFlowLoopIndicator : UserControl, INotifyPropertyChanged
    {
        private int _totalCount;

        /// <summary>
        /// Get-only: Recompute clears and refills this same instance, so bindings to it never need
        /// to rebind.
        /// </summary>
        public ObservableCollection<BoltAndIndex> FilteredList { get; } = new();

        public BoltFlowLoopIndicator()
        {
            InitializeComponent();
        }

        public int TotalCount
        {
            get => _totalCount;
            // Only Recompute writes this, and PropertyChanged fires only when the value actually
            // differs.
            private set
            {
                if (_totalCount != value)
                {
                    _totalCount = value;
                    OnPropertyChanged();
                }
            }
        }

        // ---------- Dependency properties ----------
        public static readonly DependencyProperty TotalTitleProperty =
            DependencyProperty.Register(
                nameof(TotalTitle),
                typeof(string),
                typeof(BoltFlowLoopIndicator),
                new PropertyMetadata(Strings.measurement_type_assigned.ToUpperInvariant()));

        /// <summary>
        /// The default is the localized assigned label in upper case, computed once when the
        /// property is registered.
        /// </summary>
        public string TotalTitle
        {
            get => (string)GetValue(TotalTitleProperty);
            set => SetValue(TotalTitleProperty, value);
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(
                nameof(Description),
                typeof(string),
                typeof(BoltFlowLoopIndicator),
                new PropertyMetadata(string.Empty));

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public static readonly DependencyProperty ActivityListProperty =
            DependencyProperty.Register(
                nameof(ActivityList),
                typeof(List<BoltReadDto>),
                typeof(BoltFlowLoopIndicator),
                new PropertyMetadata(null, OnRecomputeNeeded));

        /// <summary>
        /// Recompute treats null as an empty list.
        /// </summary>
        public List<BoltReadDto>? ActivityList
        {
            get => (List<BoltReadDto>?)GetValue(ActivityListProperty);
            set => SetValue(ActivityListProperty, value);
        }

        public static readonly DependencyProperty CurrentCountProperty =
            DependencyProperty.Register(
                nameof(CurrentCount),
                typeof(int),
                typeof(BoltFlowLoopIndicator),
                new PropertyMetadata(0, OnRecomputeNeeded));

        public int CurrentCount
        {
            get => (int)GetValue(CurrentCountProperty);
            set => SetValue(CurrentCountProperty, value);
        }

        public static readonly DependencyProperty ShowBoltCollectionProperty =
            DependencyProperty.Register(
                nameof(ShowBoltCollection),
                typeof(bool),
                typeof(BoltFlowLoopIndicator),
                new PropertyMetadata(true, OnRecomputeNeeded));

        public bool ShowBoltCollection
        {
            get => (bool)GetValue(ShowBoltCollectionProperty);
            set => SetValue(ShowBoltCollectionProperty, value);
        }

        public static readonly DependencyProperty ShowRecentProperty =
            DependencyProperty.Register(
                nameof(ShowRecent),
                typeof(int),
                typeof(BoltFlowLoopIndicator),
                new PropertyMetadata(10, OnRecomputeNeeded));

        /// <summary>
        /// Sets how many of the newest entries are shown, 10 by default. A value of zero or less
        /// shows nothing, because the start index is then at or past the end of the list.
        /// </summary>
        public int ShowRecent
        {
            get => (int)GetValue(ShowRecentProperty);
            set => SetValue(ShowRecentProperty, value);
        }

        public static readonly DependencyProperty TotalTargetProperty =
            DependencyProperty.Register(
                nameof(TotalTarget),
                typeof(int),
                typeof(BoltFlowLoopIndicator),
                new PropertyMetadata(0));

        /// <summary>
        /// Has no change callback, so setting it leaves FilteredList and TotalCount as they are.
        /// </summary>
        public int TotalTarget
        {
            get => (int)GetValue(TotalTargetProperty);
            set => SetValue(TotalTargetProperty, value);
        }

        /// <summary>
        /// One callback serves all four properties that affect the list, so a change to any of them
        /// rebuilds it.
        /// </summary>
        private static void OnRecomputeNeeded(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BoltFlowLoopIndicator)d).Recompute();
        }

        private void Recompute()
        {
            // Any exception is caught and ignored, so whatever entries were added before it stay
            // in FilteredList.
            try
            {
                var source = ActivityList ?? new List<BoltReadDto>();
                FilteredList.Clear();

                // For example, with 25 reads and ShowRecent 10 the start index is 15, so the loop
                // adds entries 24 down to 15. With 4 reads the start index is 0, so all four are
                // added.
                int startIndex = source.Count < ShowRecent ? 0 : source.Count - ShowRecent;
                // Walking backwards puts the newest read first in FilteredList.
                for (int i = source.Count - 1; i >= startIndex; i--)
                {
                    var activity = source.ElementAt(i);
                    // An entry with an Assignment shows that assignment's Index; otherwise its
                    // position in the source list is used.
                    int index = activity.Assignment is not null ? activity.Assignment.Index : i;
                    FilteredList.Add(new BoltAndIndex(index, activity, ShowBoltCollection));
                }

                // The total never falls below the number of reads. For example, CurrentCount 3
                // with 5 reads gives 5, and CurrentCount 8 with 5 reads gives 8.
                TotalCount = Math.Max(CurrentCount, source.Count);
                // This is raised in addition to the collection's own change events, for bindings
                // that watch the property itself.
                OnPropertyChanged(nameof(FilteredList));
            }
            catch (Exception)
            {
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the caller's name, so a call from the TotalCount setter raises
        /// "TotalCount".
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string? name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
