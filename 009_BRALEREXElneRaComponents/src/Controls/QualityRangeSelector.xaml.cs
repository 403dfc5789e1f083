/*
 * Wraps the track defined in XAML (RangeSelectorTrack) as a user control whose settings are
 * dependency properties. Changes to properties registered with OnRangePropertyChanged, plus the
 * Loaded event, run ApplyRangeValues, which clamps the values and copies them onto the track. When
 * the user drags, the track's ValueChanged event writes its values back into RangeStart and
 * RangeEnd, and those writes run ApplyRangeValues again. A flag stops the track's own change
 * events from echoing back while values are being applied.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class QualityRangeSelector : UserControl
{
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(QualityRangeSelector), new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty MinimumProperty =
        DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(QualityRangeSelector), new PropertyMetadata(0.0, OnRangePropertyChanged));

    public static readonly DependencyProperty MaximumProperty =
        DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(QualityRangeSelector), new PropertyMetadata(100.0, OnRangePropertyChanged));

    public static readonly DependencyProperty RangeStartProperty =
        DependencyProperty.Register(nameof(RangeStart), typeof(double), typeof(QualityRangeSelector), new PropertyMetadata(20.0, OnRangePropertyChanged));

    public static readonly DependencyProperty RangeEndProperty =
        DependencyProperty.Register(nameof(RangeEnd), typeof(double), typeof(QualityRangeSelector), new PropertyMetadata(80.0, OnRangePropertyChanged));

    public static readonly DependencyProperty StepFrequencyProperty =
        DependencyProperty.Register(nameof(StepFrequency), typeof(double), typeof(QualityRangeSelector), new PropertyMetadata(1.0, OnRangePropertyChanged));

    /// <summary>
    /// Title, Orientation, HorizontalTitleSize and AutoValueSize have no change callback, so
    /// changing them never re-applies the track.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(QualityRangeSelector), new PropertyMetadata(Orientation.Vertical));

    public static readonly DependencyProperty HorizontalTitleSizeProperty =
        DependencyProperty.Register(nameof(HorizontalTitleSize), typeof(GridLength), typeof(QualityRangeSelector), new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    public static readonly DependencyProperty AutoValueSizeProperty =
        DependencyProperty.Register(nameof(AutoValueSize), typeof(bool), typeof(QualityRangeSelector), new PropertyMetadata(false));

    public static readonly DependencyProperty ShowValuesProperty =
        DependencyProperty.Register(nameof(ShowValues), typeof(bool), typeof(QualityRangeSelector), new PropertyMetadata(false, OnRangePropertyChanged));

    public static readonly DependencyProperty HasNeutralRangeProperty =
        DependencyProperty.Register(nameof(HasNeutralRange), typeof(bool), typeof(QualityRangeSelector), new PropertyMetadata(true, OnRangePropertyChanged));

    public static readonly DependencyProperty ValueSuffixProperty =
        DependencyProperty.Register(nameof(ValueSuffix), typeof(string), typeof(QualityRangeSelector), new PropertyMetadata(string.Empty, OnRangePropertyChanged));

    /// <summary>
    /// True only while ApplyRangeValues runs. Each setter on the track can raise ValueChanged, and
    /// without this flag the handler would copy half-updated track values back into RangeStart and
    /// RangeEnd.
    /// </summary>
    private bool _isApplyingRangeValues;

    public QualityRangeSelector()
    {
        InitializeComponent();
        RangeSelectorTrack.ValueChanged += RangeSelectorTrack_ValueChanged;
        Loaded += QualityRangeSelector_Loaded;
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public double Minimum
    {
        get => (double)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    public double Maximum
    {
        get => (double)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }

    public double RangeStart
    {
        get => (double)GetValue(RangeStartProperty);
        set => SetValue(RangeStartProperty, value);
    }

    public double RangeEnd
    {
        get => (double)GetValue(RangeEndProperty);
        set => SetValue(RangeEndProperty, value);
    }

    public double StepFrequency
    {
        get => (double)GetValue(StepFrequencyProperty);
        set => SetValue(StepFrequencyProperty, value);
    }

    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    public GridLength HorizontalTitleSize
    {
        get => (GridLength)GetValue(HorizontalTitleSizeProperty);
        set => SetValue(HorizontalTitleSizeProperty, value);
    }

    public bool AutoValueSize
    {
        get => (bool)GetValue(AutoValueSizeProperty);
        set => SetValue(AutoValueSizeProperty, value);
    }

    public bool ShowValues
    {
        get => (bool)GetValue(ShowValuesProperty);
        set => SetValue(ShowValuesProperty, value);
    }

    public bool HasNeutralRange
    {
        get => (bool)GetValue(HasNeutralRangeProperty);
        set => SetValue(HasNeutralRangeProperty, value);
    }

    public string ValueSuffix
    {
        get => (string)GetValue(ValueSuffixProperty);
        set => SetValue(ValueSuffixProperty, value);
    }

    /// <summary>
    /// Shared callback for every range-related property, so any single change re-applies the full
    /// set of values.
    /// </summary>
    private static void OnRangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((QualityRangeSelector)d).ApplyRangeValues();
    }

    private void QualityRangeSelector_Loaded(object sender, RoutedEventArgs e)
    {
        // Needed because properties left at their defaults raise no change callback, so without
        // this step the track would never receive defaults such as 20 and 80.
        ApplyRangeValues();
    }

    private void ApplyRangeValues()
    {
        // When the track field is not yet set, nothing is applied here; the Loaded handler applies
        // the values later.
        if (RangeSelectorTrack == null)
            return;

        _isApplyingRangeValues = true;

        var minimum = Minimum;
        // Math.Clamp throws when its minimum exceeds its maximum, so an inverted pair collapses
        // instead. For example, Minimum 0 and Maximum -10 give a maximum of 0, and a RangeStart of
        // 20 then clamps to 0.
        var maximum = Math.Max(minimum, Maximum);
        var start = Math.Clamp(RangeStart, minimum, maximum);
        // End is kept between start and maximum, so start 20 with RangeEnd 10 yields 20. In
        // single-value mode, end simply equals start.
        var end = HasNeutralRange
            ? Math.Clamp(RangeEnd, start, maximum)
            : start;

        RangeSelectorTrack.HasNeutralRange = HasNeutralRange;
        RangeSelectorTrack.Minimum = minimum;
        RangeSelectorTrack.Maximum = maximum;
        RangeSelectorTrack.StepFrequency = StepFrequency;
        RangeSelectorTrack.ShowValues = ShowValues;
        RangeSelectorTrack.ValueSuffix = ValueSuffix;
        // In single-value mode the track's start is pinned to the minimum and its end carries the
        // value. For example, Minimum 0 and RangeStart 35 give a track range of 0 to 35.
        RangeSelectorTrack.RangeStart = HasNeutralRange ? start : minimum;
        RangeSelectorTrack.RangeEnd = end;
        // Called after every other assignment so it works from the final values.
        RangeSelectorTrack.UpdateRangeColumns();

        _isApplyingRangeValues = false;
    }

    private void RangeSelectorTrack_ValueChanged(object sender, CommunityToolkit.WinUI.Controls.RangeChangedEventArgs e)
    {
        // Ignores events raised by the track's own setters during ApplyRangeValues.
        if (_isApplyingRangeValues)
            return;

        if (!HasNeutralRange)
        {
            // In single-value mode the value lives in the track's end, so both properties take it.
            // Each assignment re-runs ApplyRangeValues, which keeps start and end equal.
            RangeStart = RangeSelectorTrack.RangeEnd;
            RangeEnd = RangeSelectorTrack.RangeEnd;
            return;
        }

        // Start is assigned first. The re-apply this triggers clamps the old RangeEnd up to the
        // new start, and then the second assignment applies the track's actual end.
        RangeStart = RangeSelectorTrack.RangeStart;
        RangeEnd = RangeSelectorTrack.RangeEnd;
    }
}
