/*
 * Displays one ActivityDisplayItem by placing it in ActivityPresenter and choosing a DataTemplate
 * from the control's own resources by the item's Kind. Setting Activity fires OnActivityChanged,
 * which reapplies the content and the template together on every change.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Components.Models;
using BRALEREX.ElneRa.Shared.Diagnostics;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class ActivityDisplay : UserControl
{
    /// <summary>
    /// Each instance registers with LiveInstanceTracker when it is constructed and keeps the
    /// returned token in this field for its own lifetime.
    /// </summary>
    private readonly LiveInstanceTracker.LiveInstanceToken _liveToken =
        LiveInstanceTracker.Track("ActivityDisplay");

    public ActivityDisplay()
    {
        InitializeComponent();
    }

    public static readonly DependencyProperty ActivityProperty =
        DependencyProperty.Register(
            nameof(Activity),
            typeof(ActivityDisplayItem),
            typeof(ActivityDisplay),
            new PropertyMetadata(null, OnActivityChanged));

    public ActivityDisplayItem? Activity
    {
        get => (ActivityDisplayItem?)GetValue(ActivityProperty);
        set => SetValue(ActivityProperty, value);
    }

    private static void OnActivityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (ActivityDisplay)d;
        control.ApplyActivityTemplate();
    }

    private void ApplyActivityTemplate()
    {
        ActivityPresenter.Content = Activity;

        // A null Activity yields a null Kind, which falls to the basic template like any kind not
        // listed here; each key must exist in Resources as a DataTemplate.
        ActivityPresenter.ContentTemplate = Activity?.Kind switch
        {
            ActivityDisplayItemKind.Bolt => GetTemplate("BoltActivityTemplate"),
            ActivityDisplayItemKind.Measurement => GetTemplate("MeasurementActivityTemplate"),
            ActivityDisplayItemKind.Calibration => GetTemplate("CalibrationActivityTemplate"),
            _ => GetTemplate("BasicActivityTemplate")
        };
    }

    private DataTemplate GetTemplate(string key)
    {
        return (DataTemplate)Resources[key];
    }
}
