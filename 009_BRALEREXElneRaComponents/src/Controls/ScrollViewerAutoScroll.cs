/*
 * Keeps a ScrollViewer scrolled to its bottom whenever its content grows. The StickToBottom
 * attached property drives this: setting it true registers callbacks on ScrollableHeight and
 * ExtentHeight, plus ViewChanged and Loaded handlers, and keeps their tokens and delegates in a
 * per-viewer Sub record. Setting it false removes all four and drops the record. Each size change
 * calls StickToEnd, which queues a jump to the bottom on the viewer's dispatcher queue. With
 * OnlyWhenPinned set, growth is ignored while the user has scrolled away from the bottom.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Runtime.CompilerServices;

namespace BRALEREX.ElneRa.Components.Controls
{
    public static class ScrollViewerAutoScroll
    {
        #region Attached props

        public static readonly DependencyProperty StickToBottomProperty =
            DependencyProperty.RegisterAttached(
                "StickToBottom", typeof(bool), typeof(ScrollViewerAutoScroll),
                new PropertyMetadata(false, OnStickToBottomChanged));

        public static void SetStickToBottom(DependencyObject obj, bool value) =>
            obj.SetValue(StickToBottomProperty, value);

        public static bool GetStickToBottom(DependencyObject obj) =>
            (bool)obj.GetValue(StickToBottomProperty);


        /// <summary>
        /// Read at each scroll attempt rather than on attach, so it can be set before or after
        /// StickToBottom.
        /// </summary>
        public static readonly DependencyProperty OnlyWhenPinnedProperty =
            DependencyProperty.RegisterAttached(
                "OnlyWhenPinned", typeof(bool), typeof(ScrollViewerAutoScroll),
                new PropertyMetadata(false));

        public static void SetOnlyWhenPinned(DependencyObject obj, bool value) =>
            obj.SetValue(OnlyWhenPinnedProperty, value);

        public static bool GetOnlyWhenPinned(DependencyObject obj) =>
            (bool)obj.GetValue(OnlyWhenPinnedProperty);

        #endregion

        #region Implementation

        /// <summary>
        /// Holds what is needed to undo one attachment: the two callback tokens and the exact
        /// delegate instances, since removing an event handler needs the same delegate that was
        /// added.
        /// </summary>
        private sealed class Sub
        {
            public long ScrollableToken, ExtentToken;
            public EventHandler<ScrollViewerViewChangedEventArgs> ViewChangedHandler;
            /// <summary>
            /// Starts true so that content arriving before any user scroll is followed even when
            /// OnlyWhenPinned is set.
            /// </summary>
            public bool UserPinned = true;

            public RoutedEventHandler LoadedHandler;
        }

        /// <summary>
        /// The table holds its viewer keys weakly, so an attached viewer that is dropped without
        /// clearing StickToBottom is not kept alive by it.
        /// </summary>
        private static readonly ConditionalWeakTable<ScrollViewer, Sub> _subs = new();

        private static void OnStickToBottomChanged(DependencyObject d,
                                                       DependencyPropertyChangedEventArgs e)
        {
            if (d is not ScrollViewer sv)                 // guard early
                return;

            if ((bool)e.NewValue)                         // → attach
            {
                if (_subs.TryGetValue(sv, out _))         // already attached
                    return;

                var sub = new Sub
                {
                    ScrollableToken = sv.RegisterPropertyChangedCallback(
                        ScrollViewer.ScrollableHeightProperty,
                        (s, dp) => StickToEnd((ScrollViewer)s)),

                    ExtentToken = sv.RegisterPropertyChangedCallback(
                        ScrollViewer.ExtentHeightProperty,
                        (s, dp) => StickToEnd((ScrollViewer)s))
                };

                sub.ViewChangedHandler = (_, _) =>
                {
                    // Recomputed after every view change, including those caused by StickToEnd
                    // itself, which land at the bottom and so leave the flag true.
                    if (_subs.TryGetValue(sv, out var s))
                        s.UserPinned = IsNearBottom(sv);
                };
                sv.ViewChanged += sub.ViewChangedHandler;

                // initial scroll in case Extent is already big enough
                sub.LoadedHandler = (_, _) => StickToEnd(sv);
                sv.Loaded += sub.LoadedHandler;

                _subs.Add(sv, sub);
            }
            else                                           // → detach & clean up
            {
                if (_subs.TryGetValue(sv, out var sub))
                {
                    sv.UnregisterPropertyChangedCallback(
                        ScrollViewer.ScrollableHeightProperty, sub.ScrollableToken);
                    sv.UnregisterPropertyChangedCallback(
                        ScrollViewer.ExtentHeightProperty, sub.ExtentToken);

                    if (sub.ViewChangedHandler != null)
                        sv.ViewChanged -= sub.ViewChangedHandler;
                    if (sub.LoadedHandler != null)
                        sv.Loaded -= sub.LoadedHandler;

                    _subs.Remove(sv);
                }
            }
        }

        private static void StickToEnd(ScrollViewer sv)
        {
            // Skips only when OnlyWhenPinned is set and the user has left the bottom; with
            // OnlyWhenPinned false, every size change scrolls.
            if (GetOnlyWhenPinned(sv) &&
                _subs.TryGetValue(sv, out var st) && !st.UserPinned)
                return;                       // user scrolled up ⇒ skip

            // WinUI 3: enqueue preserves busy-loop protection
            sv.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
            {
                // ScrollableHeight is read when the queued call runs, so several size changes in
                // one pass all end at the final bottom.
                sv.ChangeView(null, sv.ScrollableHeight, null, disableAnimation: true);
            });
        }

        /// <summary>
        /// Example: with ScrollableHeight 500, a VerticalOffset of 499.4 counts as at the bottom,
        /// while 498.9 does not.
        /// </summary>
        private static bool IsNearBottom(ScrollViewer sv) =>
            sv.VerticalOffset >= sv.ScrollableHeight - 1.0;   // 1-px tolerance

        #endregion
    }
}
