/*
 * Shows one sensor calibration reading as a WinUI tile, with display text, a waveform graph and
 * trigger points taken from a calibration DTO. All twelve dependency properties share one change
 * callback that refreshes the control's compiled bindings. That refresh makes the read-only
 * computed properties be read again, since they raise no change notifications of their own.
 * Missing data becomes empty strings, a dash for the offset result, or empty point arrays, so the
 * bound UI never receives null from these helpers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class CalibrationDisplay
{
    /// <summary>
    /// The source DTO for every computed display property; it defaults to null, which leaves all
    /// derived text empty.
    /// </summary>
    public static readonly DependencyProperty CalibrationProperty =
        DependencyProperty.Register(
            nameof(Calibration),
            typeof(CalibrationReadDto),
            typeof(CalibrationDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(
            nameof(Title),
            typeof(string),
            typeof(CalibrationDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public static readonly DependencyProperty SubtitleProperty =
        DependencyProperty.Register(
            nameof(Subtitle),
            typeof(string),
            typeof(CalibrationDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public static readonly DependencyProperty LabelProperty =
        DependencyProperty.Register(
            nameof(Label),
            typeof(string),
            typeof(CalibrationDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    /// <summary>
    /// Unless a caller sets another image, the tile uses this file name.
    /// </summary>
    public static readonly DependencyProperty ImageProperty =
        DependencyProperty.Register(
            nameof(Image),
            typeof(string),
            typeof(CalibrationDisplay),
            new PropertyMetadata("scan-sensor-new-icon.svg", OnDisplayPropertyChanged));

    public static readonly DependencyProperty ThemeProperty =
        DependencyProperty.Register(
            nameof(Theme),
            typeof(TileDisplayTheme),
            typeof(CalibrationDisplay),
            new PropertyMetadata(TileDisplayTheme.Main, OnDisplayPropertyChanged));

    public static readonly DependencyProperty ShowDetailsChevronProperty =
        DependencyProperty.Register(
            nameof(ShowDetailsChrevron),
            typeof(bool),
            typeof(CalibrationDisplay),
            new PropertyMetadata(true, OnDisplayPropertyChanged));

    public static readonly DependencyProperty TileMinWidthProperty =
        DependencyProperty.Register(
            nameof(TileMinWidth),
            typeof(double),
            typeof(CalibrationDisplay),
            new PropertyMetadata(0d, OnDisplayPropertyChanged));

    public static readonly DependencyProperty MinTitleHeightProperty =
        DependencyProperty.Register(
            nameof(MinTitleHeight),
            typeof(double),
            typeof(CalibrationDisplay),
            new PropertyMetadata(54d, OnDisplayPropertyChanged));

    /// <summary>
    /// Positive infinity means the title height has no upper bound until a value is set.
    /// </summary>
    public static readonly DependencyProperty MaxTitleHeightProperty =
        DependencyProperty.Register(
            nameof(MaxTitleHeight),
            typeof(double),
            typeof(CalibrationDisplay),
            new PropertyMetadata(double.PositiveInfinity, OnDisplayPropertyChanged));

    public static readonly DependencyProperty DetailsPaddingProperty =
        DependencyProperty.Register(
            nameof(DetailsPadding),
            typeof(Thickness),
            typeof(CalibrationDisplay),
            new PropertyMetadata(new Thickness(0), OnDisplayPropertyChanged));

    /// <summary>
    /// Used only by ResultDisplay, together with Calibration, to turn the measured offset into
    /// millimetres.
    /// </summary>
    public static readonly DependencyProperty CalibrationMaterialFactorsProperty =
        DependencyProperty.Register(
            nameof(CalibrationMaterialFactors),
            typeof(MaterialFactors),
            typeof(CalibrationDisplay),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public CalibrationDisplay()
    {
        InitializeComponent();
    }

    public CalibrationReadDto? Calibration
    {
        get => (CalibrationReadDto?)GetValue(CalibrationProperty);
        set => SetValue(CalibrationProperty, value);
    }

    public string? Title
    {
        get => (string?)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string? Subtitle
    {
        get => (string?)GetValue(SubtitleProperty);
        set => SetValue(SubtitleProperty, value);
    }

    public string? Label
    {
        get => (string?)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public string? Image
    {
        get => (string?)GetValue(ImageProperty);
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

    public MaterialFactors? CalibrationMaterialFactors
    {
        get => (MaterialFactors?)GetValue(CalibrationMaterialFactorsProperty);
        set => SetValue(CalibrationMaterialFactorsProperty, value);
    }

    /// <summary>
    /// Falls back to the localized title when Title is null, empty or whitespace only.
    /// </summary>
    public string DisplayTitle => string.IsNullOrWhiteSpace(Title)
        ? Strings.sensor_calibration_title
        : Title;

    public string ResultDisplay
    {
        get
        {
            // OffsetMillimeters returns a nullable value: null becomes an em dash, and any number
            // is formatted to 3 digits.
            var offsetMm = CalibrationDisplayFormat.OffsetMillimeters(Calibration, CalibrationMaterialFactors);
            return offsetMm is { } value
                ? NumberDisplayFormat.Format(value, 3)
                : "—";
        }
    }

    /// <summary>
    /// Empty when Calibration, Normalized or ResultTofNs is null, because each step of the chain is
    /// null-conditional.
    /// </summary>
    public string OffsetTimeDisplay => FormatDouble(Calibration?.Normalized?.ResultTofNs, 3);

    public string MeasuredAtDisplay => FormatDateTime(Calibration?.MeasuredAt);

    public string MeasuredByDisplay => Calibration?.MeasuredBy ?? string.Empty;

    public string TemperatureDisplay => FormatDouble(Calibration?.ReadingData?.TemperatureC, 1);

    public string TimeOfFlightDisplay => FormatDouble(Calibration?.ReadingData?.TimeOfFlightNs, 1);

    /// <summary>
    /// Quality is read as a fraction and shown as a whole percentage, for example 0.873 becomes
    /// "87%".
    /// </summary>
    public string QualityDisplay => FormatPercent(Calibration?.ReadingData?.Quality?.Value);

    public string CalibrationRodIdDisplay => Calibration?.CalibrationRodId ?? string.Empty;

    public string SensorIdDisplay => Calibration?.SensorId ?? string.Empty;

    public string DeviceIdDisplay => Calibration?.DeviceId ?? string.Empty;

    /// <summary>
    /// Computed again on every read, so the waveform is decoded each time the bindings update.
    /// </summary>
    public ElneRaMath.Vector2Point[]? GraphData => CreateGraphData(Calibration);

    public ElneRaMath.Vector2Point[]? TriggerPoint => CreateTriggerPoint(Calibration);

    /// <summary>
    /// Passes the reading data, which is null when Calibration or ReadingData is null, and 0 as the
    /// second argument.
    /// </summary>
    public double ZeroX => MultiMaxHelpers.GetZeroX(Calibration?.ReadingData, 0d);

    /// <summary>
    /// Called for a change to any of the twelve properties, and it re-evaluates every binding in
    /// the control. Default values given at registration do not raise this callback.
    /// </summary>
    private static void OnDisplayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((CalibrationDisplay)d).Bindings.Update();
    }

    /// <summary>
    /// Returns an empty array rather than null whenever the graph, the device settings or the
    /// base64 waveform is missing. Delay and range come from the same reading's settings, so the
    /// decoded points follow that reading's window.
    /// </summary>
    private static ElneRaMath.Vector2Point[]? CreateGraphData(CalibrationReadDto? calibration)
    {
        GraphDto? graph = calibration?.ReadingData?.Graph;
        DeviceSettingsDto? settings = calibration?.ReadingData?.Settings;
        if (graph is null || settings is null || string.IsNullOrWhiteSpace(graph.WaveformGraphBase64))
        {
            return Array.Empty<ElneRaMath.Vector2Point>();
        }

        try
        {
            // A null result from the decoder is also turned into an empty array.
            return ElneRaMath.CalculateWaveForm(
                       graph.WaveformGraphBase64,
                       settings.DelayMm,
                       settings.RangeMm,
                       0d)
                   ?? Array.Empty<ElneRaMath.Vector2Point>();
        }
        catch
        {
            return Array.Empty<ElneRaMath.Vector2Point>();
        }
    }

    /// <summary>
    /// Needs both trigger ends: if either TriggerStart or TriggerEnd is missing, the result is an
    /// empty array, not a single point.
    /// </summary>
    private static ElneRaMath.Vector2Point[]? CreateTriggerPoint(CalibrationReadDto? calibration)
    {
        GraphDto? graph = calibration?.ReadingData?.Graph;
        if (graph?.TriggerStart is null || graph.TriggerEnd is null)
        {
            return Array.Empty<ElneRaMath.Vector2Point>();
        }

        // Always two points, start first and then end, copied coordinate by coordinate from the
        // graph DTO.
        return new[]
        {
            new ElneRaMath.Vector2Point(graph.TriggerStart.X, graph.TriggerStart.Y),
            new ElneRaMath.Vector2Point(graph.TriggerEnd.X, graph.TriggerEnd.Y)
        };
    }

    /// <summary>
    /// Null becomes an empty string; otherwise the value is formatted to the given number of
    /// digits.
    /// </summary>
    private static string FormatDouble(double? value, int digits)
    {
        return value is null ? string.Empty : NumberDisplayFormat.Format(value.Value, digits);
    }

    private static string FormatPercent(double? value)
    {
        // Invariant culture with "F0" rounds to a whole number and keeps the digits free of
        // culture-specific separators before the percent sign is added.
        return value is null
            ? string.Empty
            : (value.Value * 100d).ToString("F0", System.Globalization.CultureInfo.InvariantCulture) + "%";
    }

    private static string FormatDateTime(DateTimeOffset? value)
    {
        // The default DateTimeOffset counts as missing. Any other value is shown in local time,
        // and the quoted slashes keep "/" as the date separator in every culture, for example
        // 05/03/2024 14:07:09.
        return value is null || value.Value == default
            ? string.Empty
            : value.Value.ToLocalTime().ToString("dd'/'MM'/'yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
    }
}
