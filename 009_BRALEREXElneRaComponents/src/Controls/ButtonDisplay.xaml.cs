/*
 * A WinUI user control that shows a title and a value, and re-raises clicks handled by
 * Button_Click as its own Click event. Its settings are dependency properties with defaults. A
 * change to ShowProgressing forces the compiled bindings to refresh. The click is forwarded with
 * the original event args and the control itself as sender.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class ButtonDisplay : UserControl
{
    /// <summary>
    /// Title and Value both default to an empty string rather than null, so text bound to them
    /// starts out blank.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(ButtonDisplay), new PropertyMetadata(string.Empty));

    public string Title
    {
        get
        {
            var value = (string)GetValue(TitleProperty);
            return value;
        }
        set
        {
            SetValue(TitleProperty, value);
        }
    }

    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(nameof(Value), typeof(string), typeof(ButtonDisplay), new PropertyMetadata(string.Empty));

    public string Value
    {
        get
        {
            var value = (string)GetValue(ValueProperty);
            return value;
        }
        set
        {
            SetValue(ValueProperty, value);
        }
    }

    public static readonly DependencyProperty OrientationProperty =
      DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(ButtonDisplay), new PropertyMetadata(Orientation.Horizontal));

    public Orientation Orientation
    {
        get
        {
            var value = (Orientation)GetValue(OrientationProperty);
            return value;
        }
        set
        {
            SetValue(OrientationProperty, value);
        }
    }

    /// <summary>
    /// Unlike the other properties here, this one registers a change callback,
    /// OnShowProgressingChanged.
    /// </summary>
    public static readonly DependencyProperty ShowProgressingProperty =
       DependencyProperty.Register(nameof(ShowProgressing), typeof(bool), typeof(ButtonDisplay), new PropertyMetadata(false, OnShowProgressingChanged));

    public bool ShowProgressing
    {
        get
        {
            var value = (bool)GetValue(ShowProgressingProperty);
            return value;
        }
        set
        {
            SetValue(ShowProgressingProperty, value);
        }
    }

    private static void OnShowProgressingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var obj = (ButtonDisplay)d;
        // Re-evaluates every compiled x:Bind binding of this control, so bindings that depend on
        // ShowProgressing, including ones evaluated only once, pick up the new value.
        obj.Bindings.Update();
    }

    public event RoutedEventHandler Click;

    /// <summary>
    /// The default of new GridLength(100) is a fixed length of 100 pixels.
    /// </summary>
    public static readonly DependencyProperty HorizontalTitleSizeProperty =
        DependencyProperty.Register(nameof(HorizontalTitleSize), typeof(GridLength), typeof(ButtonDisplay), new PropertyMetadata(new GridLength(100)));

    public GridLength HorizontalTitleSize
    {
        get => (GridLength)GetValue(HorizontalTitleSizeProperty);
        set => SetValue(HorizontalTitleSizeProperty, value);
    }

    public static readonly DependencyProperty AutoValueSizeProperty =
        DependencyProperty.Register(nameof(AutoValueSize), typeof(bool), typeof(ButtonDisplay), new PropertyMetadata(false));

    public bool AutoValueSize
    {
        get => (bool)GetValue(AutoValueSizeProperty);
        set => SetValue(AutoValueSizeProperty, value);
    }

    public ButtonDisplay()
    {
        this.InitializeComponent();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        // The sender is this control rather than the original source, and the null-conditional
        // call does nothing when no handler is attached.
        Click?.Invoke(this, e);
    }
}
