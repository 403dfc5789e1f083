/*
 * A user control for a small tag whose text and size are dependency properties, so XAML can bind
 * them, with its background taken from the app's accent brush when built.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class TagControl : UserControl
{
    public string Suffix { get; set; } = "";

    public TagControl()
    {
        InitializeComponent();
        // The cast with as leaves Background null if the resource is not a Brush.
        Background = Application.Current.Resources["SystemControlHighlightAccentBrush"] as Brush;
    }

    /// <summary>
    /// An unset Value shows "?".
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        nameof(Value),
        typeof(string),
        typeof(TagControl),
        new PropertyMetadata("?"));

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    /// <summary>
    /// Size defaults to 14.
    /// </summary>
    public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
        nameof(SizeProperty),
        typeof(double),
        typeof(TagControl),
        new PropertyMetadata(14d));

    public double Size
    {
        get => (double)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }
}
