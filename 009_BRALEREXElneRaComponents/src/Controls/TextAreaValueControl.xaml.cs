/*
 * Wraps a multi-line text box under a title. Every setting here is a dependency property that the
 * markup binds to, and no code in this class reacts to changes, so all behaviour beyond storing
 * values lives in those bindings.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

/// <summary>
/// A titled multi-line text input, such as a note or a result text.
/// </summary>
public sealed partial class TextAreaValueControl : UserControl
{
    public TextAreaValueControl()
    {
        // Loads the markup whose bindings read the properties below; the code in this class uses
        // none of its named parts.
        this.InitializeComponent();
    }

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title),
        typeof(string),
        typeof(TextAreaValueControl),
        new PropertyMetadata(string.Empty));

    /// <summary>
    /// Empty rather than null by default, so anything that reads Text before any input gets an
    /// empty string.
    /// </summary>
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text),
        typeof(string),
        typeof(TextAreaValueControl),
        new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.Register(nameof(Placeholder),
        typeof(string),
        typeof(TextAreaValueControl),
        new PropertyMetadata(string.Empty));

    /// <summary>
    /// Vertical by default, unlike BooleanValueControl, which defaults to Horizontal.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation),
        typeof(Orientation),
        typeof(TextAreaValueControl),
        new PropertyMetadata(Orientation.Vertical));

    /// <summary>
    /// A star length of 3 is a proportional share of the available width, not 3 pixels.
    /// </summary>
    public static readonly DependencyProperty HorizontalTitleSizeProperty = DependencyProperty.Register(nameof(HorizontalTitleSize),
        typeof(GridLength),
        typeof(TextAreaValueControl),
        new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    /// <summary>
    /// Defaults to false; like the other value controls, this control's markup does not read it.
    /// </summary>
    public static readonly DependencyProperty AutoValueSizeProperty = DependencyProperty.Register(nameof(AutoValueSize),
        typeof(bool),
        typeof(TextAreaValueControl),
        new PropertyMetadata(false));

    /// <summary>
    /// The d suffix keeps the boxed default a double, which the getter's (double) unboxing cast
    /// needs; a boxed int there would make that cast throw.
    /// </summary>
    public static readonly DependencyProperty MinTextAreaHeightProperty = DependencyProperty.Register(nameof(MinTextAreaHeight),
        typeof(double),
        typeof(TextAreaValueControl),
        new PropertyMetadata(80d));

    /// <summary>
    /// 0, the default, sets no limit.
    /// </summary>
    public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register(nameof(MaxLength),
        typeof(int),
        typeof(TextAreaValueControl),
        new PropertyMetadata(0));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    /// <summary>
    /// Bound two-way to the text box, so what the user types is written back here.
    /// </summary>
    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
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

    public double MinTextAreaHeight
    {
        get => (double)GetValue(MinTextAreaHeightProperty);
        set => SetValue(MinTextAreaHeightProperty, value);
    }

    public int MaxLength
    {
        get => (int)GetValue(MaxLengthProperty);
        set => SetValue(MaxLengthProperty, value);
    }
}
