/*
 * Shows a progress bar with an optional image, title, description and a status pill, deriving a
 * 0–1 ratio from Value and MaxValue. Construction, changes to Value or MaxValue, and theme changes
 * while loaded all go through RefreshProgressState. It recomputes the ratio, resizes the fill and
 * recolours the parts for the Waiting, Active or Done state. The cached ratio is shared with the
 * size-change handler, so the fill can be rescaled without recomputing it. Brushes are looked up
 * by key in the application resources, with fallbacks when a key is missing.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class ProgressControl : UserControl
{
    /// <summary>
    /// The text keeps a left gap of 16 only when an image is shown; the right gap of 16 stays
    /// either way.
    /// </summary>
    private static readonly Thickness TextMarginWithImage = new(16, 0, 16, 0);
    private static readonly Thickness TextMarginWithoutImage = new(0, 0, 16, 0);

    public static readonly DependencyProperty ImageProperty =
        DependencyProperty.Register(
            nameof(Image),
            typeof(string),
            typeof(ProgressControl),
            new PropertyMetadata(null, OnImageChanged));

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(
            nameof(Title),
            typeof(object),
            typeof(ProgressControl),
            new PropertyMetadata(null));

    public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register(
            nameof(Description),
            typeof(object),
            typeof(ProgressControl),
            new PropertyMetadata(null));

    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(
            nameof(Value),
            typeof(double),
            typeof(ProgressControl),
            new PropertyMetadata(0d, OnProgressValueChanged));

    /// <summary>
    /// Defaults to 100, so a bare Value reads as a percentage; changing it refreshes the control
    /// the same way a Value change does.
    /// </summary>
    public static readonly DependencyProperty MaxValueProperty =
        DependencyProperty.Register(
            nameof(MaxValue),
            typeof(double),
            typeof(ProgressControl),
            new PropertyMetadata(100d, OnProgressValueChanged));

    /// <summary>
    /// Last result of CalculateProgressRatio, always within 0 to 1; ApplyProgressWidth reuses it
    /// when only the track size changes.
    /// </summary>
    private double _progressRatio;

    public ProgressControl()
    {
        InitializeComponent();
        // Theme tracking is attached on Loaded and detached on Unloaded, so the theme handler only
        // runs while the control is loaded.
        Loaded += ProgressControl_Loaded;
        Unloaded += ProgressControl_Unloaded;
        // Applies the defaults right away; each refresh method returns early if a part it needs is
        // still null.
        RefreshImageSpacing();
        RefreshProgressState();
    }

    public string? Image
    {
        get => (string?)GetValue(ImageProperty);
        set => SetValue(ImageProperty, value);
    }

    public object? Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public object? Description
    {
        get => GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public double MaxValue
    {
        get => (double)GetValue(MaxValueProperty);
        set => SetValue(MaxValueProperty, value);
    }

    private void ProgressControl_Loaded(object sender, RoutedEventArgs e)
    {
        // Removing the handler before adding it keeps a single subscription if Loaded fires more
        // than once.
        ActualThemeChanged -= ProgressControl_ActualThemeChanged;
        ActualThemeChanged += ProgressControl_ActualThemeChanged;
        // Refreshes again on load, since the theme brushes and the track width may differ from
        // those at construction.
        RefreshProgressState();
    }

    private void ProgressControl_Unloaded(object sender, RoutedEventArgs e)
    {
        ActualThemeChanged -= ProgressControl_ActualThemeChanged;
    }

    private void ProgressControl_ActualThemeChanged(FrameworkElement sender, object args)
    {
        RefreshProgressState();
    }

    private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ProgressControl)d).RefreshImageSpacing();
    }

    private static void OnProgressValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ProgressControl)d).RefreshProgressState();
    }

    /// <summary>
    /// The fill width is proportional to the container width, so a resize must rescale it using the
    /// cached ratio.
    /// </summary>
    private void ProgressTrackContainer_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        ApplyProgressWidth();
    }

    private void RefreshImageSpacing()
    {
        if (TextContainer is null)
        {
            return;
        }

        // An image string that is null, empty or whitespace counts as no image.
        TextContainer.Margin = string.IsNullOrWhiteSpace(Image)
            ? TextMarginWithoutImage
            : TextMarginWithImage;
    }

    private void RefreshProgressState()
    {
        _progressRatio = CalculateProgressRatio();
        ApplyProgressWidth();
        ApplyState(GetState(_progressRatio));
    }

    private double CalculateProgressRatio()
    {
        // A NaN, infinite or non-positive MaxValue, or a NaN or infinite Value, gives 0 instead of
        // a division result. Otherwise, for example, Value 150 with MaxValue 100 gives 1.5, which
        // is clamped to 1, and Value -5 is clamped to 0.
        if (!IsValidNumber(MaxValue) || MaxValue <= 0 || !IsValidNumber(Value))
        {
            return 0;
        }

        return Math.Clamp(Value / MaxValue, 0, 1);
    }

    private static bool IsValidNumber(double value)
    {
        return !double.IsNaN(value) && !double.IsInfinity(value);
    }

    /// <summary>
    /// A ratio of 0 is Waiting, 1 is Done, and anything between is Active; for example, Value 40
    /// with MaxValue 100 gives 0.4, which is Active.
    /// </summary>
    private static ProgressState GetState(double progressRatio)
    {
        if (progressRatio <= 0)
        {
            return ProgressState.Waiting;
        }

        if (progressRatio >= 1)
        {
            return ProgressState.Done;
        }

        return ProgressState.Active;
    }

    private void ApplyProgressWidth()
    {
        if (ProgressTrackContainer is null || ProgressFill is null)
        {
            return;
        }

        var trackWidth = ProgressTrackContainer.ActualWidth;
        // Example: a 300-wide track at ratio 0.4 gets a 120-wide fill; a zero or invalid track
        // width, as before layout, gives 0.
        ProgressFill.Width = IsValidNumber(trackWidth) && trackWidth > 0
            ? trackWidth * _progressRatio
            : 0;
    }

    private void ApplyState(ProgressState state)
    {
        // Recolouring is skipped until every styled part exists.
        if (ImageContainer is null ||
            ImageRender is null || ProgressFill is null
            || ProgressTrack is null || StatusPill is null || StatusText is null)
        {
            return;
        }

        var resources = GetStateResources(state);
        // A missing background key falls back to transparent; the accent falls back to the primary
        // text brush, then to the pill background.
        var pillBackground = GetBrush(resources.BackgroundBrushKey)
                             ?? new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        var accentBrush = GetBrush(resources.ForegroundBrushKey)
                          ?? GetBrush("TextFillColorPrimaryBrush")
                          ?? pillBackground;

        ImageContainer.Background = pillBackground;
        ImageRender.Foreground = accentBrush;
        ProgressFill.Background = accentBrush;
        // A new track brush is built on each call because its alpha depends on the current theme.
        ProgressTrack.Background = CreateProgressTrackBrush();
        StatusPill.Background = pillBackground;
        StatusText.Foreground = accentBrush;
        StatusText.Text = resources.Label;
    }

    private static StateResources GetStateResources(ProgressState state)
    {
        return state switch
        {
            ProgressState.Active => new StateResources(
                "Active",
                "ThemeActionColorBrush",
                "SystemControlHighlightAccentBrush"),
            ProgressState.Done => new StateResources(
                "Done",
                "ThemeSuccessBackgroundColorBrush",
                "ThemeSuccessColorBrush"),
            _ => new StateResources(
                "Waiting",
                "ThemeAltBackgroundColorBrush",
                "ThemeAltColorBrush")
        };
    }

    private Brush CreateProgressTrackBrush()
    {
        // Only a solid primary brush can have its alpha changed; otherwise the disabled text brush
        // is used, or transparent if that is missing too.
        if (GetBrush("TextFillColorPrimaryBrush") is not SolidColorBrush { } primaryBrush)
        {
            var disabledBrush = GetBrush("TextFillColorDisabledBrush");
            return disabledBrush ?? new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        }

        // In the dark theme the track keeps the primary text colour nearly opaque; in every other
        // theme it is faint.
        var alpha = ActualTheme == ElementTheme.Dark ? (byte)220 : (byte)55;
        return CreateAlphaBrush(primaryBrush, alpha);
    }

    private static SolidColorBrush CreateAlphaBrush(SolidColorBrush source, byte alpha)
    {
        var color = source.Color;
        // Keeps the source colour's red, green and blue values and replaces only its alpha.
        var controlColor = Windows.UI.Color.FromArgb(alpha, color.R, color.G, color.B);
        return new SolidColorBrush(controlColor);
    }

    private static Brush? GetBrush(string brushName)
    {
        if (string.IsNullOrWhiteSpace(brushName))
        {
            return null;
        }

        // Returns null when there is no current application, the key is absent, or the stored
        // value is not a Brush.
        return Application.Current?.Resources.TryGetValue(brushName, out var value) == true
            ? value as Brush
            : null;
    }

    private enum ProgressState
    {
        Waiting,
        Active,
        Done
    }

    /// <summary>
    /// Holds the label shown in the status pill, plus the resource keys for the pill background and
    /// accent brushes.
    /// </summary>
    private readonly record struct StateResources(
        string Label,
        string BackgroundBrushKey,
        string ForegroundBrushKey);
}
