/*
 * Attached property that, once set true on a FrameworkElement, watches a public Value property on
 * its DataContext. It scrolls the element into view when that value rises from zero or below to
 * above zero. OnIsEnabledChanged stores a Subscription on the element with the handlers it adds.
 * AttachToDataContext rewires the PropertyChanged handler whenever the DataContext changes, and
 * Detach removes both handlers. ScrollIntoView waits for Loaded when needed, then queues the
 * bring-into-view call on the element's dispatcher.
 */
using System.ComponentModel;
using System.Reflection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Windows.Foundation;

namespace BRALEREX.ElneRa.WinUI.Helpers;

public static class ScrollIntoViewOnProgressStart
{
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(ScrollIntoViewOnProgressStart),
            new PropertyMetadata(false, OnIsEnabledChanged));

    /// <summary>
    /// Private attached slot holding the element's Subscription, so Detach can find and remove
    /// exactly the handlers that were added.
    /// </summary>
    private static readonly DependencyProperty SubscriptionProperty =
        DependencyProperty.RegisterAttached(
            "Subscription",
            typeof(Subscription),
            typeof(ScrollIntoViewOnProgressStart),
            new PropertyMetadata(null));

    public static void SetIsEnabled(DependencyObject obj, bool value) => obj.SetValue(IsEnabledProperty, value);

    public static bool GetIsEnabled(DependencyObject obj) => (bool)obj.GetValue(IsEnabledProperty);

    /// <summary>
    /// Detaching first means that setting true twice does not stack handlers. Targets that are not
    /// a FrameworkElement are ignored.
    /// </summary>
    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not FrameworkElement element)
        {
            return;
        }

        Detach(element);

        if (e.NewValue is true)
        {
            var subscription = new Subscription();
            // The lambda captures this subscription, so DataContext changes update the same object
            // that Detach later reads.
            subscription.DataContextChangedHandler = (sender, _) => AttachToDataContext(sender, subscription);
            element.DataContextChanged += subscription.DataContextChangedHandler;
            element.SetValue(SubscriptionProperty, subscription);
            AttachToDataContext(element, subscription);
        }
    }

    private static void AttachToDataContext(FrameworkElement element, Subscription subscription)
    {
        // Unhooks the previous source before switching, so only the current DataContext can
        // trigger a scroll.
        if (subscription.Source is not null && subscription.PropertyChangedHandler is not null)
        {
            subscription.Source.PropertyChanged -= subscription.PropertyChangedHandler;
        }

        subscription.Source = element.DataContext as INotifyPropertyChanged;
        // Seeding LastValue from the new context means a context that already shows progress does
        // not scroll; only a later rise from zero or below does.
        subscription.LastValue = GetProgressValue(element.DataContext);

        if (subscription.Source is null)
        {
            subscription.PropertyChangedHandler = null;
            return;
        }

        subscription.PropertyChangedHandler = (sender, args) =>
        {
            // A null or empty property name signals that all properties changed, so it is treated
            // like a Value change.
            if (!string.IsNullOrWhiteSpace(args.PropertyName) && args.PropertyName != "Value")
            {
                return;
            }

            var value = GetProgressValue(sender);
            // For example 0 → 0.1 scrolls, 0.1 → 0.5 does not, and 0.5 → 0 → 2 scrolls again.
            if (subscription.LastValue <= 0 && value > 0)
            {
                ScrollIntoView(element);
            }

            subscription.LastValue = value;
        };

        subscription.Source.PropertyChanged += subscription.PropertyChangedHandler;
    }

    private static void Detach(FrameworkElement element)
    {
        if (element.GetValue(SubscriptionProperty) is not Subscription subscription)
        {
            return;
        }

        if (subscription.DataContextChangedHandler is not null)
        {
            element.DataContextChanged -= subscription.DataContextChangedHandler;
        }

        if (subscription.Source is not null && subscription.PropertyChangedHandler is not null)
        {
            subscription.Source.PropertyChanged -= subscription.PropertyChangedHandler;
        }

        element.ClearValue(SubscriptionProperty);
    }

    private static void ScrollIntoView(FrameworkElement element)
    {
        // If the element is not loaded yet, a one-shot Loaded handler removes itself and retries.
        if (!element.IsLoaded)
        {
            RoutedEventHandler? loadedHandler = null;
            loadedHandler = (_, _) =>
            {
                element.Loaded -= loadedHandler;
                ScrollIntoView(element);
            };

            element.Loaded += loadedHandler;
            return;
        }

        // Queued on the element's dispatcher, it centres the element vertically (ratio 0.5) with
        // animation.
        element.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
        {
            element.StartBringIntoView(new BringIntoViewOptions
            {
                AnimationDesired = true,
                VerticalAlignmentRatio = 0.5
            });
        });
    }

    /// <summary>
    /// Reads a public instance property named Value by reflection. A null source, a missing
    /// property, or a value that is not double, int or long all give 0, so a float or decimal Value
    /// reads as 0.
    /// </summary>
    private static double GetProgressValue(object? source)
    {
        if (source is null)
        {
            return 0;
        }

        var valueProperty = source.GetType().GetProperty("Value", BindingFlags.Instance | BindingFlags.Public);
        var value = valueProperty?.GetValue(source);

        return value switch
        {
            double doubleValue => doubleValue,
            int intValue => intValue,
            long longValue => longValue,
            _ => 0
        };
    }

    /// <summary>
    /// Per-element state kept until Detach; LastValue is the last progress value seen from the
    /// current source.
    /// </summary>
    private sealed class Subscription
    {
        public INotifyPropertyChanged? Source { get; set; }

        public PropertyChangedEventHandler? PropertyChangedHandler { get; set; }

        public TypedEventHandler<FrameworkElement, DataContextChangedEventArgs>? DataContextChangedHandler { get; set; }

        public double LastValue { get; set; }
    }
}
