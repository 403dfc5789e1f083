/*
 * Shows one labelled value, and its code reacts to only three properties. ShowBoxed swaps which of
 * two named parts is visible, a text block or a read-only text box. TextColor is copied onto both
 * parts, so the colour survives a swap, and TitleWidth is pushed onto the title block. The
 * remaining properties only store values for the markup's bindings. Each callback runs only on a
 * change to its own property, so the parts keep whatever the markup gives them until the first
 * change.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Controls;

/// <summary>
/// A titled read-only value with an optional unit suffix, shown as text or, with ShowBoxed, in a
/// read-only box.
/// </summary>
public sealed partial class ValueDisplay : UserControl
{
    public ValueDisplay()
    {
        // This must run before any property change, since the three change callbacks write to
        // ValueTextBlock, ValueTextBox and TitleTextBlock, which it assigns.
        this.InitializeComponent();
    }

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title),
        typeof(string),
        typeof(ValueDisplay),
        new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value),
        typeof(string),
        typeof(ValueDisplay),
        new PropertyMetadata(string.Empty));

    /// <summary>
    /// Defaults to false; like the other value controls, this control's markup does not read it.
    /// </summary>
    public static readonly DependencyProperty AutoValueSizeProperty = DependencyProperty.Register(nameof(AutoValueSize),
        typeof(bool),
        typeof(ValueDisplay),
        new PropertyMetadata(false));

    /// <summary>
    /// The callback runs only when the value changes, so leaving ShowBoxed at false never calls
    /// OnShowBoxedChanged.
    /// </summary>
    public static readonly DependencyProperty ShowBoxedProperty = DependencyProperty.Register(nameof(ShowBoxed),
        typeof(bool),
        typeof(ValueDisplay),
        new PropertyMetadata(false, OnShowBoxedChanged));

    /// <summary>
    /// Null, the default, keeps the theme's text colour.
    /// </summary>
    public static readonly DependencyProperty TextColorProperty = DependencyProperty.Register(nameof(TextColor),
        typeof(Brush),
        typeof(ValueDisplay),
        new PropertyMetadata(null, OnTextColorChanged));

    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation),
        typeof(Orientation),
        typeof(ValueDisplay),
        new PropertyMetadata(Orientation.Vertical));

    public static readonly DependencyProperty HorizontalTitleSizeProperty = DependencyProperty.Register(nameof(HorizontalTitleSize),
        typeof(GridLength),
        typeof(ValueDisplay),
        new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    public static readonly DependencyProperty SuffixProperty = DependencyProperty.Register(nameof(Suffix),
        typeof(string),
        typeof(ValueDisplay),
        new PropertyMetadata(string.Empty));

    /// <summary>
    /// The default is 14 with the d suffix, so the boxed default is a double and the getter's
    /// unboxing cast does not throw.
    /// </summary>
    public static readonly DependencyProperty ValueSizeProperty = DependencyProperty.Register(nameof(ValueSize),
        typeof(double),
        typeof(ValueDisplay),
        new PropertyMetadata(14d));

    /// <summary>
    /// NaN, the default, leaves the title as wide as its text.
    /// </summary>
    public static readonly DependencyProperty TitleWidthProperty = DependencyProperty.Register(nameof(TitleWidth),
        typeof(double),
        typeof(ValueDisplay),
        new PropertyMetadata(double.NaN, OnTitleWidthChanged));

    public static readonly DependencyProperty ValueAlignmentProperty = DependencyProperty.Register(nameof(ValueAlignment),
        typeof(TextAlignment),
        typeof(ValueDisplay),
        new PropertyMetadata(TextAlignment.Left));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public bool AutoValueSize
    {
        get => (bool)GetValue(AutoValueSizeProperty);
        set => SetValue(AutoValueSizeProperty, value);
    }

    public bool ShowBoxed
    {
        get => (bool)GetValue(ShowBoxedProperty);
        set => SetValue(ShowBoxedProperty, value);
    }

    public Brush TextColor
    {
        get => (Brush)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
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

    public string Suffix
    {
        get => (string)GetValue(SuffixProperty);
        set => SetValue(SuffixProperty, value);
    }

    public double ValueSize
    {
        get => (double)GetValue(ValueSizeProperty);
        set => SetValue(ValueSizeProperty, value);
    }

    public double TitleWidth
    {
        get => (double)GetValue(TitleWidthProperty);
        set => SetValue(TitleWidthProperty, value);
    }

    public TextAlignment ValueAlignment
    {
        get => (TextAlignment)GetValue(ValueAlignmentProperty);
        set => SetValue(ValueAlignmentProperty, value);
    }

    private static void OnShowBoxedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (ValueDisplay)d;
        var boxed = (bool)e.NewValue;
        // The two parts are kept exclusive: true collapses the text block and shows the box, and
        // false does the reverse, so exactly one part shows after any change.
        control.ValueTextBlock.Visibility = boxed ? Visibility.Collapsed : Visibility.Visible;
        control.ValueTextBox.Visibility = boxed ? Visibility.Visible : Visibility.Collapsed;
    }

    private static void OnTextColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (ValueDisplay)d;
        // Anything that is not a Brush, including null, takes the else branch.
        if (e.NewValue is Brush brush)
        {
            // Both parts get the brush, not only the visible one, so a later ShowBoxed change
            // keeps the same colour.
            control.ValueTextBlock.Foreground = brush;
            control.ValueTextBox.Foreground = brush;
        }
        else
        {
            // ClearValue drops the local value, so the style or theme value applies again. Each
            // part is cleared through its own type's Foreground property, TextBlock's for the
            // block and Control's for the box, because the two do not share one.
            control.ValueTextBlock.ClearValue(TextBlock.ForegroundProperty);
            control.ValueTextBox.ClearValue(Control.ForegroundProperty);
        }
    }

    /// <summary>
    /// Writes the new value straight to Width, so NaN gives the title back its automatic width and
    /// a number such as 120 fixes it at that width.
    /// </summary>
    private static void OnTitleWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ValueDisplay)d).TitleTextBlock.Width = (double)e.NewValue;
    }
}
