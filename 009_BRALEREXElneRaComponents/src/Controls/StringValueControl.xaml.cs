/*
 * A WinUI user control that pairs a title with a text input, exposing its title, text,
 * orientation, sizing, read-only flag and placeholder as dependency properties that markup can set
 * or bind. None of the properties has a change callback, so each only stores a value for whatever
 * reads it. Once the control is loaded, any automation id set on the control itself is copied onto
 * the inner InputTextBox, so UI automation can reach the editable box by the id given to the outer
 * control.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class StringValueControl : UserControl
{
    // Constructor: Subscribe to Loaded
    public StringValueControl()
    {
        this.InitializeComponent();
        // The copy waits for Loaded because attached properties written in markup, such as the
        // automation id, are applied after the constructor runs, so reading it here would see
        // nothing. Loaded can fire again when the control re-enters the tree, which just reapplies
        // the same id.
        this.Loaded += (_, _) => ApplyAutomationId();
    }

    private void ApplyAutomationId()
    {
        var automationId = AutomationProperties.GetAutomationId(this);

        // An empty or whitespace id is skipped, so the inner box keeps whatever id it already had
        // instead of being overwritten with a blank.
        if (!string.IsNullOrWhiteSpace(automationId))
        {
            AutomationProperties.SetAutomationId(InputTextBox, automationId);
        }
    }

    // Title Property
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title",
        typeof(string),
        typeof(StringValueControl),
        new PropertyMetadata(string.Empty));

    // Value Property
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
        typeof(string),
        typeof(StringValueControl),
        new PropertyMetadata(string.Empty));

    // Horizontal or vertical orientation
    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation",
        typeof(Orientation),
        typeof(StringValueControl),
        new PropertyMetadata(Orientation.Horizontal));

    // Column of the Title when horizontal orientation
    public static readonly DependencyProperty HorizontalTitleSizeProperty = DependencyProperty.Register("HorizontalTitleSize",
        typeof(GridLength),
        typeof(StringValueControl),
        new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    /// <summary>
    /// Defaults to false and, like its siblings, only stores the flag.
    /// </summary>
    public static readonly DependencyProperty AutoValueSizeProperty = DependencyProperty.Register("AutoValueSize",
        typeof(bool),
        typeof(StringValueControl),
        new PropertyMetadata(false));

    // Disables the input when true
    public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register("ReadOnly",
        typeof(bool),
        typeof(StringValueControl),
        new PropertyMetadata(false));

    // Placeholder show when empty
    public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.Register("Placeholder",
        typeof(string),
        typeof(StringValueControl),
        new PropertyMetadata(string.Empty));

    /// <summary>
    /// The defaults are string.Empty, not null, but SetValue accepts null, so these string getters
    /// can still return null if a caller stores it.
    /// </summary>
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

    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    /// <summary>
    /// Defaults to 3 star, so the title column takes three shares of the star-sized space it is
    /// measured against.
    /// </summary>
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

    public bool ReadOnly
    {
        get => (bool)GetValue(ReadOnlyProperty);
        set => SetValue(ReadOnlyProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }
}
