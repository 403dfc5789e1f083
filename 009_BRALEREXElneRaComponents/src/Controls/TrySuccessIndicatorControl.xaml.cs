/*
 * Shows either an error icon or a success icon, chosen by two bool dependency properties, and
 * plays a reveal storyboard when the control loads. Both properties share one change callback that
 * recomputes both icons' visibility. A clip rectangle on the reveal area is resized to follow the
 * root grid.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class TrySuccessIndicatorControl : UserControl
{
    /// <summary>
    /// Identifies the DidFail dependency property.
    /// </summary>
    public static readonly DependencyProperty DidFailProperty =
        DependencyProperty.Register(
            nameof(DidFail),
            typeof(bool),
            typeof(TrySuccessIndicatorControl),
            new PropertyMetadata(false, OnStateChanged));

    /// <summary>
    /// Identifies the ShowSuccessIcon dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowSuccessIconProperty =
        DependencyProperty.Register(
            nameof(ShowSuccessIcon),
            typeof(bool),
            typeof(TrySuccessIndicatorControl),
            new PropertyMetadata(false, OnStateChanged));

    public TrySuccessIndicatorControl()
    {
        InitializeComponent();
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        // The clip is sized to the grid's laid-out size before the storyboard from the control's
        // resources begins.
        UpdateClipRect();
        ((Microsoft.UI.Xaml.Media.Animation.Storyboard)Resources["RevealStoryboard"]).Begin();
    }

    private void RootGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        UpdateClipRect();
    }

    private void UpdateClipRect()
    {
        // The clip covers the whole grid from its origin; for example, a 120×40 grid gets
        // Rect(0,0,120,40).
        RevealClip.Rect = new Windows.Foundation.Rect(0, 0, RootGrid.ActualWidth, RootGrid.ActualHeight);
    }

    /// <summary>
    /// When true, shows the error state.
    /// When false, shows the success state.
    /// </summary>
    public bool DidFail
    {
        get => (bool)GetValue(DidFailProperty);
        set => SetValue(DidFailProperty, value);
    }

    /// <summary>
    /// When true, shows the success icon; otherwise the success icon is hidden.
    /// Has no effect when <see cref="DidFail"/> is true.
    /// </summary>
    public bool ShowSuccessIcon
    {
        get => (bool)GetValue(ShowSuccessIconProperty);
        set => SetValue(ShowSuccessIconProperty, value);
    }

    /// <summary>
    /// This runs only when a value changes, so until DidFail or ShowSuccessIcon first changes from
    /// its false default, the icons' visibility is whatever the XAML sets.
    /// </summary>
    private static void OnStateChanged(
        DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Both icons are recomputed from the current values rather than e.NewValue, so the order
        // in which the two properties are set does not matter.
        var control = (TrySuccessIndicatorControl)d;

        // DidFail takes precedence, so ShowSuccessIcon is ignored while it is true.
        if (control.DidFail)
        {
            control.ErrorViewBox.Visibility = Visibility.Visible;
            control.SuccessViewBox.Visibility = Visibility.Collapsed;
        }
        else
        {
            control.ErrorViewBox.Visibility = Visibility.Collapsed;
            // When both properties are false, both icons are collapsed.
            control.SuccessViewBox.Visibility =
                control.ShowSuccessIcon ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
