/*
 * Wraps a toggle switch under a title for use in forms: the dependency properties below carry the
 * title, value, layout and read-only state to the markup by binding, and the one code path runs
 * from the switch's Toggled event to ChangedCommand. Value itself is only stored here, with no
 * change callback, so callers learn of a user change through the command rather than through
 * Value.
 */
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

/// <summary>
/// A titled on/off value; each change the user makes runs ChangedCommand with the new value.
/// </summary>
public sealed partial class BooleanValueControl : UserControl
{
    public BooleanValueControl()
    {
        // Loads the markup and assigns the named parts, such as ValueToggleSwitch, that the
        // Toggled handler reads; nothing else in this class touches them.
        this.InitializeComponent();
    }

    /// <summary>
    /// Each property is registered once for the type, with its default in the metadata; an instance
    /// reads that default until something sets or binds a value.
    /// </summary>
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title),
        typeof(string),
        typeof(BooleanValueControl),
        new PropertyMetadata(string.Empty));

    /// <summary>
    /// Value reads false until it is set or bound.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value),
        typeof(bool),
        typeof(BooleanValueControl),
        new PropertyMetadata(false));

    /// <summary>
    /// Defaults to false; like the other value controls, this control's markup does not read it.
    /// </summary>
    public static readonly DependencyProperty AutoValueSizeProperty = DependencyProperty.Register(nameof(AutoValueSize),
        typeof(bool),
        typeof(BooleanValueControl),
        new PropertyMetadata(false));

    /// <summary>
    /// Null by default, in which case toggling runs nothing.
    /// </summary>
    public static readonly DependencyProperty ChangedCommandProperty = DependencyProperty.Register(nameof(ChangedCommand),
        typeof(ICommand),
        typeof(BooleanValueControl),
        new PropertyMetadata(null));

    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation),
        typeof(Orientation),
        typeof(BooleanValueControl),
        new PropertyMetadata(Orientation.Horizontal));

    /// <summary>
    /// A star length of 3 asks for a proportional share of the row, not 3 pixels.
    /// </summary>
    public static readonly DependencyProperty HorizontalTitleSizeProperty = DependencyProperty.Register(nameof(HorizontalTitleSize),
        typeof(GridLength),
        typeof(BooleanValueControl),
        new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    /// <summary>
    /// True disables the switch.
    /// </summary>
    public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register(nameof(ReadOnly),
        typeof(bool),
        typeof(BooleanValueControl),
        new PropertyMetadata(false));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool Value
    {
        get => (bool)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public bool AutoValueSize
    {
        get => (bool)GetValue(AutoValueSizeProperty);
        set => SetValue(AutoValueSizeProperty, value);
    }

    public ICommand ChangedCommand
    {
        get => (ICommand)GetValue(ChangedCommandProperty);
        set => SetValue(ChangedCommandProperty, value);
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

    public bool ReadOnly
    {
        get => (bool)GetValue(ReadOnlyProperty);
        set => SetValue(ReadOnlyProperty, value);
    }

    private void ValueToggleSwitch_Toggled(object sender, RoutedEventArgs e)
    {
        // The switch's own state is passed, since the two-way binding may not have written Value
        // back yet when Toggled is raised.
        var isOn = ValueToggleSwitch.IsOn;
        // A null command and a false CanExecute both end here. CanExecute and Execute get the same
        // bool, so a command can refuse one state, such as turning off, and still accept the
        // other.
        if (ChangedCommand?.CanExecute(isOn) ?? false)
        {
            ChangedCommand.Execute(isOn);
        }
    }
}
