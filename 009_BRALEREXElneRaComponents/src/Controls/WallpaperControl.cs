using Microsoft.UI.Xaml;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class WallpaperControl
{
    /// <summary>
    /// The URI of the wallpaper image.
    /// </summary>
    public static readonly DependencyProperty ImageProperty =
        DependencyProperty.Register(
            nameof(Image),
            typeof(string),
            typeof(WallpaperControl),
            new PropertyMetadata(string.Empty));
    
    /// <summary>
    /// Whether or not we should apply the perspective transform.
    /// </summary>
    public static readonly DependencyProperty AnimateProperty =
        DependencyProperty.Register(
            nameof(Animate),
            typeof(bool),
            typeof(WallpaperControl),
            new PropertyMetadata(false, OnAnimateChanged));

    /// <inheritdoc />
    public WallpaperControl()
    {
        // WallpaperParallaxStoryboard is created here, so the handlers below are attached only
        // after it exists.
        this.InitializeComponent();
        // Run the animation once when the control is rendered,
        // or stop it if this control is no longer in the visible tree.
        Loaded += this.WallpaperControl_Loaded;
        Unloaded += this.WallpaperControl_Unloaded;
    }

    /// <summary>
    /// Gets or sets the URI of the wallpaper image.
    /// </summary>
    public string Image
    {
        get => (string)this.GetValue(ImageProperty);
        set => this.SetValue(ImageProperty, value);
    }
    
    /// <summary>
    /// Gets or sets whether or not we should apply the perspective transform.
    /// </summary>
    public bool Animate
    {
        get => (bool)this.GetValue(AnimateProperty);
        set => this.SetValue(AnimateProperty, value);
    }

    /// <summary>
    /// Fires only on an actual value change; the default false never calls this, so a control that
    /// is never animated never touches the storyboard.
    /// </summary>
    private static void OnAnimateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is WallpaperControl control)
        {
            control.UpdateAnimationState();
        }
    }

    private void WallpaperControl_Loaded(object sender, RoutedEventArgs e) =>
        this.UpdateAnimationState();

    /// <summary>
    /// Stop resets TranslateX and TranslateY, so a reloaded control restarts its drift from the
    /// start.
    /// </summary>
    private void WallpaperControl_Unloaded(object sender, RoutedEventArgs e) =>
        this.WallpaperParallaxStoryboard.Stop();

    private void UpdateAnimationState()
    {
        // Animate can be set before the control is in the tree; IsLoaded keeps Begin from running
        // then, and Loaded calls back here once it is.
        if (this.Animate && this.IsLoaded)
        {
            this.WallpaperParallaxStoryboard.Begin();
        }
        else
        {
            this.WallpaperParallaxStoryboard.Stop();
        }
    }
}
