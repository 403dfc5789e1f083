/*
 * A progress dialog body whose Message and Value are dependency properties, so bindings and styles
 * can update them while the dialog is open. Message starts as an empty string and Value as 0.0.
 * The constructor's InitializeComponent loads the control's XAML markup, which is expected to
 * display these two values.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace BRALEREX.ElneRa.Components.Controls.ProgressDialogControl;

public sealed partial class ProgressDialogContentControl : UserControl
{
    public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(nameof(Message), typeof(string), typeof(ProgressDialogContentControl), new PropertyMetadata(string.Empty));
    /// <summary>
    /// The default must be the double literal 0.0, because a default whose type does not match the
    /// registered double type fails at registration.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(double), typeof(ProgressDialogContentControl), new PropertyMetadata(0.0));

    public ProgressDialogContentControl()
    {
        InitializeComponent();
    }

    public string Message
    {
        get => (string)GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }
}
