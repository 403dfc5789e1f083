/*
 * Stores one MultiMaxInputViewMode per element for each of four modes, as attached properties. Any
 * change to one of them asks the nearest MultiMaxAdvancedViewControl above the element to
 * recompute its row placement. The control reads these values back keyed by its current Mode, so
 * only the property matching that Mode affects what is shown. All four properties share the Hidden
 * default and the same KeyChanged callback.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Controls;

public static class AdvViewState
{
    // Per-category (all default to Hidden)
    public static readonly DependencyProperty DetachedProperty =
        DependencyProperty.RegisterAttached("Detached", typeof(MultiMaxInputViewMode),
            typeof(AdvViewState), new PropertyMetadata(MultiMaxInputViewMode.Hidden, KeyChanged));

    /// <summary>
    /// Setting a value that differs from the current one raises KeyChanged, and the three pairs
    /// below follow the same pattern.
    /// </summary>
    public static void SetDetached(DependencyObject obj, MultiMaxInputViewMode value) => obj.SetValue(DetachedProperty, value);
    public static MultiMaxInputViewMode GetDetached(DependencyObject obj) => (MultiMaxInputViewMode)obj.GetValue(DetachedProperty);

    public static readonly DependencyProperty ReferenceProperty =
        DependencyProperty.RegisterAttached("Reference", typeof(MultiMaxInputViewMode),
            typeof(AdvViewState), new PropertyMetadata(MultiMaxInputViewMode.Hidden, KeyChanged));

    public static void SetReference(DependencyObject obj, MultiMaxInputViewMode value) => obj.SetValue(ReferenceProperty, value);
    public static MultiMaxInputViewMode GetReference(DependencyObject obj) => (MultiMaxInputViewMode)obj.GetValue(ReferenceProperty);

    public static readonly DependencyProperty ElongationProperty =
        DependencyProperty.RegisterAttached("Elongation", typeof(MultiMaxInputViewMode),
            typeof(AdvViewState), new PropertyMetadata(MultiMaxInputViewMode.Hidden, KeyChanged));

    public static void SetElongation(DependencyObject obj, MultiMaxInputViewMode value) => obj.SetValue(ElongationProperty, value);
    public static MultiMaxInputViewMode GetElongation(DependencyObject obj) => (MultiMaxInputViewMode)obj.GetValue(ElongationProperty);

    public static readonly DependencyProperty CalibrationProperty =
        DependencyProperty.RegisterAttached("Calibration", typeof(MultiMaxInputViewMode),
            typeof(AdvViewState), new PropertyMetadata(MultiMaxInputViewMode.Hidden, KeyChanged));

    public static void SetCalibration(DependencyObject obj, MultiMaxInputViewMode value) => obj.SetValue(CalibrationProperty, value);
    public static MultiMaxInputViewMode GetCalibration(DependencyObject obj) => (MultiMaxInputViewMode)obj.GetValue(CalibrationProperty);

    /// <summary>
    /// Reacts to per-property changes on AdvViewState.
    /// Calls the non-public EnsurePlacements() method of the nearest MultiMaxAdvancedViewControl ancestor.
    /// </summary>
    private static void KeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Find nearest MultiMaxAdvancedViewControl ancestor
        var owner = FindAncestor<MultiMaxAdvancedViewControl>(d);
        // The method is private, so it is reached by reflection. If the element has no such
        // ancestor, or no method is found, the null-conditionals turn the change into a no-op. The
        // control's own Loaded handler later applies the stored values.
        owner?.GetType()
              .GetMethod("EnsurePlacements", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?
              .Invoke(owner, null);
    }

    private static T? FindAncestor<T>(DependencyObject start) where T : class
    {
        // The start element is tested first, so a MultiMaxAdvancedViewControl returns itself.
        // Otherwise the loop climbs visual parents, and an element not yet in the visual tree has
        // no parent and yields null.
        DependencyObject? cur = start;
        while (cur is not null)
        {
            if (cur is T t) return t;
            cur = VisualTreeHelper.GetParent(cur);
        }
        return null;
    }
}
