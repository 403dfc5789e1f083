/*
 * Shows a fraction from 0 to 1 as a two-slice LiveCharts donut with a whole-number percentage
 * text, inside a button that can open an optional details panel. Value changes go through
 * RefreshValue into two ObservableValue points, each held by one of the two pie series. Theme and
 * details changes restyle the button, panel, text and slice paints from brushes in the application
 * resources. Loaded sets _isLoaded, reattaches the points and applies value, theme and visibility.
 * Unloaded empties the series and disposes their paints, and theming is skipped until the control
 * is loaded again.
 */
using LiveChartsCore.Defaults;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using SkiaSharp;
using System;

#nullable disable

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class PercentageDisplayControl : UserControl
{
    /// <summary>
    /// One shared empty array is given to both series on unload, so the chart holds no points while
    /// the control is off the tree.
    /// </summary>
    private static readonly ObservableValue[] EmptyValues = Array.Empty<ObservableValue>();

    /// <summary>
    /// The default of NaN means no value yet: RefreshValue shows "-" and a donut that is all
    /// remaining slice.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        nameof(Value),
        typeof(double),
        typeof(PercentageDisplayControl),
        new PropertyMetadata(double.NaN, OnValueChanged));

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        nameof(Title),
        typeof(string),
        typeof(PercentageDisplayControl),
        new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty ThemeProperty = DependencyProperty.Register(
        nameof(Theme),
        typeof(TileDisplayTheme),
        typeof(PercentageDisplayControl),
        new PropertyMetadata(TileDisplayTheme.Main, OnThemeChanged));

    /// <summary>
    /// Details and ShowDetails share one callback, so changing either one rechecks visibility and,
    /// once loaded, reapplies the theme.
    /// </summary>
    public static readonly DependencyProperty DetailsProperty = DependencyProperty.Register(
        nameof(Details),
        typeof(object),
        typeof(PercentageDisplayControl),
        new PropertyMetadata(null, OnDetailsStateChanged));

    public static readonly DependencyProperty ShowDetailsProperty = DependencyProperty.Register(
        nameof(ShowDetails),
        typeof(bool),
        typeof(PercentageDisplayControl),
        new PropertyMetadata(false, OnDetailsStateChanged));

    public static readonly DependencyProperty DetailsOpacityProperty = DependencyProperty.Register(
        nameof(DetailsOpacity),
        typeof(double),
        typeof(PercentageDisplayControl),
        new PropertyMetadata(1d));

    /// <summary>
    /// The value and remaining slices always sum to 1, so the donut splits its circle in proportion
    /// to the value.
    /// </summary>
    private readonly PieSeries<ObservableValue> _valueSeries;
    private readonly PieSeries<ObservableValue> _remainingSeries;
    /// <summary>
    /// Starting at 0 and 1 draws an empty donut before any Value is applied.
    /// </summary>
    private readonly ObservableValue _valuePoint = new(0);
    private readonly ObservableValue _remainingPoint = new(1);
    private bool _isLoaded;

    public PercentageDisplayControl()
    {
        _valueSeries = CreatePieSeries(_valuePoint);
        _remainingSeries = CreatePieSeries(_remainingPoint);
        // Series is filled before InitializeComponent, so it is already set when the XAML is
        // loaded.
        Series = [_valueSeries, _remainingSeries];

        InitializeComponent();

        Loaded += PercentageDisplayControl_Loaded;
        Unloaded += PercentageDisplayControl_Unloaded;
    }

    public LiveChartsCore.ISeries[] Series { get; }

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public TileDisplayTheme Theme
    {
        get => (TileDisplayTheme)GetValue(ThemeProperty);
        set => SetValue(ThemeProperty, value);
    }

    public object Details
    {
        get => GetValue(DetailsProperty);
        set => SetValue(DetailsProperty, value);
    }

    public bool ShowDetails
    {
        get => (bool)GetValue(ShowDetailsProperty);
        set => SetValue(ShowDetailsProperty, value);
    }

    public double DetailsOpacity
    {
        get => (double)GetValue(DetailsOpacityProperty);
        set => SetValue(DetailsOpacityProperty, value);
    }

    private static PieSeries<ObservableValue> CreatePieSeries(ObservableValue value)
    {
        // Each series is a thin ring with no hover, labels or stroke; its Fill stays unset until
        // SetBrushes creates one.
        return new PieSeries<ObservableValue>
        {
            Values = [value],
            InnerRadius = 58,
            MaxRadialColumnWidth = 3,
            HoverPushout = 0,
            IsHoverable = false,
            DataLabelsSize = 0,
            Stroke = null
        };
    }

    private void PercentageDisplayControl_Loaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = true;
        // Removing the handler before adding it keeps repeated Loaded events from attaching it
        // twice.
        ActualThemeChanged -= PercentageDisplayControl_ActualThemeChanged;
        ActualThemeChanged += PercentageDisplayControl_ActualThemeChanged;
        // Unloaded emptied the series, so the points must be reattached before the control is
        // shown again.
        RestoreChartValues();
        RefreshValue();
        SetTheme();
        RefreshDetailsVisibility();
    }

    private void PercentageDisplayControl_Unloaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = false;
        ActualThemeChanged -= PercentageDisplayControl_ActualThemeChanged;
        // Fills and strokes stay null after this until SetTheme runs on the next load.
        ClearChartState();
    }

    private void PercentageDisplayControl_ActualThemeChanged(FrameworkElement sender, object args)
    {
        SetTheme();
    }

    /// <summary>
    /// Runs even when unloaded, because RefreshValue only updates the points and the text.
    /// </summary>
    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((PercentageDisplayControl)d).RefreshValue();
    }

    private static void OnThemeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (PercentageDisplayControl)d;
        if (control._isLoaded)
        {
            control.SetTheme();
        }
    }

    private static void OnDetailsStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (PercentageDisplayControl)d;
        if (control._isLoaded)
        {
            control.SetTheme();
        }

        control.RefreshDetailsVisibility();
    }

    private void RestoreChartValues()
    {
        _valueSeries.Values = [_valuePoint];
        _remainingSeries.Values = [_remainingPoint];
    }

    private void ClearChartState()
    {
        _valueSeries.Values = EmptyValues;
        _remainingSeries.Values = EmptyValues;

        DisposePaint(_valueSeries.Fill);
        DisposePaint(_remainingSeries.Fill);
        DisposePaint(_valueSeries.Stroke);
        DisposePaint(_remainingSeries.Stroke);

        _valueSeries.Fill = null;
        _remainingSeries.Fill = null;
        _valueSeries.Stroke = null;
        _remainingSeries.Stroke = null;
    }

    private void DisplayButton_Click(object sender, RoutedEventArgs e)
    {
        // Clicks do nothing when there are no visible details to toggle.
        if (!HasVisibleDetails())
        {
            return;
        }

        ShowDetails = !ShowDetails;
    }

    private void RefreshValue()
    {
        // Returns early while the named XAML elements are not created yet, for example during
        // InitializeComponent.
        if (_valuePoint is null || _remainingPoint is null || ValueText is null)
        {
            return;
        }

        if (double.IsNaN(Value) || double.IsInfinity(Value))
        {
            _valuePoint.Value = 0;
            _remainingPoint.Value = 1;
            ValueText.Text = "-";
            return;
        }

        // With Value 0.456, the points become 0.456 and 0.544 and the text is "46". A value of 1.3
        // clamps to 1 and shows "100".
        var normalizedValue = Math.Clamp(Value, 0, 1);
        _valuePoint.Value = normalizedValue;
        _remainingPoint.Value = 1 - normalizedValue;
        ValueText.Text = (normalizedValue * 100).ToString("0");
    }

    private void RefreshDetailsVisibility()
    {
        if (DetailsContainer is null)
        {
            return;
        }

        var shouldShowDetails = HasVisibleDetails() && ShowDetails;
        DetailsContainer.Visibility = shouldShowDetails ? Visibility.Visible : Visibility.Collapsed;
        // While details are open, the button's lower corners are squared and its bottom border
        // removed. The container omits its top border, so the two join as one card.
        DisplayButton.CornerRadius = shouldShowDetails ? new CornerRadius(8, 8, 0, 0) : new CornerRadius(8);
        DisplayButton.BorderThickness = shouldShowDetails
            ? new Thickness(BorderThickness.Left, BorderThickness.Top, BorderThickness.Right, 0)
            : new Thickness(BorderThickness.Left, BorderThickness.Top, BorderThickness.Right, BorderThickness.Bottom);
        DetailsContainer.BorderThickness = new Thickness(BorderThickness.Left, 0, BorderThickness.Right, BorderThickness.Bottom);
        ApplyDisplayButtonStyle();
    }

    private bool HasVisibleDetails()
    {
        // Details counts as visible when it is non-null and is either not a UIElement or a
        // UIElement set to Visible.
        return Details is not null && (Details is not UIElement element || element.Visibility == Visibility.Visible);
    }

    private void SetTheme()
    {
        // Theme changes made before loading are skipped here; the Loaded handler applies the
        // current Theme later.
        if (!_isLoaded || DisplayButton is null)
        {
            return;
        }

        if (Theme == TileDisplayTheme.Main)
        {
            SetBrushes("ThemeActionColorBrush", "SystemControlHighlightAccentBrush", "ThemeBackground1Brush", "ThemeBackground1BorderBrush");
        }
        else if (Theme == TileDisplayTheme.Neutral)
        {
            SetBrushes("ThemeAltBackgroundColorBrush", "ThemeAltColorBrush", "ThemeBackground1Brush", "ThemeBackground1BorderBrush");
        }
        else if (Theme == TileDisplayTheme.Success)
        {
            SetBrushes("ThemeSuccessBackgroundColorBrush", "ThemeSuccessColorBrush", "ThemeBackground1Brush", "ThemeBackground1BorderBrush");
        }
        else if (Theme == TileDisplayTheme.Error)
        {
            SetBrushes("ThemeErrorBackgroundColorBrush", "ThemeErrorColorBrush", "ThemeBackground1Brush", "ThemeBackground1BorderBrush");
        }
        else if (Theme == TileDisplayTheme.Transparent)
        {
            // A null accent makes SetBrushes fall back to TextFillColorPrimaryBrush, and then to
            // the highlight brush.
            SetBrushes("ThemeTransparentColorBrush", null, "ThemeTransparentColorBrush", "ThemeTransparentColorBrush");
        }
    }

    private void SetBrushes(string highlight, string accent, string background, string border)
    {
        // A missing highlight, background or border resource falls back to a transparent brush.
        var highlightBrush = GetBrush(highlight) ?? new SolidColorBrush(Colors.Transparent);
        var accentBrush = GetBrush(accent) ?? GetBrush("TextFillColorPrimaryBrush") ?? highlightBrush;
        var backgroundBrush = GetBrush(background) ?? new SolidColorBrush(Colors.Transparent);
        var borderBrush = GetBrush(border) ?? new SolidColorBrush(Colors.Transparent);

        // Chained assignment gives the button and the details container the same background and
        // border.
        DisplayButton.Background = DetailsContainer.Background = backgroundBrush;
        DisplayButton.BorderBrush = DetailsContainer.BorderBrush = borderBrush;
        ValueText.Foreground = accentBrush;
        // The circle behind the donut uses the highlight color at alpha 70 out of 255.
        CircleBackground.Fill = CreateAlphaBrush(highlightBrush, 70);

        // Each call creates new SolidColorPaint objects, so the previous ones are disposed before
        // they are replaced.
        DisposePaint(_valueSeries.Fill);
        DisposePaint(_remainingSeries.Fill);
        _valueSeries.Fill = new SolidColorPaint(ToSKColor(accentBrush));
        // The remaining slice uses the same alpha-70 highlight tint as the circle background.
        _remainingSeries.Fill = new SolidColorPaint(ToSKColor(highlightBrush, 70));
        ApplyDisplayButtonStyle();
    }

    private void ApplyDisplayButtonStyle()
    {
        // The no-hover style is used while details are open; otherwise the normal transparent
        // style applies.
        var styleName = HasVisibleDetails() && ShowDetails
            ? "NoHoverTransparentButtonStyle"
            : "TransparentButtonStyle";

        // If the style resource is missing or is not a Style, the button keeps its current style.
        if (Application.Current?.Resources.TryGetValue(styleName, out var style) == true &&
            style is Style buttonStyle)
        {
            DisplayButton.Style = buttonStyle;
        }
    }

    private static SolidColorBrush CreateAlphaBrush(SolidColorBrush source, byte alpha)
    {
        var color = source.Color;
        return new SolidColorBrush(global::Windows.UI.Color.FromArgb(alpha, color.R, color.G, color.B));
    }

    private static SKColor ToSKColor(SolidColorBrush brush, byte? alpha = null)
    {
        var color = brush.Color;
        // A given alpha replaces the brush's own alpha; without one, the brush's alpha is kept.
        return new SKColor(color.R, color.G, color.B, alpha ?? color.A);
    }

    private static SolidColorBrush GetBrush(string brushName)
    {
        if (string.IsNullOrWhiteSpace(brushName))
        {
            return null;
        }

        // Returns null for a blank name, a missing Application, a missing key, or a resource that
        // is not a SolidColorBrush.
        return Application.Current?.Resources.TryGetValue(brushName, out var brush) == true
            ? brush as SolidColorBrush
            : null;
    }

    /// <summary>
    /// Takes object, so null paints and non-disposable paints are ignored.
    /// </summary>
    private static void DisposePaint(object paint)
    {
        if (paint is IDisposable disposablePaint)
        {
            disposablePaint.Dispose();
        }
    }
}
