/*
 * Shows a toast that plays a fly-in storyboard on load and can close itself after
 * AutoCloseSeconds. A DispatcherTimer counts _remainingSeconds down and shrinks a progress bar
 * through a ScaleTransform. When the count runs out, or the close button is clicked, Destroy
 * releases the timer and storyboard, raises CloseRequested and removes the toast from its nearest
 * ancestor ItemsControl. Severity selects the bar's fill brush from application resources. A
 * positive AutoCloseSeconds starts or restarts the timer; zero or less tears it down.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using Windows.Foundation;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class ToastControl : UserControl
{
    public event EventHandler? CloseRequested;

    /// <summary>
    /// Null while auto-close is off or after cleanup; ResetAutoClose does nothing while it is null.
    /// </summary>
    private DispatcherTimer? _autoCloseTimer;
    private double _remainingSeconds;
    private ScaleTransform _progressTransform;
    /// <summary>
    /// Serves as the timer interval in seconds and as the amount taken off _remainingSeconds on
    /// each tick, so the countdown stays in step with real time.
    /// </summary>
    private float updateTicks = 1.0f;
    
    public ToastControl()
    {
        InitializeComponent();

        _progressTransform = new ScaleTransform { ScaleX = 1.0, ScaleY = 1.0 };
        AutoCloseProgress.RenderTransform = _progressTransform;
        // Anchoring at x = 0 keeps the bar's left edge fixed, so it shortens from the right as
        // ScaleX drops.
        AutoCloseProgress.RenderTransformOrigin = new Point(0.0, 0.5);
        this.Loaded += ToastControl_Loaded;
        this.Unloaded += ToastControl_Unloaded;
    }

    /// <summary>
    /// Refills the bar and restarts the full countdown. After an Unloaded cleanup this returns
    /// early until AutoCloseSeconds is set to a positive value again.
    /// </summary>
    public void ResetAutoClose()
    {
        if (AutoCloseSeconds <= 0 || _autoCloseTimer == null)
            return;

        _autoCloseTimer.Stop();
        _remainingSeconds = AutoCloseSeconds;
        _progressTransform.ScaleX = 1.0;
        _autoCloseTimer.Start();
    }

    private void ToastControl_Loaded(object sender, RoutedEventArgs e)
    {
        FlyinStoryboard.Begin();
    }

    private void ToastControl_Unloaded(object sender, RoutedEventArgs e)
    {
        CleanupAutoCloseTimer();
    }
    
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(
            nameof(Title),
            typeof(string),
            typeof(ToastControl),
            new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty MessageProperty =
        DependencyProperty.Register(
            nameof(Message),
            typeof(string),
            typeof(ToastControl),
            new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty SeverityProperty =
        DependencyProperty.Register(
            nameof(Severity),
            typeof(InfoBarSeverity),
            typeof(ToastControl),
            new PropertyMetadata(InfoBarSeverity.Informational, SeverityChanged));

    /// <summary>
    /// Error, Warning and Success get the critical, caution and success brushes. Any other severity
    /// gets the attention brush. The default Informational value never runs this callback.
    /// </summary>
    private static void SeverityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ToastControl toast)
        {
            if (toast.Severity == InfoBarSeverity.Error)
            {
                toast.AutoCloseProgress.Fill = (Brush)Application.Current.Resources["SystemFillColorCriticalBrush"];
            }
            else if (toast.Severity == InfoBarSeverity.Warning)
            {
                toast.AutoCloseProgress.Fill = (Brush)Application.Current.Resources["SystemFillColorCautionBrush"];
            }
            else if (toast.Severity == InfoBarSeverity.Success)
            {
                toast.AutoCloseProgress.Fill = (Brush)Application.Current.Resources["SystemFillColorSuccessBrush"];
            }
            else
            {
                toast.AutoCloseProgress.Fill = (Brush)Application.Current.Resources["SystemFillColorAttentionBrush"];
            }
        }
    }

    /// <summary>
    /// The default of 0 means the toast never closes on its own.
    /// </summary>
    public static readonly DependencyProperty AutoCloseSecondsProperty =
        DependencyProperty.Register(
            nameof(AutoCloseSeconds),
            typeof(double),
            typeof(ToastControl),
            new PropertyMetadata(0d, OnAutoCloseSecondsChanged));
    
    public string Title 
    { 
        get => (string)GetValue(TitleProperty); 
        set => SetValue(TitleProperty, value); 
    }
    
    public string Message 
    { 
        get => (string)GetValue(MessageProperty); 
        set => SetValue(MessageProperty, value); 
    }
    
    public InfoBarSeverity Severity 
    { 
        get => (InfoBarSeverity)GetValue(SeverityProperty); 
        set => SetValue(SeverityProperty, value); 
    }
    
    public double AutoCloseSeconds 
    { 
        get => (double)GetValue(AutoCloseSecondsProperty); 
        set => SetValue(AutoCloseSecondsProperty, value); 
    }
    
    private static void OnAutoCloseSecondsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ToastControl toast)
        {
            if ((double)e.NewValue > 0)
            {
                toast._remainingSeconds = (double)e.NewValue;
                toast._progressTransform.ScaleX = 1f;
                // The timer is created and subscribed only once, so Tick is never attached twice;
                // an existing timer is just stopped and restarted.
                if (toast._autoCloseTimer == null)
                {
                    toast._autoCloseTimer = new() { Interval = TimeSpan.FromSeconds(toast.updateTicks) };
                    toast._autoCloseTimer.Tick += toast.AutoCloseTimer_Tick;
                } 
                else
                {
                    toast._autoCloseTimer.Stop();
                }

                toast._autoCloseTimer.Start();
            }
            else 
            {
                // Zero or a negative value turns auto-close off.
                toast.CleanupAutoCloseTimer();
            }
        }
    }

    private void CleanupAutoCloseTimer()
    {
        if (_autoCloseTimer == null) return;
        _autoCloseTimer.Stop();
        // Detaching Tick before dropping the reference leaves no handler on the discarded timer.
        _autoCloseTimer.Tick -= AutoCloseTimer_Tick;
        _autoCloseTimer = null;
    }

    public void ReleaseResources()
    {
        CleanupAutoCloseTimer();
        FlyinStoryboard.Stop();
    }

    private void AutoCloseTimer_Tick(object? sender, object e)
    {
        // Example with AutoCloseSeconds 5 and a 1-second tick: remaining goes 4, 3, 2, 1, 0, so
        // ratio goes 0.8 down to 0, and the fifth tick destroys the toast. AutoCloseSeconds is
        // positive whenever the timer exists, and Math.Max keeps the scale from going negative.
        _remainingSeconds -= updateTicks;
        double ratio = _remainingSeconds / AutoCloseSeconds;
        _progressTransform.ScaleX = Math.Max(ratio, 0f);

        if (_remainingSeconds <= 0)
        {
            _autoCloseTimer!.Stop();
            Destroy();
        }
    }

    /// <summary>
    /// Cleanup comes before CloseRequested, so no tick can fire during or after the handlers.
    /// </summary>
    public void Destroy()
    {
        ReleaseResources();
        CloseRequested?.Invoke(this, EventArgs.Empty);
        var parentItemsControl = FindParentItemsControl();

        // The toast is removed only when it is itself an entry in Items; otherwise CloseRequested
        // is the only signal of the close.
        if (parentItemsControl?.Items.Contains(this) == true)
            parentItemsControl.Items.Remove(this);
    }

    private ItemsControl? FindParentItemsControl()
    {
        // The walk starts at this control and climbs visual parents until it reaches the root,
        // returning the first ItemsControl found.
        DependencyObject current = this;
        while (current != null)
        {
            if (current is ItemsControl itemsControl)
                return itemsControl;
            current = VisualTreeHelper.GetParent(current);
        }
        return null;
    }
    
    /// <summary>
    /// The InfoBar's close button takes the same path as a timeout.
    /// </summary>
    private void CloseButtonClick(InfoBar sender, object args)
    {
        Destroy();
    }
}
