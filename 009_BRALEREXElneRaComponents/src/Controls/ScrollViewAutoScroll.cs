/*
 * Adds attached properties that keep a ScrollView scrolled to its bottom as its content or size
 * changes. Setting StickToBottom to true subscribes handlers to ViewChanged, ExtentChanged,
 * SizeChanged and Loaded and stores them, with a pinned flag, in a weak per-instance table;
 * setting it false removes them again. ViewChanged keeps the pinned flag current. The other events
 * call StickToEnd, which skips the scroll when OnlyWhenPinned is set and the user has moved away
 * from the bottom.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Runtime.CompilerServices;
using Windows.Foundation;

namespace BRALEREX.ElneRa.Components.Controls;

public static class ScrollViewAutoScroll
{
    public static readonly DependencyProperty StickToBottomProperty =
        DependencyProperty.RegisterAttached(
            "StickToBottom",
            typeof(bool),
            typeof(ScrollViewAutoScroll),
            new PropertyMetadata(false, OnStickToBottomChanged));

    /// <summary>
    /// Has no change callback; StickToEnd reads it afresh on each call, so it can be toggled at any
    /// time.
    /// </summary>
    public static readonly DependencyProperty OnlyWhenPinnedProperty =
        DependencyProperty.RegisterAttached(
            "OnlyWhenPinned",
            typeof(bool),
            typeof(ScrollViewAutoScroll),
            new PropertyMetadata(false));

    /// <summary>
    /// Slack for the bottom test: with ScrollableHeight 500, an offset of 499.2 still counts as
    /// pinned, while 498 does not.
    /// </summary>
    private const double OffsetTolerance = 1.0;

    // Per-ScrollView state (auto-cleans when ScrollView is GC'ed)
    private static readonly ConditionalWeakTable<ScrollView, Sub> _subs = new();

    /// <summary>
    /// Keeps the handler delegates so the same instances can be removed on disable. UserPinned
    /// starts true so sticking works before any scroll has been observed.
    /// </summary>
    private sealed class Sub
    {
        public bool UserPinned = true;

        public TypedEventHandler<ScrollView, object>? ViewChangedHandler;
        public TypedEventHandler<ScrollView, object>? ExtentChangedHandler;
        public RoutedEventHandler? LoadedHandler;
        public SizeChangedEventHandler? SizeChangedHandler;
    }

    public static void SetStickToBottom(DependencyObject obj, bool value) =>
        obj.SetValue(StickToBottomProperty, value);

    public static bool GetStickToBottom(DependencyObject obj) =>
        (bool)obj.GetValue(StickToBottomProperty);

    public static void SetOnlyWhenPinned(DependencyObject obj, bool value) =>
        obj.SetValue(OnlyWhenPinnedProperty, value);

    public static bool GetOnlyWhenPinned(DependencyObject obj) =>
        (bool)obj.GetValue(OnlyWhenPinnedProperty);

    private static void OnStickToBottomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Values attached to any element that is not a ScrollView are ignored.
        if (d is not ScrollView sv)
            return;

        bool enable = (bool)e.NewValue;
        if (enable)
        {
            // A second enable on the same ScrollView keeps the existing subscriptions instead of
            // adding duplicates.
            if (_subs.TryGetValue(sv, out _))
                return;

            var sub = new Sub();

            // Track if user is at/near bottom (so we don't fight scrolling up)
            sub.ViewChangedHandler = (_, _) =>
            {
                if (_subs.TryGetValue(sv, out var s))
                {
                    s.UserPinned = IsNearBottom(sv);
                }
            };

            // Stick when content grows (e.g., a new log row got added)
            sub.ExtentChangedHandler = (_, _) => StickToEnd(sv);

            // Also stick when layout/size changes (e.g., panel sizes, multi-line expansion)
            sub.SizeChangedHandler = (_, _) => StickToEnd(sv);

            sv.ViewChanged += sub.ViewChangedHandler;
            sv.ExtentChanged += sub.ExtentChangedHandler;
            sv.SizeChanged += sub.SizeChangedHandler;

            // If attached after load (common when binding XAML), do initial stick
            sub.LoadedHandler = (_, _) => StickToEnd(sv);
            sv.Loaded += sub.LoadedHandler;

            _subs.Add(sv, sub);

            // For a view that is already loaded, the Loaded handler would only run on a later
            // reload, so the first stick happens here.
            if (sv.IsLoaded)
                StickToEnd(sv);
        }
        else
        {
            // Disabling a view that was never enabled finds no entry and does nothing.
            if (_subs.TryGetValue(sv, out var s))
            {
                if (s.ViewChangedHandler != null)
                    sv.ViewChanged -= s.ViewChangedHandler;
                if (s.ExtentChangedHandler != null)
                    sv.ExtentChanged -= s.ExtentChangedHandler;
                if (s.SizeChangedHandler != null)
                    sv.SizeChanged -= s.SizeChangedHandler;
                if (s.LoadedHandler != null)
                    sv.Loaded -= s.LoadedHandler;

                _subs.Remove(sv);
            }
        }
    }

    private static void StickToEnd(ScrollView sv)
    {
        // The pinned check happens before queueing, so it uses the flag as it stood when the event
        // fired.
        if (GetOnlyWhenPinned(sv))
        {
            if (_subs.TryGetValue(sv, out var s) && !s.UserPinned)
                return;
        }

        // Enqueue to ensure we run after layout is updated
        _ = sv.DispatcherQueue.TryEnqueue(
            DispatcherQueuePriority.Normal, () =>
            {
                // ScrollableHeight is read when the queued callback runs. The jump keeps the
                // horizontal offset and uses no animation or snapping.
                sv.ScrollTo(sv.HorizontalOffset, sv.ScrollableHeight,
                    new ScrollingScrollOptions(ScrollingAnimationMode.Disabled, ScrollingSnapPointsMode.Ignore));
            });
    }

    /// <summary>
    /// A view with nothing to scroll has ScrollableHeight 0, so an offset of 0 meets the -1
    /// threshold and counts as near the bottom.
    /// </summary>
    private static bool IsNearBottom(ScrollView sv)
    {
        return sv.VerticalOffset >= (sv.ScrollableHeight - OffsetTolerance);
    }
}
