/*
 * A WinUI user control that turns a stream of numeric readings into a rolling time series for a
 * chart, and exposes the axis limits, separators and points as dependency properties for binding.
 * Readings arrive as text through Value or directly through RecordValue. While the control is
 * loaded and IsActive is true, a DispatcherTimer re-records the last parsed reading. Each sample's
 * X value is the number of minutes since the first sample, and points that fall before the history
 * window are dropped. SetHistory rebuilds the same state from a batch of timestamped samples.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class GraphHistoryDisplay : UserControl
{
    /// <summary>
    /// Used when HistoryWindowSeconds is zero or negative; 300 seconds gives a five-minute window.
    /// </summary>
    private const double DefaultHistoryWindowSeconds = 300;
    /// <summary>
    /// Timer interval used when SampleIntervalSeconds is zero or negative.
    /// </summary>
    private const double DefaultSampleIntervalSeconds = 1;
    /// <summary>
    /// Spacing between Y separators, in value units, when a fixed Y range is active.
    /// </summary>
    private const double FixedYAxisSeparatorStep = 5;

    /// <summary>
    /// Text that fails both invariant-culture and current-culture parsing is ignored, and the last
    /// parsed value stays in effect.
    /// </summary>
    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(
            nameof(Value),
            typeof(string),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(string.Empty, OnValuePropertyChanged));

    /// <summary>
    /// Set to true on Loaded and false on Unloaded.
    /// </summary>
    public static readonly DependencyProperty ChartContentLoadedProperty =
        DependencyProperty.Register(
            nameof(ChartContentLoaded),
            typeof(bool),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(false));

    /// <summary>
    /// Each point holds minutes since the first sample and the value at that time. Every update
    /// assigns a new array, so bindings see a property change.
    /// </summary>
    public static readonly DependencyProperty ValueChangesProperty =
        DependencyProperty.Register(
            nameof(ValueChanges),
            typeof(ElneRaMath.Vector2Point[]),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(Array.Empty<ElneRaMath.Vector2Point>()));

    /// <summary>
    /// Changing this starts or stops the timer and, when it turns on, records the current Value.
    /// </summary>
    public static readonly DependencyProperty IsActiveProperty =
        DependencyProperty.Register(
            nameof(IsActive),
            typeof(bool),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(false, OnIsActiveChanged));

    public static readonly DependencyProperty XAxisMinLimitProperty =
        DependencyProperty.Register(
            nameof(XAxisMinLimit),
            typeof(double),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(0d));

    /// <summary>
    /// The default 0 to 5 range applies only until the first sample sets the window.
    /// </summary>
    public static readonly DependencyProperty XAxisMaxLimitProperty =
        DependencyProperty.Register(
            nameof(XAxisMaxLimit),
            typeof(double),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(5d));

    /// <summary>
    /// Local DateTime ticks at the first sample; X values are minutes measured from this moment.
    /// </summary>
    public static readonly DependencyProperty XAxisLocalTimeOriginTicksProperty =
        DependencyProperty.Register(
            nameof(XAxisLocalTimeOriginTicks),
            typeof(long),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(0L));

    public static readonly DependencyProperty XAxisCustomSeparatorsProperty =
        DependencyProperty.Register(
            nameof(XAxisCustomSeparators),
            typeof(double[]),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(Array.Empty<double>()));

    /// <summary>
    /// NaN means no fixed lower limit; it is reset to NaN whenever FixedYAxisRange is not usable.
    /// </summary>
    public static readonly DependencyProperty YAxisMinLimitProperty =
        DependencyProperty.Register(
            nameof(YAxisMinLimit),
            typeof(double),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(double.NaN));

    public static readonly DependencyProperty YAxisMaxLimitProperty =
        DependencyProperty.Register(
            nameof(YAxisMaxLimit),
            typeof(double),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(double.NaN));

    public static readonly DependencyProperty YAxisCustomSeparatorsProperty =
        DependencyProperty.Register(
            nameof(YAxisCustomSeparators),
            typeof(double[]),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(Array.Empty<double>()));

    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register(
            nameof(Orientation),
            typeof(Orientation),
            typeof(GraphHistoryDisplay),
            new PropertyMetadata(Orientation.Horizontal));

    /// <summary>
    /// UTC time of the first recorded sample and the origin of every X value; it stays null until a
    /// sample is accepted.
    /// </summary>
    private DateTime? _firstSampleAt;
    /// <summary>
    /// Time of the last accepted sample, used to throttle unforced samples.
    /// </summary>
    private DateTime? _lastSampleAt;
    /// <summary>
    /// Last parsed reading. The timer re-records it, so the line keeps advancing even when Value
    /// does not change.
    /// </summary>
    private double? _latestValue;
    /// <summary>
    /// Created on the first start and reused afterwards.
    /// </summary>
    private DispatcherTimer? _sampleTimer;

    public GraphHistoryDisplay()
    {
        this.InitializeComponent();
        // The sample timer runs only between Loaded and Unloaded.
        Loaded += GraphHistoryDisplay_Loaded;
        Unloaded += GraphHistoryDisplay_Unloaded;
    }

    public string Title { get; set; } = null!;

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public string Suffix { get; set; } = "";

    public double ValueSize { get; set; } = 1;

    public string XDisplayName { get; set; } = "Time";
    public string YDisplayName { get; set; } = "";

    public string XToolTipDisplayName { get; set; } = "Time";
    public string YToolTipDisplayName { get; set; } = "Value";

    public string XToolTipSuffix { get; set; } = "";
    public string YToolTipSuffix { get; set; } = "";

    public int XToolTipFractionDigits { get; set; } = 1;
    public int YToolTipFractionDigits { get; set; } = 1;
    public bool XAxisLabelsAsLocalTime { get; set; } = true;
    public bool XToolTipAsLocalTime { get; set; } = true;

    public double HistoryWindowSeconds { get; set; } = DefaultHistoryWindowSeconds;
    public double SampleIntervalSeconds { get; set; } = DefaultSampleIntervalSeconds;
    /// <summary>
    /// Half-height of the Y axis around the latest value; NaN, infinity, zero or a negative value
    /// leaves the axis auto-scaled.
    /// </summary>
    public double FixedYAxisRange { get; set; } = double.NaN;
    public bool ShowBoxed { get; set; } = false;
    /// <summary>
    /// When true, values within 0.0001 of zero are dropped until a first sample exists, so leading
    /// zeros do not set the time origin.
    /// </summary>
    public bool IgnoreZeroUntilFirstNonZeroValue { get; set; } = false;
    private bool HasFixedYAxisRange => !double.IsNaN(FixedYAxisRange) && !double.IsInfinity(FixedYAxisRange) && FixedYAxisRange > 0;

    private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var display = (GraphHistoryDisplay)d;
        if (display.TryParseValue((string)e.NewValue, out var value))
        {
            display._latestValue = value;
            if (display.IsActive)
            {
                // The first sample is forced; after that, text changes are throttled by
                // SampleIntervalSeconds like timer ticks.
                display.RecordValue(value, force: !display._firstSampleAt.HasValue);
            }
        }
    }

    public bool ChartContentLoaded
    {
        get => (bool)GetValue(ChartContentLoadedProperty);
        set => SetValue(ChartContentLoadedProperty, value);
    }

    public ElneRaMath.Vector2Point[] ValueChanges
    {
        get => (ElneRaMath.Vector2Point[])GetValue(ValueChangesProperty);
        set => SetValue(ValueChangesProperty, value);
    }

    public bool IsActive
    {
        get => (bool)GetValue(IsActiveProperty);
        set => SetValue(IsActiveProperty, value);
    }

    private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var display = (GraphHistoryDisplay)d;
        // Runs before recording, so the timer reflects the new IsActive value whether it turned on
        // or off.
        display.UpdateTimerState();
        if ((bool)e.NewValue && display.TryParseValue(display.Value, out var value))
        {
            display._latestValue = value;
            display.RecordValue(value, force: !display._firstSampleAt.HasValue);
        }
    }

    public double XAxisMinLimit
    {
        get => (double)GetValue(XAxisMinLimitProperty);
        set => SetValue(XAxisMinLimitProperty, value);
    }

    public double XAxisMaxLimit
    {
        get => (double)GetValue(XAxisMaxLimitProperty);
        set => SetValue(XAxisMaxLimitProperty, value);
    }

    public long XAxisLocalTimeOriginTicks
    {
        get => (long)GetValue(XAxisLocalTimeOriginTicksProperty);
        set => SetValue(XAxisLocalTimeOriginTicksProperty, value);
    }

    public double[] XAxisCustomSeparators
    {
        get => (double[])GetValue(XAxisCustomSeparatorsProperty);
        set => SetValue(XAxisCustomSeparatorsProperty, value);
    }

    public double YAxisMinLimit
    {
        get => (double)GetValue(YAxisMinLimitProperty);
        set => SetValue(YAxisMinLimitProperty, value);
    }

    public double YAxisMaxLimit
    {
        get => (double)GetValue(YAxisMaxLimitProperty);
        set => SetValue(YAxisMaxLimitProperty, value);
    }

    public double[] YAxisCustomSeparators
    {
        get => (double[])GetValue(YAxisCustomSeparatorsProperty);
        set => SetValue(YAxisCustomSeparatorsProperty, value);
    }

    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }


    /// <summary>
    /// force skips the SampleIntervalSeconds throttle; it defaults to true, so direct callers
    /// always add a point.
    /// </summary>
    public void RecordValue(double value, bool force = true)
    {
        if (!IsActive || double.IsNaN(value) || double.IsInfinity(value))
        {
            return;
        }
        if (IgnoreZeroUntilFirstNonZeroValue && !_firstSampleAt.HasValue && Math.Abs(value) < 0.0001)
        {
            return;
        }

        var now = DateTime.UtcNow;
        // With a 1 s interval, a last sample at 10.0 s and now at 10.4 s, this sample is skipped.
        if (!force && _lastSampleAt.HasValue && (now - _lastSampleAt.Value).TotalSeconds < SampleIntervalSeconds)
        {
            return;
        }

        if (!_firstSampleAt.HasValue)
        {
            _firstSampleAt = now;
            // The origin is stored as local-clock ticks, while the elapsed-time math below uses
            // UTC.
            XAxisLocalTimeOriginTicks = DateTime.Now.Ticks;
        }
        _lastSampleAt = now;
        // The Y window re-centers on every accepted sample.
        UpdateYAxisLimits(value);

        // With a 300 s window and 420 s elapsed, the window starts at 120 s, which is 2 minutes.
        // The current time is 7 minutes, so the axis spans 2 to 7. At 0 s elapsed, the end becomes
        // 1/60 minute, so the axis never has zero width.
        var elapsedSeconds = Math.Max(0, (now - _firstSampleAt.Value).TotalSeconds);
        var historyWindowSeconds = ResolveHistoryWindowSeconds();
        var windowStartSeconds = Math.Max(0, elapsedSeconds - historyWindowSeconds);
        var currentTimeMinutes = elapsedSeconds / 60;
        var windowStartMinutes = windowStartSeconds / 60;
        var windowEndMinutes = Math.Max(currentTimeMinutes, windowStartMinutes + (1.0 / 60.0));
        XAxisMinLimit = windowStartMinutes;
        XAxisMaxLimit = windowEndMinutes;
        XAxisCustomSeparators = CreateTimeAxisSeparators(windowStartMinutes, windowEndMinutes);
        // Keeps only points at or after the window start, then appends the new point at the
        // current time.
        ValueChanges =
        [
            .. ValueChanges.Where(point => point.X >= windowStartMinutes),
            new(currentTimeMinutes, value),
        ];
    }

    /// <summary>
    /// Replaces the existing history instead of merging with it. A null input, or one with no
    /// usable samples, leaves the current state untouched.
    /// </summary>
    public void SetHistory(IEnumerable<(DateTimeOffset Time, double Value)> samples)
    {
        if (samples == null)
        {
            return;
        }

        var now = DateTimeOffset.UtcNow;
        var historyWindowSeconds = ResolveHistoryWindowSeconds();
        var windowStart = now - TimeSpan.FromSeconds(historyWindowSeconds);
        // IsRecordableValue runs during ToArray, before _firstSampleAt is reassigned, so
        // zero-skipping depends on whether a sample existed before this call.
        var orderedSamples = samples
            .Where(sample => sample.Time >= windowStart && IsRecordableValue(sample.Value))
            .OrderBy(sample => sample.Time)
            .ToArray();

        if (orderedSamples.Length == 0)
        {
            return;
        }

        var firstSample = orderedSamples[0];
        var lastSample = orderedSamples[^1];
        // The earliest kept sample becomes the new time origin.
        _firstSampleAt = firstSample.Time.UtcDateTime;
        _lastSampleAt = lastSample.Time.UtcDateTime;
        _latestValue = lastSample.Value;
        XAxisLocalTimeOriginTicks = firstSample.Time.LocalDateTime.Ticks;
        UpdateYAxisLimits(lastSample.Value);

        // Elapsed time runs to now, not to the last sample, so a quiet gap appears at the right
        // edge. Because every kept sample is inside the window, this stays at most the window
        // length and the axis starts at 0.
        var elapsedSeconds = Math.Max(0, (now - firstSample.Time).TotalSeconds);
        var windowStartSeconds = Math.Max(0, elapsedSeconds - historyWindowSeconds);
        var currentTimeMinutes = elapsedSeconds / 60;
        var windowStartMinutes = windowStartSeconds / 60;
        var windowEndMinutes = Math.Max(currentTimeMinutes, windowStartMinutes + (1.0 / 60.0));
        XAxisMinLimit = windowStartMinutes;
        XAxisMaxLimit = windowEndMinutes;
        XAxisCustomSeparators = CreateTimeAxisSeparators(windowStartMinutes, windowEndMinutes);
        // Each X value is minutes after the first kept sample, clamped at 0.
        ValueChanges = orderedSamples
            .Select(sample => new ElneRaMath.Vector2Point(
                Math.Max(0, (sample.Time - firstSample.Time).TotalSeconds) / 60,
                sample.Value))
            .Where(point => point.X >= windowStartMinutes)
            .ToArray();
    }

    /// <summary>
    /// A span of 1 minute or less gets only the end mark. A span of 0 to 2.5 gets both ends. A span
    /// of 0 to 5 gets 0, 2.5 and 5.
    /// </summary>
    private static double[] CreateTimeAxisSeparators(double windowStartMinutes, double windowEndMinutes)
    {
        var windowSpanMinutes = windowEndMinutes - windowStartMinutes;
        if (windowSpanMinutes <= 1)
        {
            return [windowEndMinutes];
        }

        if (windowSpanMinutes <= 3)
        {
            return [windowStartMinutes, windowEndMinutes];
        }

        return [windowStartMinutes, windowStartMinutes + (windowSpanMinutes / 2), windowEndMinutes];
    }

    /// <summary>
    /// Uses the same tests as the guards at the top of RecordValue, so batch and live samples are
    /// filtered alike.
    /// </summary>
    private bool IsRecordableValue(double value)
    {
        return !double.IsNaN(value) &&
               !double.IsInfinity(value) &&
               (!IgnoreZeroUntilFirstNonZeroValue || _firstSampleAt.HasValue || Math.Abs(value) >= 0.0001);
    }

    private double ResolveHistoryWindowSeconds()
    {
        return HistoryWindowSeconds > 0 ? HistoryWindowSeconds : DefaultHistoryWindowSeconds;
    }

    private void UpdateYAxisLimits(double latestValue)
    {
        // Without a usable fixed range, limits return to NaN and separators are cleared, which
        // hands scaling back to the chart.
        if (!HasFixedYAxisRange)
        {
            YAxisMinLimit = double.NaN;
            YAxisMaxLimit = double.NaN;
            YAxisCustomSeparators = [];
            return;
        }

        YAxisMinLimit = latestValue - FixedYAxisRange;
        YAxisMaxLimit = latestValue + FixedYAxisRange;
        YAxisCustomSeparators = CreateValueAxisSeparators(latestValue, FixedYAxisRange);
    }

    /// <summary>
    /// With center 20 and range 12, intervalCount is ceil(2.4) = 3, giving 7 separators from 5 to
    /// 35 in steps of 5. The outer separators can lie beyond the 8 to 32 limits.
    /// </summary>
    private static double[] CreateValueAxisSeparators(double centerValue, double range)
    {
        // Math.Max keeps at least one interval on each side, even for tiny ranges.
        var intervalCount = Math.Max(1, (int)Math.Ceiling(range / FixedYAxisSeparatorStep));
        var separators = new double[(intervalCount * 2) + 1];
        var minValue = centerValue - (intervalCount * FixedYAxisSeparatorStep);
        for (var i = 0; i < separators.Length; i++)
        {
            separators[i] = minValue + (FixedYAxisSeparatorStep * i);
        }
        return separators;
    }

    /// <summary>
    /// Invariant culture is tried first, so "1.5" parses in every locale. The current culture is
    /// the fallback, so "1,5" parses where a comma is the decimal mark.
    /// </summary>
    private bool TryParseValue(string raw, out double value)
    {
        if (double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return true;
        }

        return double.TryParse(raw, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
    }

    private void GraphHistoryDisplay_Loaded(object sender, RoutedEventArgs e)
    {
        ChartContentLoaded = true;
        // IsLoaded is true at this point, so the timer starts if the control is active.
        UpdateTimerState();
    }

    private void GraphHistoryDisplay_Unloaded(object sender, RoutedEventArgs e)
    {
        ChartContentLoaded = false;
        StopSampleTimer();
    }

    private void UpdateTimerState()
    {
        // The timer needs both conditions; losing either one stops it.
        if (IsLoaded && IsActive)
        {
            StartSampleTimer();
        }
        else
        {
            StopSampleTimer();
        }
    }

    private void StartSampleTimer()
    {
        _sampleTimer ??= new DispatcherTimer();
        // The interval is read on each start, so a later change to SampleIntervalSeconds takes
        // effect only when the timer restarts.
        _sampleTimer.Interval = TimeSpan.FromSeconds(SampleIntervalSeconds > 0 ? SampleIntervalSeconds : DefaultSampleIntervalSeconds);
        // Detaching before attaching keeps repeated starts from subscribing the handler twice.
        _sampleTimer.Tick -= SampleTimer_Tick;
        _sampleTimer.Tick += SampleTimer_Tick;

        if (!_sampleTimer.IsEnabled)
        {
            _sampleTimer.Start();
        }
    }

    private void StopSampleTimer()
    {
        if (_sampleTimer is null)
        {
            return;
        }

        _sampleTimer.Stop();
        // Detaches the handler so a stopped timer holds no subscription.
        _sampleTimer.Tick -= SampleTimer_Tick;
    }

    private void SampleTimer_Tick(object sender, object e)
    {
        // Ticks do nothing until a reading has been parsed or supplied through SetHistory.
        if (_latestValue.HasValue)
        {
            // Ticks are unforced and share the throttle with text changes, so a tick that arrives
            // just before the interval has passed since a text-driven sample is skipped.
            RecordValue(_latestValue.Value, force: false);
        }
    }
}
