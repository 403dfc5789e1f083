/*
 * Runs a looping storyboard only while the control is both loaded into the visual tree and
 * Visible, and stops it otherwise. Loaded sets a flag and subscribes once to Visibility changes,
 * and Unloaded clears the flag, stops the animation and unsubscribes. Every path funnels into
 * UpdateAnimationState, which decides whether to start or stop.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class LoadingControl : UserControl
{
    /// <summary>
    /// Defaults to true when not set in markup or code.
    /// </summary>
    public static readonly DependencyProperty ShowBackgroundProperty =
        DependencyProperty.Register(
            nameof(ShowBackground),
            typeof(bool),
            typeof(LoadingControl),
            new PropertyMetadata(true));

    private bool _isLoaded;
    private bool _isAnimationRunning;
    /// <summary>
    /// Zero means no Visibility callback is registered, so Loaded firing again without an Unloaded
    /// in between does not register a second one.
    /// </summary>
    private long _visibilityToken;

    public LoadingControl()
    {
        this.InitializeComponent();

        Loaded += LoadingControl_Loaded;
        Unloaded += LoadingControl_Unloaded;
    }

    public bool ShowBackground
    {
        get => (bool)GetValue(ShowBackgroundProperty);
        set => SetValue(ShowBackgroundProperty, value);
    }

    private void LoadingControl_Loaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = true;

        if (_visibilityToken == 0)
        {
            _visibilityToken = RegisterPropertyChangedCallback(
                VisibilityProperty,
                LoadingControl_VisibilityChanged);
        }

        UpdateAnimationState();
    }

    private void LoadingControl_Unloaded(object sender, RoutedEventArgs e)
    {
        _isLoaded = false;
        StopBoltAnimation();

        if (_visibilityToken != 0)
        {
            UnregisterPropertyChangedCallback(VisibilityProperty, _visibilityToken);
            _visibilityToken = 0;
        }
    }

    private void LoadingControl_VisibilityChanged(DependencyObject sender, DependencyProperty dp)
    {
        UpdateAnimationState();
    }

    private void UpdateAnimationState()
    {
        if (_isLoaded && Visibility == Visibility.Visible)
        {
            StartBoltAnimation();
        }
        else
        {
            StopBoltAnimation();
        }
    }

    private void StartBoltAnimation()
    {
        // Keeps Begin from restarting the storyboard when Visibility changes or Loaded repeats
        // while it is already running.
        if (_isAnimationRunning)
        {
            return;
        }

        BoltSkippingStoryboard.Begin();
        _isAnimationRunning = true;
    }

    private void StopBoltAnimation()
    {
        if (!_isAnimationRunning)
        {
            return;
        }

        // After stopping, the transforms and shadow are set to fixed rest values (bolt shifted 4
        // units left, shadow opacity 0.18) so the next Begin starts from a known pose.
        BoltSkippingStoryboard.Stop();
        BoltMotionTransform.Rotation = 0;
        BoltMotionTransform.TranslateX = -4;
        BoltMotionTransform.TranslateY = 0;
        BoltShadowTransform.ScaleX = 1;
        BoltShadow.Opacity = 0.18;
        _isAnimationRunning = false;
    }
}
