/*
 * Adds optional "more content" indicators to a ScrollView. When IsEnabled is set on a ScrollView,
 * two hosts that ignore input are added to the first Panel found in its template tree. Each host
 * fades in only while content lies above or below the visible area. Per-ScrollView state lives in
 * a table keyed weakly by the ScrollView: the event handlers, both hosts, the running fades and
 * the last requested visibility. Enabling subscribes to Loaded, ViewChanged, ExtentChanged and
 * SizeChanged, and each of these recomputes visibility; disabling unhooks the handlers, stops the
 * fades and removes the hosts. Indicator property changes are applied only while a ScrollView has
 * an entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.Foundation;

namespace BRALEREX.ElneRa.Components.Controls;

public static class ScrollViewMoreIndicators
{
    /// <summary>
    /// An offset within 1 of an edge counts as being at that edge, e.g. a VerticalOffset of 0.6 is
    /// treated as the top.
    /// </summary>
    private const double OffsetTolerance = 1;
    /// <summary>
    /// Length of every fade in or out started by StartOpacityAnimation.
    /// </summary>
    private const double FadeDurationMilliseconds = 280;

    /// <summary>
    /// Only ScrollView targets react to this; on any other element the change callback returns
    /// without doing anything.
    /// </summary>
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(ScrollViewMoreIndicators),
            new PropertyMetadata(false, OnIsEnabledChanged));

    /// <summary>
    /// Optional custom element for the top host; when null, a default square from
    /// CreateDefaultIndicator is shown instead.
    /// </summary>
    public static readonly DependencyProperty TopIndicatorProperty =
        DependencyProperty.RegisterAttached(
            "TopIndicator",
            typeof(UIElement),
            typeof(ScrollViewMoreIndicators),
            new PropertyMetadata(null, OnIndicatorChanged));

    public static readonly DependencyProperty BottomIndicatorProperty =
        DependencyProperty.RegisterAttached(
            "BottomIndicator",
            typeof(UIElement),
            typeof(ScrollViewMoreIndicators),
            new PropertyMetadata(null, OnIndicatorChanged));

    /// <summary>
    /// Holds one Subscription per enabled ScrollView; every handler looks up its entry here and
    /// returns early when there is none.
    /// </summary>
    private static readonly ConditionalWeakTable<ScrollView, Subscription> _subs = new();

    public static void SetIsEnabled(DependencyObject obj, bool value)
    {
        obj.SetValue(IsEnabledProperty, value);
    }

    public static bool GetIsEnabled(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsEnabledProperty);
    }

    public static void SetTopIndicator(DependencyObject obj, UIElement value)
    {
        obj.SetValue(TopIndicatorProperty, value);
    }

    public static UIElement GetTopIndicator(DependencyObject obj)
    {
        return (UIElement)obj.GetValue(TopIndicatorProperty);
    }

    public static void SetBottomIndicator(DependencyObject obj, UIElement value)
    {
        obj.SetValue(BottomIndicatorProperty, value);
    }

    public static UIElement GetBottomIndicator(DependencyObject obj)
    {
        return (UIElement)obj.GetValue(BottomIndicatorProperty);
    }

    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Setting the property on anything other than a ScrollView is silently ignored.
        if (d is not ScrollView scrollView)
        {
            return;
        }

        if ((bool)e.NewValue)
        {
            // Re-attach if already subscribed; refresh indicator host contents.
            if (_subs.TryGetValue(scrollView, out var existing))
            {
                AttachHosts(scrollView, existing);
                return;
            }

            // The handlers are stored on the Subscription so that Detach can remove the exact
            // delegate instances added here; removing new lambdas would not unsubscribe these.
            var sub = new Subscription();
            sub.LoadedHandler = (_, _) => AttachHosts(scrollView, sub);
            sub.ViewChangedHandler = (_, _) => UpdateVisibility(scrollView);
            sub.ExtentChangedHandler = (_, _) => UpdateVisibility(scrollView);
            sub.SizeChangedHandler = (_, _) => UpdateVisibility(scrollView);

            scrollView.Loaded += sub.LoadedHandler;
            scrollView.ViewChanged += sub.ViewChangedHandler;
            scrollView.ExtentChanged += sub.ExtentChangedHandler;
            scrollView.SizeChanged += sub.SizeChangedHandler;

            // The entry must exist before AttachHosts runs, because AttachHosts returns at once
            // for an unregistered ScrollView.
            _subs.Add(scrollView, sub);

            // When the ScrollView is already loaded the hosts are attached now; otherwise the
            // Loaded handler attaches them later.
            if (scrollView.IsLoaded)
            {
                AttachHosts(scrollView, sub);
            }
        }
        else
        {
            // Setting false undoes everything done on enable; for a ScrollView that was never
            // enabled it does nothing.
            Detach(scrollView);
        }
    }

    private static void OnIndicatorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not ScrollView scrollView)
        {
            return;
        }

        // Indicators set before IsEnabled are not lost, because SetIndicatorContent reads the
        // attached properties again when the hosts are created.
        if (!_subs.TryGetValue(scrollView, out var sub))
        {
            return;
        }

        SetIndicatorContent(scrollView, sub);
        UpdateVisibility(scrollView);
    }

    /// <summary>
    /// Safe to repeat on each Loaded: the panel is searched only until one is found, and each host
    /// is created only once, so later calls just refresh the content and visibility.
    /// </summary>
    private static void AttachHosts(ScrollView scrollView, Subscription sub)
    {
        if (!_subs.TryGetValue(scrollView, out _))
        {
            return;
        }

        // Forces the template to be applied so that its visual tree exists before
        // FindTemplateRootPanel walks it.
        scrollView.ApplyTemplate();

        sub.RootPanel ??= FindTemplateRootPanel(scrollView);
        // With no panel in the tree no hosts are made; RootPanel stays null, so the next call
        // searches again.
        if (sub.RootPanel is null)
        {
            return;
        }

        if (sub.TopHost is null)
        {
            sub.TopHost = CreateHost(VerticalAlignment.Top);
            AddHost(sub.RootPanel, sub.TopHost);
        }

        if (sub.BottomHost is null)
        {
            sub.BottomHost = CreateHost(VerticalAlignment.Bottom);
            AddHost(sub.RootPanel, sub.BottomHost);
        }

        SetIndicatorContent(scrollView, sub);
        UpdateVisibility(scrollView);
    }

    private static void Detach(ScrollView scrollView)
    {
        if (!_subs.TryGetValue(scrollView, out var sub))
        {
            return;
        }

        scrollView.Loaded -= sub.LoadedHandler;
        scrollView.ViewChanged -= sub.ViewChangedHandler;
        scrollView.ExtentChanged -= sub.ExtentChangedHandler;
        scrollView.SizeChanged -= sub.SizeChangedHandler;

        // Stops fades still in progress before their hosts are removed from the panel.
        sub.TopAnimation?.Stop();
        sub.BottomAnimation?.Stop();

        if (sub.RootPanel is not null)
        {
            if (sub.TopHost is not null)
            {
                sub.RootPanel.Children.Remove(sub.TopHost);
            }

            if (sub.BottomHost is not null)
            {
                sub.RootPanel.Children.Remove(sub.BottomHost);
            }
        }

        // Once the entry is gone, UpdateVisibility and OnIndicatorChanged return early, and
        // enabling again builds fresh state.
        _subs.Remove(scrollView);
    }

    private static ContentControl CreateHost(VerticalAlignment verticalAlignment)
    {
        // Hosts start collapsed at opacity 0; they are neither hit-testable nor tab stops, so
        // pointer and keyboard input still reach the scrolled content.
        return new ContentControl
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = verticalAlignment,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            VerticalContentAlignment = VerticalAlignment.Stretch,
            IsHitTestVisible = false,
            IsTabStop = false,
            Opacity = 0,
            Visibility = Visibility.Collapsed
        };
    }

    private static void AddHost(Panel rootPanel, ContentControl host)
    {
        // Draws the host above siblings with a lower ZIndex in the same panel.
        Canvas.SetZIndex(host, 1000);

        if (rootPanel is Grid grid)
        {
            // In a Grid the host spans every row and column, e.g. 3 rows and 2 columns give
            // RowSpan 3 and ColumnSpan 2; a Grid without definitions gets spans of 1.
            Grid.SetColumnSpan(host, grid.ColumnDefinitions.Count > 0 ? grid.ColumnDefinitions.Count : 1);
            Grid.SetRowSpan(host, grid.RowDefinitions.Count > 0 ? grid.RowDefinitions.Count : 1);
        }

        rootPanel.Children.Add(host);
    }

    private static void SetIndicatorContent(ScrollView scrollView, Subscription sub)
    {
        if (sub.TopHost is not null)
        {
            // Each host gets its own new default Border, so the two hosts never share one element.
            sub.TopHost.Content = GetTopIndicator(scrollView) ?? CreateDefaultIndicator();
        }

        if (sub.BottomHost is not null)
        {
            sub.BottomHost.Content = GetBottomIndicator(scrollView) ?? CreateDefaultIndicator();
        }
    }

    private static UIElement CreateDefaultIndicator()
    {
        return new Border
        {
            Width = 24,
            Height = 24,
            HorizontalAlignment = HorizontalAlignment.Center,
            Background = new SolidColorBrush(Microsoft.UI.Colors.Red)
        };
    }

    private static void UpdateVisibility(ScrollView scrollView)
    {
        if (!_subs.TryGetValue(scrollView, out var sub))
        {
            return;
        }

        // Example with ScrollableHeight 500: offset 0 gives top hidden and bottom shown; offset
        // 250 shows both; offset 499.5 passes the 499 bound, so the bottom is hidden. With a
        // ScrollableHeight of 0.8 nothing is scrollable and both stay hidden.
        var scrollable = scrollView.ScrollableHeight > OffsetTolerance;
        var isAtTop = !scrollable || scrollView.VerticalOffset <= OffsetTolerance;
        var isAtBottom = !scrollable || scrollView.VerticalOffset >= scrollView.ScrollableHeight - OffsetTolerance;

        var showTop = scrollable && !isAtTop;
        var showBottom = scrollable && !isAtBottom;

        if (sub.TopHost is not null)
        {
            SetHostVisibility(sub.TopHost, showTop, ref sub.TopAnimation, ref sub.IsTopVisible);
        }

        if (sub.BottomHost is not null)
        {
            SetHostVisibility(sub.BottomHost, showBottom, ref sub.BottomAnimation, ref sub.IsBottomVisible);
        }
    }

    /// <summary>
    /// currentIsVisible holds the last requested state, not the rendered one. Repeated events with
    /// the same result return early and do not restart a fade. A new request starts from the host's
    /// present Opacity.
    /// </summary>
    private static void SetHostVisibility(
        ContentControl host,
        bool isVisible,
        ref Storyboard? animation,
        ref bool currentIsVisible)
    {
        if (currentIsVisible == isVisible)
        {
            return;
        }

        currentIsVisible = isVisible;
        // Stops any fade still running in the other direction before the new one starts.
        animation?.Stop();
        animation = null;

        var target = isVisible ? 1d : 0d;

        if (isVisible)
        {
            if (host.Visibility != Visibility.Visible)
            {
                host.Opacity = 0;
                // A collapsed host is made visible at opacity 0 first, so that the fade in is seen
                // from transparent.
                host.Visibility = Visibility.Visible;
            }

            // The completion callback leaves Opacity set to 1 as a local value.
            animation = StartOpacityAnimation(host, host.Opacity, target, () => host.Opacity = 1);
        }
        else
        {
            // A host that is already collapsed needs no fade out; its opacity is just reset to 0.
            if (host.Visibility != Visibility.Visible)
            {
                host.Opacity = 0;
                return;
            }

            // The host is collapsed only when the fade out completes, so it stays laid out while
            // it fades.
            animation = StartOpacityAnimation(host, host.Opacity, target, () =>
            {
                host.Visibility = Visibility.Collapsed;
                host.Opacity = 0;
            });
        }
    }

    /// <summary>
    /// Builds a storyboard holding one ease-out DoubleAnimation on Opacity, runs completed when it
    /// finishes, and returns it so the caller can Stop it.
    /// </summary>
    private static Storyboard StartOpacityAnimation(UIElement target, double from, double to, Action completed)
    {
        var fade = new Storyboard();
        var animation = new DoubleAnimation
        {
            From = from,
            To = to,
            Duration = new Duration(TimeSpan.FromMilliseconds(FadeDurationMilliseconds)),
            EasingFunction = new CubicEase
            {
                EasingMode = EasingMode.EaseOut
            }
        };

        Storyboard.SetTarget(animation, target);
        Storyboard.SetTargetProperty(animation, nameof(UIElement.Opacity));
        fade.Children.Add(animation);

        fade.Completed += (_, _) => completed();
        fade.Begin();

        return fade;
    }

    /// <summary>
    /// Depth-first and pre-order: each child is tested for being a Panel before the search goes
    /// into its children, so the first Panel met wins; returns null if the tree has none.
    /// </summary>
    private static Panel? FindTemplateRootPanel(DependencyObject element)
    {
        var count = VisualTreeHelper.GetChildrenCount(element);
        for (int i = 0; i < count; i++)
        {
            var child = VisualTreeHelper.GetChild(element, i);
            if (child is Panel panel)
            {
                return panel;
            }

            var deeper = FindTemplateRootPanel(child);
            if (deeper is not null)
            {
                return deeper;
            }
        }

        return null;
    }

    /// <summary>
    /// All per-ScrollView state shared by the attach, update and detach paths.
    /// </summary>
    private sealed class Subscription
    {
        public Panel? RootPanel;
        public ContentControl? TopHost;
        public ContentControl? BottomHost;
        public Storyboard? TopAnimation;
        public Storyboard? BottomAnimation;
        /// <summary>
        /// Last requested visibility for each host, compared in SetHostVisibility.
        /// </summary>
        public bool IsTopVisible;
        public bool IsBottomVisible;
        public TypedEventHandler<ScrollView, object?> ViewChangedHandler = null!;
        public TypedEventHandler<ScrollView, object?> ExtentChangedHandler = null!;
        public RoutedEventHandler LoadedHandler = null!;
        public SizeChangedEventHandler SizeChangedHandler = null!;
    }
}
