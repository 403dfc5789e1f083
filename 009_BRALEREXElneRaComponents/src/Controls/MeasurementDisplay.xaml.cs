/*
 * A WinUI user control that shows one measurement record as a tile. Dependency properties hold the
 * record and the appearance settings, and all of them share one change callback that refreshes the
 * compiled bindings. That refresh makes the read-only display properties recompute from the
 * current record. They turn nullable record fields into text, giving an empty string for missing
 * data, and build waveform and trigger-point arrays for a graph, falling back to empty arrays when
 * data is missing or the conversion throws.
 */
using System;
using System.Globalization;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Http.Extensions;
using BRALEREX.ElneRa.Http.TaggedHardware;
using Vector2Point = BRALEREX.ElneRa.Maths.ElneRaMath.Vector2Point;
using BRALEREX.ElneRa.Shared.Diagnostics;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class MeasurementDisplay : UserControl
{
    /// <summary>
    /// Registers this instance with LiveInstanceTracker under the class name when the control is
    /// constructed; keeping the token in a field ties it to the control's lifetime.
    /// </summary>
    private readonly LiveInstanceTracker.LiveInstanceToken _liveToken = LiveInstanceTracker.Track(nameof(MeasurementDisplay));

    /// <summary>
    /// Defaults to null, so every display property has to handle a missing record.
    /// </summary>
    public static readonly DependencyProperty MeasurementProperty =
        DependencyProperty.Register(
            nameof(Measurement),
            typeof(MeasurementRecordReadDto),
            typeof(MeasurementDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(
            nameof(Title),
            typeof(string),
            typeof(MeasurementDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public static readonly DependencyProperty SubtitleProperty =
        DependencyProperty.Register(
            nameof(Subtitle),
            typeof(string),
            typeof(MeasurementDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public static readonly DependencyProperty LabelProperty =
        DependencyProperty.Register(
            nameof(Label),
            typeof(string),
            typeof(MeasurementDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    /// <summary>
    /// Defaults to an empty string, while the other string properties default to null.
    /// </summary>
    public static readonly DependencyProperty ImageProperty =
        DependencyProperty.Register(
            nameof(Image),
            typeof(string),
            typeof(MeasurementDisplay),
            new PropertyMetadata(string.Empty, OnDisplayPropertyChanged));

    public static readonly DependencyProperty ThemeProperty =
        DependencyProperty.Register(
            nameof(Theme),
            typeof(TileDisplayTheme),
            typeof(MeasurementDisplay),
            new PropertyMetadata(TileDisplayTheme.Main, OnDisplayPropertyChanged));

    /// <summary>
    /// Registered through nameof(ShowDetailsChrevron), so the registered name follows the CLR
    /// property's spelling rather than the field's, and XAML must use that spelling.
    /// </summary>
    public static readonly DependencyProperty ShowDetailsChevronProperty =
        DependencyProperty.Register(
            nameof(ShowDetailsChrevron),
            typeof(bool),
            typeof(MeasurementDisplay),
            new PropertyMetadata(true, OnDisplayPropertyChanged));

    public static readonly DependencyProperty TileMinWidthProperty =
        DependencyProperty.Register(
            nameof(TileMinWidth),
            typeof(double),
            typeof(MeasurementDisplay),
            new PropertyMetadata(0d, OnDisplayPropertyChanged));

    /// <summary>
    /// A default of 54 gives the title area a floor; the maximum below defaults to positive
    /// infinity, meaning no upper limit.
    /// </summary>
    public static readonly DependencyProperty MinTitleHeightProperty =
        DependencyProperty.Register(
            nameof(MinTitleHeight),
            typeof(double),
            typeof(MeasurementDisplay),
            new PropertyMetadata(54d, OnDisplayPropertyChanged));

    public static readonly DependencyProperty MaxTitleHeightProperty =
        DependencyProperty.Register(
            nameof(MaxTitleHeight),
            typeof(double),
            typeof(MeasurementDisplay),
            new PropertyMetadata(double.PositiveInfinity, OnDisplayPropertyChanged));

    public static readonly DependencyProperty DetailsPaddingProperty =
        DependencyProperty.Register(
            nameof(DetailsPadding),
            typeof(Thickness),
            typeof(MeasurementDisplay),
            new PropertyMetadata(new Thickness(0), OnDisplayPropertyChanged));

    public MeasurementDisplay()
    {
        // Must run before any property change reaches OnDisplayPropertyChanged, because Bindings
        // is created by the generated component code.
        InitializeComponent();
    }

    public MeasurementRecordReadDto Measurement
    {
        get => (MeasurementRecordReadDto)GetValue(MeasurementProperty);
        set => SetValue(MeasurementProperty, value);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Subtitle
    {
        get => (string)GetValue(SubtitleProperty);
        set => SetValue(SubtitleProperty, value);
    }

    public string Label
    {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public string Image
    {
        get => (string)GetValue(ImageProperty);
        set => SetValue(ImageProperty, value);
    }

    public TileDisplayTheme Theme
    {
        get => (TileDisplayTheme)GetValue(ThemeProperty);
        set => SetValue(ThemeProperty, value);
    }

    public bool ShowDetailsChrevron
    {
        get => (bool)GetValue(ShowDetailsChevronProperty);
        set => SetValue(ShowDetailsChevronProperty, value);
    }

    public double TileMinWidth
    {
        get => (double)GetValue(TileMinWidthProperty);
        set => SetValue(TileMinWidthProperty, value);
    }

    public double MinTitleHeight
    {
        get => (double)GetValue(MinTitleHeightProperty);
        set => SetValue(MinTitleHeightProperty, value);
    }

    public double MaxTitleHeight
    {
        get => (double)GetValue(MaxTitleHeightProperty);
        set => SetValue(MaxTitleHeightProperty, value);
    }

    public Thickness DetailsPadding
    {
        get => (Thickness)GetValue(DetailsPaddingProperty);
        set => SetValue(DetailsPaddingProperty, value);
    }

    /// <summary>
    /// A non-blank Title wins. Otherwise the record type picks the text: with Title null and Type
    /// Elongation the result is the elongation string. A null Measurement makes the switch input
    /// null, which falls to the discard arm and yields the generic measurement text.
    /// </summary>
    public string DisplayTitle =>
        string.IsNullOrWhiteSpace(Title)
            ? Measurement?.Type switch
            {
                MeasurementType.Reference => Strings.common_reference_measurement,
                MeasurementType.Elongation => Strings.common_elongation_measurement,
                _ => Strings.common_measurement
            }
            : Title;

    /// <summary>
    /// Shows the normalized result to two decimals, or an empty string when either Measurement or
    /// Normalized is missing.
    /// </summary>
    public string ResultDisplay => FormatDouble(Measurement?.Normalized?.ResultMm, 2);

    public string MeasuredAtDisplay => FormatDateTime(Measurement?.MeasuredAt);

    public string MeasuredByDisplay => Measurement?.MeasuredBy ?? string.Empty;

    public string TemperatureDisplay => FormatDouble(Measurement?.ReadingData?.TemperatureC, 1);

    public string TimeOfFlightDisplay => FormatDouble(Measurement?.ReadingData?.TimeOfFlightNs, 1);

    public string QualityDisplay => FormatPercent(Measurement?.ReadingData?.Quality?.Value);

    public string CalibrationIdDisplay => Measurement?.CalibrationId ?? string.Empty;

    public string SensorIdDisplay => Measurement?.SensorId ?? string.Empty;

    public string DeviceIdDisplay => Measurement?.DeviceId ?? string.Empty;

    public string CommentDisplay => Measurement?.Comment ?? string.Empty;

    public Vector2Point[] GraphData => CreateGraphData(Measurement);

    public Vector2Point[] TriggerPoint => CreateTriggerPoint(Measurement);

    /// <summary>
    /// Uses an offset of 0 when the normalized block is absent, so ZeroX can still be computed from
    /// the reading data alone.
    /// </summary>
    public double ZeroX => MultiMaxHelpers.GetZeroX(Measurement?.ReadingData, Measurement?.Normalized?.OffsetMm ?? 0);

    /// <summary>
    /// Shared by every dependency property. Bindings.Update re-evaluates all compiled bindings,
    /// which is how the computed properties above get refreshed even though none of them raises a
    /// change notification.
    /// </summary>
    private static void OnDisplayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((MeasurementDisplay)d).Bindings.Update();
    }

    private static Vector2Point[] CreateGraphData(MeasurementRecordReadDto? measurement)
    {
        // The graph needs both the raw graph and the reading settings; if either is null, an empty
        // array is bound instead.
        if (measurement?.ReadingData?.Graph == null || measurement.ReadingData.Settings == null)
        {
            return Array.Empty<Vector2Point>();
        }

        try
        {
            // A null result from the extension is also turned into an empty array, so the bound
            // graph never receives null.
            return measurement.GetWaveformOffsetAdjusted(0) ?? Array.Empty<Vector2Point>();
        }
        catch
        {
            // Any exception during conversion is swallowed here, so malformed reading data shows
            // an empty graph instead of failing the binding update.
            return Array.Empty<Vector2Point>();
        }
    }

    private static Vector2Point[] CreateTriggerPoint(MeasurementRecordReadDto? measurement)
    {
        // Unlike the waveform, this check requires the normalized block rather than the settings,
        // because the trigger point is taken from normalized data.
        if (measurement?.ReadingData?.Graph == null || measurement.Normalized == null)
        {
            return Array.Empty<Vector2Point>();
        }

        try
        {
            return measurement.GetTriggerPointOffsetAdjusted() ?? Array.Empty<Vector2Point>();
        }
        catch
        {
            return Array.Empty<Vector2Point>();
        }
    }

    private static string FormatDouble(double? value, int digits)
    {
        // Null gives an empty string, so missing fields render blank instead of showing zero.
        return value.HasValue ? NumberDisplayFormat.Format(value.Value, digits) : string.Empty;
    }

    private static string FormatPercent(double? value)
    {
        // Treats the value as a fraction and shows whole percent with invariant formatting: 0.923
        // becomes 92.3 and then "92%".
        return value.HasValue ? (value.Value * 100).ToString("F0", CultureInfo.InvariantCulture) + "%" : string.Empty;
    }

    private static string FormatDateTime(DateTimeOffset? value)
    {
        // The default DateTimeOffset is treated the same as null, so an unset timestamp shows as
        // blank rather than as the minimum date.
        if (value == null || value == default(DateTimeOffset))
        {
            return string.Empty;
        }

        // Converts to the machine's local time before formatting. The quoted slashes keep '/' as
        // the separator whatever the current culture's date separator is, and HH gives a 24-hour
        // clock.
        return value.Value.ToLocalTime().ToString("dd'/'MM'/'yyyy HH:mm:ss", CultureInfo.CurrentCulture);
    }
}
