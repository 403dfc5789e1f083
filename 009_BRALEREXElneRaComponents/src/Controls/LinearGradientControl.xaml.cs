/*
 * Draws a linear gradient across a rectangle in a direction given in degrees. It uses the caller's
 * ColorStops, or DefaultGradientBrush when there are none. Angle and size changes recompute the
 * start and end points of both brushes. Stop changes rebuild a private brush and place it in
 * GradientRectangle.Fill. _isLoaded gates this work: theme and size handlers are attached only
 * while the control is loaded, and unloading empties the fill so the next load rebuilds it.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;
using Windows.UI;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class LinearGradientControl : UserControl
{
    public static readonly DependencyProperty AngleProperty =
        DependencyProperty.Register(
            name: nameof(Angle),
            propertyType: typeof(double),
            ownerType: typeof(LinearGradientControl),
            typeMetadata: new PropertyMetadata(
                defaultValue: 0.0,
                propertyChangedCallback: OnAngleChanged));

    public static readonly DependencyProperty ColorStopsProperty =
        DependencyProperty.Register(
            name: nameof(ColorStops),
            propertyType: typeof(GradientStopCollection),
            ownerType: typeof(LinearGradientControl),
            typeMetadata: new PropertyMetadata(
                defaultValue: null,
                propertyChangedCallback: OnColorStopsChanged));

    /// <summary>
    /// True only between Loaded and Unloaded, so no rebuild touches the rectangle while the control
    /// is detached.
    /// </summary>
    private bool _isLoaded;
    /// <summary>
    /// A single brush per control, cleared and refilled on every stop update.
    /// </summary>
    private readonly LinearGradientBrush _customGradientBrush = new();

    public LinearGradientControl()
    {
        InitializeComponent();

        // Gives each instance its own empty collection. The change callback ignores it because the
        // control is not loaded yet.
        ColorStops = [];

        Loaded += OnLoaded;
        Unloaded += OnUnloaded;

        UpdateDefaultTransparentStop();
        UpdateAngle();
    }

    public double Angle
    {
        get => (double)GetValue(AngleProperty);
        set => SetValue(AngleProperty, value);
    }

    public GradientStopCollection ColorStops
    {
        get => (GradientStopCollection)GetValue(ColorStopsProperty);
        set => SetValue(ColorStopsProperty, value);
    }

    private static void OnAngleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not LinearGradientControl control)
        {
            return;
        }

        control.UpdateAngle();
    }

    /// <summary>
    /// Fires only when the collection is replaced, not when stops are added to the same collection.
    /// Such edits appear at the next load or theme change.
    /// </summary>
    private static void OnColorStopsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not LinearGradientControl control)
        {
            return;
        }

        if (!control._isLoaded)
        {
            return;
        }

        control.UpdateGradientStops();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = true;

        // Removing first stops a handler from being attached twice if Loaded is raised again
        // without an Unloaded in between.
        ActualThemeChanged -= OnActualThemeChanged;
        ActualThemeChanged += OnActualThemeChanged;

        SizeChanged -= OnSizeChanged;
        SizeChanged += OnSizeChanged;

        UpdateDefaultTransparentStop();
        UpdateAngle();
        UpdateGradientStops();
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = false;

        ActualThemeChanged -= OnActualThemeChanged;
        SizeChanged -= OnSizeChanged;

        GradientRectangle.Fill = null;
        _customGradientBrush.GradientStops.Clear();
    }

    private void OnActualThemeChanged(FrameworkElement sender, object args)
    {
        if (!_isLoaded)
        {
            return;
        }

        UpdateDefaultTransparentStop();
        UpdateGradientStops();
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (!_isLoaded)
        {
            return;
        }

        UpdateAngle();
    }

    private void UpdateDefaultTransparentStop()
    {
        // Keeps the background colour's RGB with alpha 0, so the fade ends in a transparent tint
        // of that colour rather than transparent black. It reruns on theme change to follow the
        // background stop's current colour.
        Color appBackgroundColor = DefaultAppBackgroundStop.Color;
        DefaultTransparentStop.Color = Color.FromArgb(0, appBackgroundColor.R, appBackgroundColor.G, appBackgroundColor.B);
    }

    private void UpdateAngle()
    {
        GetGradientPoints(Angle, ActualWidth, ActualHeight, out Point startPoint, out Point endPoint);
        DefaultGradientBrush.StartPoint = startPoint;
        DefaultGradientBrush.EndPoint = endPoint;

        _customGradientBrush.StartPoint = startPoint;
        _customGradientBrush.EndPoint = endPoint;
    }

    private void UpdateGradientStops()
    {
        GradientStopCollection colorStops = ColorStops;

        // A null or empty collection falls back to the default brush and leaves the custom brush's
        // old stops in place.
        if (colorStops is null || colorStops.Count == 0)
        {
            GradientRectangle.Fill = DefaultGradientBrush;
            return;
        }

        _customGradientBrush.GradientStops.Clear();

        // A lone stop is placed at both ends, which gives a solid fill.
        if (colorStops.Count == 1)
        {
            AddCustomGradientStop(colorStops[0], 0.0);
            AddCustomGradientStop(colorStops[0], 1.0);
        }
        else
        {
            bool needsEvenOffsets = ShouldUseEvenOffsets(colorStops);

            for (int i = 0; i < colorStops.Count; i++)
            {
                // All-zero offsets are spread evenly, so three stops get 0, 0.5 and 1. Otherwise
                // each offset is clamped, so 1.3 becomes 1.0.
                double offset = needsEvenOffsets
                    ? (double)i / (colorStops.Count - 1)
                    : Math.Clamp(colorStops[i].Offset, 0.0, 1.0);

                AddCustomGradientStop(colorStops[i], offset);
            }
        }

        GradientRectangle.Fill = _customGradientBrush;
    }

    private void AddCustomGradientStop(GradientStop source, double offset)
    {
        // Copies only the colour into a new stop and leaves the caller's stop unchanged.
        _customGradientBrush.GradientStops.Add(new GradientStop
        {
            Color = source.Color,
            Offset = offset
        });
    }

    /// <summary>
    /// True only when every stop has offset 0, which is also a new GradientStop's default offset.
    /// </summary>
    private static bool ShouldUseEvenOffsets(GradientStopCollection colorStops)
    {
        for (int i = 0; i < colorStops.Count; i++)
        {
            if (colorStops[i].Offset != 0.0)
            {
                return false;
            }
        }

        return true;
    }

    // Angle is given in degrees. 0 means left-to-right and 90 means top-to-bottom
    // in the standard screen coordinate system.
    private static void GetGradientPoints(
        double angle,
        double width,
        double height,
        out Point startPoint,
        out Point endPoint)
    {
        // Without a usable size, the points are computed as if for a square box.
        if (!IsFinitePositive(width) || !IsFinitePositive(height))
        {
            GetRelativeGradientPoints(angle, out startPoint, out endPoint);
            return;
        }

        if (double.IsNaN(angle) || double.IsInfinity(angle))
        {
            angle = 0.0;
        }

        double radians = angle * Math.PI / 180.0;
        double dx = Math.Cos(radians);
        double dy = Math.Sin(radians);

        // Distance from the centre along the direction to a vertical edge; it is infinite when the
        // direction has no horizontal part.
        double horizontalDistance = Math.Abs(dx) < double.Epsilon
            ? double.PositiveInfinity
            : width * 0.5 / Math.Abs(dx);

        double verticalDistance = Math.Abs(dy) < double.Epsilon
            ? double.PositiveInfinity
            : height * 0.5 / Math.Abs(dy);

        // The shorter distance is where the line leaves the box. For a 200x100 box at 45 degrees
        // the distances are 141.4 and 70.7, so 70.7 is used. That gives offsets 0.25 and 0.5,
        // start (0.25, 0) and end (0.75, 1).
        double halfLineLength = Math.Min(horizontalDistance, verticalDistance);
        double offsetX = dx * halfLineLength / width;
        double offsetY = dy * halfLineLength / height;

        startPoint = new Point(0.5 - offsetX, 0.5 - offsetY);
        endPoint = new Point(0.5 + offsetX, 0.5 + offsetY);
    }

    private static void GetRelativeGradientPoints(
        double angle,
        out Point startPoint,
        out Point endPoint)
    {
        if (double.IsNaN(angle) || double.IsInfinity(angle))
        {
            angle = 0.0;
        }

        double radians = angle * Math.PI / 180.0;
        double dx = Math.Cos(radians);
        double dy = Math.Sin(radians);
        // Scales the unit direction so its larger component reaches 0.5. At 45 degrees this gives
        // (0, 0) to (1, 1), and at 0 degrees (0, 0.5) to (1, 0.5).
        double halfLineLength = 0.5 / Math.Max(Math.Abs(dx), Math.Abs(dy));

        startPoint = new Point(0.5 - dx * halfLineLength, 0.5 - dy * halfLineLength);
        endPoint = new Point(0.5 + dx * halfLineLength, 0.5 + dy * halfLineLength);
    }

    private static bool IsFinitePositive(double value)
    {
        // Rejects zero, negatives, NaN and infinities, such as the zero ActualWidth before layout.
        return value > 0.0 && !double.IsNaN(value) && !double.IsInfinity(value);
    }
}
