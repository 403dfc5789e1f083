/*
 * Shows the items of a bindable collection in two columns, alternating by index. Changes to
 * ItemsSource, to ItemTemplate and to the collection's own contents all go through
 * RequestRebuildItems, which merges them into one rebuild on the dispatcher queue. The control
 * subscribes to the collection and rebuilds only while loaded. Loaded subscribes and rebuilds,
 * while Unloaded unsubscribes, drops any pending rebuild and empties the columns. Each rebuild
 * clears both columns and creates a new ContentControl for every item.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class MasonryItemsControl : UserControl
{
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(
            nameof(ItemsSource),
            typeof(IEnumerable),
            typeof(MasonryItemsControl),
            new PropertyMetadata(null, OnItemsSourceChanged));

    public static readonly DependencyProperty ItemTemplateProperty =
        DependencyProperty.Register(
            nameof(ItemTemplate),
            typeof(DataTemplate),
            typeof(MasonryItemsControl),
            new PropertyMetadata(null, OnItemTemplateChanged));

    public static readonly DependencyProperty ColumnSpacingProperty =
        DependencyProperty.Register(
            nameof(ColumnSpacing),
            typeof(double),
            typeof(MasonryItemsControl),
            new PropertyMetadata(0d));

    public static readonly DependencyProperty RowSpacingProperty =
        DependencyProperty.Register(
            nameof(RowSpacing),
            typeof(double),
            typeof(MasonryItemsControl),
            new PropertyMetadata(0d));

    public MasonryItemsControl()
    {
        InitializeComponent();
        Loaded += MasonryItemsControl_Loaded;
        Unloaded += MasonryItemsControl_Unloaded;
    }

    public IEnumerable? ItemsSource
    {
        get => (IEnumerable?)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public DataTemplate? ItemTemplate
    {
        get => (DataTemplate?)GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }

    public double ColumnSpacing
    {
        get => (double)GetValue(ColumnSpacingProperty);
        set => SetValue(ColumnSpacingProperty, value);
    }

    public double RowSpacing
    {
        get => (double)GetValue(RowSpacingProperty);
        set => SetValue(RowSpacingProperty, value);
    }

    /// <summary>
    /// The exact instance that holds our handler, kept so the handler can be removed from it even
    /// after ItemsSource points elsewhere.
    /// </summary>
    private INotifyCollectionChanged? _trackedCollection;
    private bool _isLoaded;
    /// <summary>
    /// True while a rebuild callback is waiting on the queue, so a burst of changes leads to a
    /// single rebuild.
    /// </summary>
    private bool _rebuildQueued;

    private void MasonryItemsControl_Loaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = true;
        TrackItemsSource();
        RequestRebuildItems();
    }

    private void MasonryItemsControl_Unloaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = false;
        _rebuildQueued = false;
        UntrackItemsSource();
        ClearColumns();
    }

    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (MasonryItemsControl)d;
        // Unsubscribing first leaves no handler on a replaced collection. Before load, tracking
        // and rebuilding return early and Loaded does both later.
        control.UntrackItemsSource();
        control.TrackItemsSource();
        control.RequestRebuildItems();
    }

    private static void OnItemTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (MasonryItemsControl)d;
        control.RequestRebuildItems();
    }

    private void TrackItemsSource()
    {
        if (!_isLoaded)
            return;

        // Sources that are only IEnumerable, such as arrays, are not watched: the control shows
        // what they held at the last rebuild. The reference check stops the same handler from
        // being attached twice.
        if (ItemsSource is INotifyCollectionChanged observable &&
            !ReferenceEquals(_trackedCollection, observable))
        {
            _trackedCollection = observable;
            _trackedCollection.CollectionChanged += ItemsSource_CollectionChanged;
        }
    }

    private void UntrackItemsSource()
    {
        if (_trackedCollection != null)
        {
            _trackedCollection.CollectionChanged -= ItemsSource_CollectionChanged;
            _trackedCollection = null;
        }
    }

    private void ItemsSource_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Every kind of change, Reset included, triggers a full rebuild rather than an in-place
        // update.
        RequestRebuildItems();
    }

    private void RequestRebuildItems()
    {
        if (!_isLoaded || _rebuildQueued)
            return;

        // Adding three items in a row raises three events: the first sets the flag and enqueues,
        // and the other two return early, so one rebuild runs. With no queue, or a failed enqueue,
        // the flag is reset and the rebuild runs at once.
        if (DispatcherQueue is { } dispatcherQueue)
        {
            _rebuildQueued = true;
            if (dispatcherQueue.TryEnqueue(() =>
            {
                _rebuildQueued = false;
                // The control may have been unloaded between queuing and running, so the state is
                // checked again.
                if (_isLoaded)
                    RebuildItems();
            }))
            {
                return;
            }

            _rebuildQueued = false;
        }

        RebuildItems();
    }

    private void RebuildItems()
    {
        if (FirstColumn is null || SecondColumn is null)
            return;

        FirstColumn.Children.Clear();
        SecondColumn.Children.Clear();

        // ToList takes a snapshot, so the loop indexes a fixed list. A null or empty source leaves
        // both columns empty because they were cleared above.
        var items = ItemsSource?.Cast<object>().ToList();
        if (items is null || items.Count == 0)
            return;

        for (var index = 0; index < items.Count; index++)
        {
            var content = new ContentControl
            {
                Content = items[index],
                ContentTemplate = ItemTemplate,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };

            // Placement depends only on index, not column height: five items put indices 0, 2 and
            // 4 in the first column and 1 and 3 in the second.
            if (index % 2 == 0)
            {
                FirstColumn.Children.Add(content);
            }
            else
            {
                SecondColumn.Children.Add(content);
            }
        }
    }

    private void ClearColumns()
    {
        // The null checks let Unloaded run even when the column panels are absent.
        FirstColumn?.Children.Clear();
        SecondColumn?.Children.Clear();
    }
}
