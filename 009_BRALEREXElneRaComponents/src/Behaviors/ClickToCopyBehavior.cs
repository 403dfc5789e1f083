/*
 * Adds an opt-in attached behaviour that copies an element's text to the clipboard when the
 * element is tapped, then shows a toast. Setting IsEnabled to true calls Enable, which turns
 * tapping on, subscribes to Tapped and Unloaded, and records the element's earlier IsTapEnabled in
 * a private State value. Setting it to false, or unloading the element, calls Disable, which
 * undoes those steps and clears State. After an unload, a one-shot Loaded handler re-enables the
 * behaviour if IsEnabled is still true.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using BRALEREX.ElneRa.Shared.Localization;
using Windows.ApplicationModel.DataTransfer;

namespace BRALEREX.ElneRa.Components.Behaviors;

public static class ClickToCopyBehavior
{
    /// <summary>
    /// Holds the element's IsTapEnabled value from before Enable ran. A non-null State on an
    /// element also marks the behaviour as currently attached.
    /// </summary>
    private sealed class State
    {
        public bool OriginalIsTapEnabled { get; init; }
    }

    public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(ClickToCopyBehavior), new PropertyMetadata(false, OnIsEnabledChanged));

    public static readonly DependencyProperty TextToCopyProperty = DependencyProperty.RegisterAttached("TextToCopy", typeof(string), typeof(ClickToCopyBehavior), new PropertyMetadata(null));

    /// <summary>
    /// Both toast text defaults are read from Strings once, when the static fields initialize, and
    /// are shared by every element that leaves them unset.
    /// </summary>
    public static readonly DependencyProperty ToastTitleProperty = DependencyProperty.RegisterAttached("ToastTitle", typeof(string), typeof(ClickToCopyBehavior), new PropertyMetadata(Strings.common_copied));

    public static readonly DependencyProperty ToastDescriptionProperty = DependencyProperty.RegisterAttached("ToastDescription", typeof(string), typeof(ClickToCopyBehavior), new PropertyMetadata(Strings.common_copied_to_clipboard));

    public static readonly DependencyProperty ToastSeverityProperty = DependencyProperty.RegisterAttached("ToastSeverity", typeof(InfoBarSeverity), typeof(ClickToCopyBehavior), new PropertyMetadata(InfoBarSeverity.Success));

    /// <summary>
    /// Kept private so only Enable and Disable create or clear the per-element State.
    /// </summary>
    private static readonly DependencyProperty StateProperty = DependencyProperty.RegisterAttached("State", typeof(State), typeof(ClickToCopyBehavior), new PropertyMetadata(null));

    public static bool GetIsEnabled(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsEnabledProperty);
    }

    public static void SetIsEnabled(DependencyObject obj, bool value)
    {
        obj.SetValue(IsEnabledProperty, value);
    }

    public static string? GetTextToCopy(DependencyObject obj)
    {
        return (string?)obj.GetValue(TextToCopyProperty);
    }

    public static void SetTextToCopy(DependencyObject obj, string? value)
    {
        obj.SetValue(TextToCopyProperty, value);
    }

    public static string? GetToastTitle(DependencyObject obj)
    {
        return (string?)obj.GetValue(ToastTitleProperty);
    }

    public static void SetToastTitle(DependencyObject obj, string? value)
    {
        obj.SetValue(ToastTitleProperty, value);
    }

    public static string? GetToastDescription(DependencyObject obj)
    {
        return (string?)obj.GetValue(ToastDescriptionProperty);
    }

    public static void SetToastDescription(DependencyObject obj, string? value)
    {
        obj.SetValue(ToastDescriptionProperty, value);
    }

    public static InfoBarSeverity GetToastSeverity(DependencyObject obj)
    {
        return (InfoBarSeverity)obj.GetValue(ToastSeverityProperty);
    }

    public static void SetToastSeverity(DependencyObject obj, InfoBarSeverity value)
    {
        obj.SetValue(ToastSeverityProperty, value);
    }

    private static State? GetState(DependencyObject obj)
    {
        return (State?)obj.GetValue(StateProperty);
    }

    private static void SetState(DependencyObject obj, State? value)
    {
        obj.SetValue(StateProperty, value);
    }

    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not FrameworkElement fe)
        {
            return;
        }

        if ((bool)e.NewValue)
        {
            // Skipping Enable when State already exists stops Tapped and Unloaded from being
            // subscribed twice.
            if (GetState(fe) is not null)
            {
                return;
            }

            Enable(fe);
        }
        else
        {
            Disable(fe);
        }
    }

    private static void Enable(FrameworkElement fe)
    {
        bool original = fe.IsTapEnabled;
        // Tapped is not raised while IsTapEnabled is false, so it is forced on here and restored
        // by Disable.
        fe.IsTapEnabled = true;
        fe.Tapped += OnTapped;
        fe.Unloaded += OnUnloaded;

        SetState(fe, new State { OriginalIsTapEnabled = original });
    }

    private static void OnUnloaded(object sender, RoutedEventArgs e)
    {
        if (sender is FrameworkElement fe)
        {
            Disable(fe);
            // Removing before adding keeps at most one Loaded subscription, even if Unloaded fires
            // more than once.
            fe.Loaded -= OnLoaded;
            fe.Loaded += OnLoaded;
        }
    }

    private static void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is not FrameworkElement fe)
        {
            return;
        }

        // Unsubscribes first so the handler runs once for each unload. It re-enables only if
        // IsEnabled is still true and nothing else has already done so.
        fe.Loaded -= OnLoaded;
        if (!GetIsEnabled(fe) || GetState(fe) is not null)
        {
            return;
        }

        Enable(fe);
    }

    private static void Disable(FrameworkElement fe)
    {
        // With no State, nothing was attached, so a repeated or early Disable does nothing.
        if (GetState(fe) is not State state)
        {
            return;
        }

        fe.Tapped -= OnTapped;
        fe.Unloaded -= OnUnloaded;
        fe.IsTapEnabled = state.OriginalIsTapEnabled;

        SetState(fe, null);
    }

    private static void OnTapped(object sender, TappedRoutedEventArgs e)
    {
        if (sender is not FrameworkElement fe)
        {
            return;
        }

        string? textToCopy = (string?)fe.GetValue(TextToCopyProperty);
        // With no TextToCopy, a TextBox or TextBlock falls back to its own Text. For example, a
        // TextBlock showing "ABC" copies "ABC". Any other element gets an empty string and returns
        // below without touching the clipboard or showing a toast.
        if (string.IsNullOrEmpty(textToCopy))
        {
            textToCopy = fe switch
            {
                TextBox textBox => textBox.Text,
                TextBlock textBlock => textBlock.Text,
                _ => string.Empty
            };
        }

        if (string.IsNullOrEmpty(textToCopy))
        {
            return;
        }

        DataPackage data = new();
        data.SetText(textToCopy);
        Clipboard.SetContent(data);
        // Flush keeps the copied text on the clipboard after the app closes.
        Clipboard.Flush();

        // The toast uses this element's attached title, description and severity, or their
        // registered defaults: the localized strings and Success.
        Communication.Helpers.AppControl.SetToast(GetToastTitle(fe), GetToastDescription(fe), GetToastSeverity(fe));
    }
}
