/*
 * Copies the RGB of the two opaque app-background gradient stops into their transparent partner
 * stops with alpha 0, so each gradient stays in one hue as it fades out. The copy runs on load and
 * on every theme change. Each time it runs once at once and once more through the dispatcher
 * queue, after the current work completes. The theme handler is removed on unload.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Controls;

[ContentProperty(Name = "Content")]
public sealed partial class ScrollViewWithMoreIndicators : ScrollView
{
    public ScrollViewWithMoreIndicators()
    {
        InitializeComponent();
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Removing the handler before adding it keeps repeated Loaded events from subscribing it
        // twice.
        ActualThemeChanged -= OnActualThemeChanged;
        ActualThemeChanged += OnActualThemeChanged;
        UpdateTransparentGradientStops();
        DispatcherQueue.TryEnqueue(UpdateTransparentGradientStops);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        ActualThemeChanged -= OnActualThemeChanged;
    }

    private void OnActualThemeChanged(FrameworkElement sender, object args)
    {
        UpdateTransparentGradientStops();
        DispatcherQueue.TryEnqueue(UpdateTransparentGradientStops);
    }

    private void UpdateTransparentGradientStops()
    {
        SetTransparentStop(TopAppBackgroundStop, TopTransparentStop);
        SetTransparentStop(BottomAppBackgroundStop, BottomTransparentStop);
    }

    private static void SetTransparentStop(GradientStop source, GradientStop target)
    {
        var color = source.Color;
        // Only the alpha changes, e.g. a source of opaque white (A255, R255, G255, B255) gives
        // (A0, R255, G255, B255).
        target.Color = Windows.UI.Color.FromArgb(0, color.R, color.G, color.B);
    }
}
