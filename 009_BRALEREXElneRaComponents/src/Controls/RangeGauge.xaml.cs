/*
 * Draws a horizontal gauge whose min–max band and value marker are placed as fractions of a padded
 * range. Changes to the min, max, value or either pad setting, along with the control loading and
 * the range container resizing, each lead into the same recalculation. That pass widens the range
 * by a pad on each side and maps the min, max and value into 0–1 fractions. It stores them in
 * dependency properties that can only be set from inside the control, and turns the value fraction
 * into a pixel offset from the container's centre.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Shapes;
using BRALEREX.ElneRa.Shared.Localization;
using Windows.UI;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class RangeGauge : UserControl
{
    public RangeGauge()
    {
        InitializeComponent();
        // The offset depends on RangeContainer.ActualWidth, which is zero before layout, so the
        // recalculation runs again once the control has loaded and on every resize.
        Loaded += (_, __) => RecalcPercents();
        RangeContainer.SizeChanged += (_, __) => RecalcPercents();
    }

    // ----------------------------------------------------------------
    // Dependency Properties
    // ----------------------------------------------------------------

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        "Title", typeof(string), typeof(RangeGauge), new PropertyMetadata(""));
    /// <summary>
    /// Title and Unit register no change callback, so setting them never triggers a recalculation.
    /// </summary>
    public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

    public static readonly DependencyProperty PadValueProperty = DependencyProperty.Register(
        "PadValue", typeof(double), typeof(RangeGauge), new PropertyMetadata(20d, OnInputChanged));
    public double PadValue { get => (double)GetValue(PadValueProperty); set => SetValue(PadValueProperty, value); }

    /// <summary>
    /// The default of 20 is not NaN, so by default the pad is 20 percent of the span and PadValue
    /// is ignored until PadPercent is set to double.NaN.
    /// </summary>
    public static readonly DependencyProperty PadPercentProperty = DependencyProperty.Register(
        "PadPercent", typeof(double), typeof(RangeGauge), new PropertyMetadata(20d, OnInputChanged));
    // If PadPercent is set (not NaN) it takes priority over PadValue
    public double PadPercent { get => (double)GetValue(PadPercentProperty); set => SetValue(PadPercentProperty, value); }

    public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
        "MinValue", typeof(double), typeof(RangeGauge), new PropertyMetadata(0d, OnInputChanged));
    public double MinValue { get => (double)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }

    public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
        "MaxValue", typeof(double), typeof(RangeGauge), new PropertyMetadata(100d, OnInputChanged));
    public double MaxValue { get => (double)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        "Value", typeof(double), typeof(RangeGauge), new PropertyMetadata(100d, OnInputChanged));
    public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

    public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(
        "Unit", typeof(string), typeof(RangeGauge), new PropertyMetadata(""));
    public string Unit { get => (string)GetValue(UnitProperty); set => SetValue(UnitProperty, value); }

    // Derived percent properties (read-only externally)
    public static readonly DependencyProperty MinPercentProperty = DependencyProperty.Register(
        "MinPercent", typeof(double), typeof(RangeGauge), new PropertyMetadata(0d));
    public double MinPercent { get => (double)GetValue(MinPercentProperty); private set => SetValue(MinPercentProperty, value); }

    public static readonly DependencyProperty MaxPercentProperty = DependencyProperty.Register(
        "MaxPercent", typeof(double), typeof(RangeGauge), new PropertyMetadata(1d));
    public double MaxPercent { get => (double)GetValue(MaxPercentProperty); private set => SetValue(MaxPercentProperty, value); }

    public static readonly DependencyProperty ValuePercentProperty = DependencyProperty.Register(
        "ValuePercent", typeof(double), typeof(RangeGauge), new PropertyMetadata(0d));
    public double ValuePercent { get => (double)GetValue(ValuePercentProperty); private set => SetValue(ValuePercentProperty, value); }

    public static readonly DependencyProperty ValuePercentOffsetProperty = DependencyProperty.Register(
        "ValuePercentOffset", typeof(double), typeof(RangeGauge), new PropertyMetadata(0d));
    public double ValuePercentOffset { get => (double)GetValue(ValuePercentOffsetProperty); private set => SetValue(ValuePercentOffsetProperty, value); }

    // ----------------------------------------------------------------
    // Recalculation
    // ----------------------------------------------------------------

    private static void OnInputChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((RangeGauge)d).RecalcPercents();

    /// <summary>
    /// Returns the effective pad value.
    /// PadPercent (0–100, relative to the min/max span) takes priority when it is not NaN;
    /// otherwise PadValue (absolute units) is used directly.
    /// </summary>
    private double GetEffectivePad()
    {
        // Ordering the bounds keeps the span non-negative even when MinValue exceeds MaxValue,
        // while a NaN bound makes the span NaN.
        var min = Math.Min(MinValue, MaxValue);
        var max = Math.Max(MinValue, MaxValue);
        var originalSpan = max - min;

        if (!double.IsNaN(PadPercent))
        {
            var clampedPercent = Math.Clamp(PadPercent, 0, 100);
            // Example: Min 0, Max 100 and PadPercent 20 give 20 units of pad. Percents above 100
            // are clamped, so the pad never exceeds the span.
            return clampedPercent / 100.0 * originalSpan;
        }

        // A negative absolute pad is floored at zero, so the range is never narrowed.
        return Math.Max(0, PadValue);
    }

    /// <summary>
    /// Converts a 0–1 percent to a pixel offset relative to the container width,
    /// such that 0% = -width/2, 50% = 0, 100% = +width/2.
    /// </summary>
    private double PercentToOffset(double percent, double width)
    {
        // Example: a percent of 0.25 in a 200 px container gives -50, a quarter of the width to
        // the left of centre.
        return (percent - 0.5) * width;
    }

    private void RecalcPercents()
    {
        // Expands range by pad
        double Clamp01(double v) => v < 0 ? 0 : v > 1 ? 1 : v;

        var pad = GetEffectivePad();
        var baseMin = MinValue - pad;
        var baseMax = MaxValue + pad;
        var span = baseMax - baseMin;

        // This catches NaN inputs and an inverted range that the pad does not open up. For
        // example, Min 100, Max 0 and a pad of 20 give a span of -60. ValuePercentOffset keeps its
        // previous value on this path.
        if (Double.IsNaN(span) || span <= 0)
        {
            MinPercent = 0;
            MaxPercent = 1;
            ValuePercent = 0;
            return;
        }

        // Example with Min 0, Max 100 and a pad of 20: baseMin is -20 and the span is 140, so
        // MinPercent is about 0.143, MaxPercent about 0.857, and a Value of 100 also lands at
        // about 0.857.
        var minPercent = (MinValue - baseMin) / span;
        var maxPercent = (MaxValue - baseMin) / span;
        var valuePercent = (Value - baseMin) / span;

        // Clamping keeps every fraction within 0–1, so a Value below baseMin reads 0 and one above
        // baseMax reads 1.
        MinPercent = Clamp01(minPercent);
        MaxPercent = Clamp01(maxPercent);
        ValuePercent = Clamp01(valuePercent);

        // The clamped fraction keeps the offset within half the width either side of centre.
        // Continuing the example, 0.857 in a 280 px container gives about +100 px.
        ValuePercentOffset = PercentToOffset(ValuePercent, RangeContainer.ActualWidth);
    }
}
