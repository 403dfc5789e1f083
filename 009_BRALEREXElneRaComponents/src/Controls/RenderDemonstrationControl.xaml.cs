/*
 * Shows an SVG icon whose fixed source colours are swapped for a palette taken from two themed
 * TextBlock foregrounds, then rasterised at the on-screen pixel size. Property changes, theme
 * changes, size changes and visibility changes all funnel into RequestRefresh. RequestRefresh
 * merges the requests into a single dispatcher turn and holds them while the control is out of the
 * tree or hidden. ProcessQueuedRefresh builds the palette and, after a theme change, waits until
 * it differs from the palette captured before the swap; DoRefresh then skips unchanged states,
 * fetches recoloured bytes from two static caches, and loads them asynchronously. A render version
 * counter drops loads superseded by a newer render or by unloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using System.Threading.Tasks;
using ElneRa.Shared.Helpers;
using Windows.Storage.Streams;
using Windows.UI;
using Windows.UI.ViewManagement;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class RenderDemonstrationControl : UserControl
{
    /// <summary>
    /// Caps how many extra dispatcher turns a theme-wait refresh spends waiting for new brushes
    /// before it renders with whatever palette is present.
    /// </summary>
    private const int MaxThemeSyncRetries = 4;
    /// <summary>
    /// The three source colours are matched case-insensitively as exact seven-character tokens in
    /// the SVG text and replaced by the matching SvgColorPalette entry.
    /// </summary>
    private const string LightSourceColor = "#FFFFFF";
    private const string AccentSourceColor = "#A3D1E2";
    private const string BaseSourceColor = "#003F5B";
    /// <summary>
    /// Kept as a field so the ColorValuesChanged handler can be detached from the same instance in
    /// UnhookThemeEvents.
    /// </summary>
    private readonly UISettings _uiSettings;
    /// <summary>
    /// Folder that relative Image names are resolved against in ResolveImagePath.
    /// </summary>
    private readonly string _assetLocation = Path.Combine(Installation.GetInstallPath(), "Assets");
    /// <summary>
    /// The theme dictionary currently merged into Resources, remembered so it can be removed before
    /// a new one is added.
    /// </summary>
    private ResourceDictionary? _appliedThemeDictionary;
    /// <summary>
    /// Tokens from RegisterPropertyChangedCallback; -1 means no callback is registered, and the
    /// unhook methods reset them to -1 after unregistering.
    /// </summary>
    private long _baseFgToken = -1;
    private long _hlFgToken = -1;
    /// <summary>
    /// Maps each visual ancestor being watched to its Visibility callback token, so the callback
    /// can be unregistered when the ancestor leaves the chain or the control unloads.
    /// </summary>
    private readonly Dictionary<UIElement, long> _ancestorVisibilityTokens = new();
    private long _selfVisibilityToken = -1;
    /// <summary>
    /// These guards make hooking and unhooking idempotent, because Loaded and Unloaded can fire
    /// more than once for a single instance.
    /// </summary>
    private bool _runtimeEventsHooked;
    private bool _themeEventsHooked;
    private bool _visibilityEventsHooked;
    /// <summary>
    /// Set when a refresh was asked for while hidden; HandleEffectiveVisibilityChanged replays it
    /// on the next transition to visible.
    /// </summary>
    private bool _refreshDeferredUntilVisible;
    /// <summary>
    /// Last result of IsEffectivelyVisible, so only real hidden/shown transitions are acted on.
    /// </summary>
    private bool _wasEffectivelyVisible;

    // Incremented for every render (and on unload) so stale async results can be
    // discarded after a newer refresh request has started.
    private int _renderVersion;

    // The raster pixel size we last handed to the SvgImageSource. Sizing the rasterizer
    // to the actual box is what keeps the glyph crisp; if the size is unchanged we skip
    // a re-render.
    private int _lastRasterPixelWidth;
    private int _lastRasterPixelHeight;
    // Coalesces refresh requests onto the next UI turn instead of re-rendering for every
    // property change during composition.
    private bool _refreshQueued;

    // When a theme change happens, several brushes can invalidate faster than the .xaml
    // theme dictionary finishes swapping. In that window the old brush values are still
    // exposed, so the recolor would be rendered (and cached) with the previous theme's
    // palette. These fields, plus the refresh-time palette guard, hold the refresh until
    // the palette is both present and actually different from the one that was last used.
    private bool _waitForThemeBrushes;
    /// <summary>
    /// Counts dispatcher turns spent in the theme wait; zero means no wait turn has happened yet.
    /// </summary>
    private int _themeSyncRetryCount;
    /// <summary>
    /// Palette captured before the theme dictionary swap, compared against in ProcessQueuedRefresh;
    /// only meaningful while _hasThemePaletteBaseline is true.
    /// </summary>
    private SvgColorPalette _themePaletteBaseline;
    private bool _hasThemePaletteBaseline;
    /// <summary>
    /// Describe the state that is actually displayed; LoadSvgBytesIntoSourceAsync writes them only
    /// after a load lands, so DoRefresh's skip check never matches a render that was discarded.
    /// </summary>
    private SvgColorPalette _lastPalette;
    private string? _lastImage;
    private bool _lastDisableColorReplacement;
    // Set when a state change (e.g. a theme change) must reflect in the next paint even
    // if the image and palette are the same as the last one.
    private bool _forceNextRender;

    // Lifecycle/refresh tracer, written for the bolt icon only.
    private void SpinnerDiag(string message)
    {
        // Logging happens only when Image is exactly this name, ignoring case; every other control
        // returns immediately.
        if (!string.Equals(Image, "bolt-icon.svg", StringComparison.OrdinalIgnoreCase))
            return;
        try
        {
            // Appends to one shared log file in the temp folder, and the catch discards any I/O
            // error so logging cannot break rendering.
            var path = Path.Combine(Path.GetTempPath(), "svg-spinner-diag.log");
            File.AppendAllText(path,
                $"[{DateTime.UtcNow:HH:mm:ss.fff}] #{GetHashCode():X8} {message} | " +
                $"visible={IsEffectivelyVisible()} loaded={IsLoaded} " +
                $"actual={SvgImage.ActualWidth:0}x{SvgImage.ActualHeight:0} " +
                $"src={(SvgImage.Source == null ? "null" : "set")} " +
                $"deferred={_refreshDeferredUntilVisible} queued={_refreshQueued} " +
                $"themeWait={_waitForThemeBrushes} retries={_themeSyncRetryCount}{Environment.NewLine}");
        }
        catch
        {
            // diag only
        }
    }

    /// <summary>
    /// Event hookup is postponed to OnLoaded and undone in OnUnloaded, so the control holds no
    /// subscriptions while it is out of the tree.
    /// </summary>
    public RenderDemonstrationControl()
    {
        InitializeComponent();
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;

        _uiSettings = new UISettings();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Hooked before the refresh request below, so size, brush and visibility changes that
        // happen while that refresh is queued are not missed.
        HookRuntimeEvents();
        HookThemeEvents();
        HookVisibilityEvents();

        // The dictionary is (re)applied on first load or when Theme is blank (removing any old
        // one); on a reload with Theme set and the dictionary still merged, it is left as is.
        if (_appliedThemeDictionary == null || string.IsNullOrWhiteSpace(Theme))
        {
            if (!string.IsNullOrWhiteSpace(Theme))
                CaptureCurrentPaletteBaseline();

            ApplyThemeDictionary();
        }

        // waitForThemeBrushes lets the first render wait one dispatcher turn, and longer if the
        // palette still equals a baseline captured above, before the brushes are read.
        RequestRefresh(force: true, waitForThemeBrushes: true);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Invalidate any in-flight render so a slow background SVG read can't land on a
        // control that has left the tree (e.g. a tab that was switched away).
        System.Threading.Interlocked.Increment(ref _renderVersion);
        // Clearing the flag lets the next load queue a fresh refresh; any callback already
        // enqueued still runs, but returns early because XamlRoot is null.
        _refreshQueued = false;
        ClearThemeWaitState();

        // Unhooking in reverse order of hooking; after this a later Loaded can hook everything
        // again because each guard flag is reset.
        UnhookVisibilityEvents();
        UnhookThemeEvents();
        UnhookRuntimeEvents();
    }

    private void HookRuntimeEvents()
    {
        // A second Loaded without an Unloaded in between would otherwise register duplicate
        // handlers.
        if (_runtimeEventsHooked)
            return;

        SvgImage.SizeChanged += OnSvgImageSizeChanged;

        // The two TextBlocks serve only as brush carriers: a change to either Foreground means new
        // theme colours have arrived.
        _baseFgToken = BaseColor.RegisterPropertyChangedCallback(TextBlock.ForegroundProperty, OnThemeBrushChanged);
        _hlFgToken = HighlightColor.RegisterPropertyChangedCallback(TextBlock.ForegroundProperty, OnThemeBrushChanged);

        _runtimeEventsHooked = true;
    }

    private void UnhookRuntimeEvents()
    {
        if (!_runtimeEventsHooked)
            return;

        SvgImage.SizeChanged -= OnSvgImageSizeChanged;

        // Negative tokens mean registration never happened, so there is nothing to unregister.
        if (_baseFgToken >= 0)
        {
            BaseColor.UnregisterPropertyChangedCallback(TextBlock.ForegroundProperty, _baseFgToken);
            _baseFgToken = -1;
        }

        if (_hlFgToken >= 0)
        {
            HighlightColor.UnregisterPropertyChangedCallback(TextBlock.ForegroundProperty, _hlFgToken);
            _hlFgToken = -1;
        }

        _runtimeEventsHooked = false;
    }

    private void HookThemeEvents()
    {
        if (_themeEventsHooked)
            return;

        // ActualThemeChanged covers app or element theme switches; ColorValuesChanged covers
        // system colour changes such as the accent colour.
        ActualThemeChanged += OnActualThemeChanged;
        _uiSettings.ColorValuesChanged += OnSystemColorValuesChanged;
        _themeEventsHooked = true;
    }

    private void UnhookThemeEvents()
    {
        if (!_themeEventsHooked)
            return;

        ActualThemeChanged -= OnActualThemeChanged;
        _uiSettings.ColorValuesChanged -= OnSystemColorValuesChanged;
        _themeEventsHooked = false;
    }

    private void HookVisibilityEvents()
    {
        if (_visibilityEventsHooked)
            return;

        // Only this control's own Visibility is watched here; ancestors are watched individually
        // through SyncAncestorVisibilitySubscriptions.
        _selfVisibilityToken = RegisterPropertyChangedCallback(UIElement.VisibilityProperty, OnVisibilityChanged);
        LayoutUpdated += OnLayoutUpdated;
        // Ancestors present at load time get listeners now, and later layout passes add or drop
        // ancestors as the tree changes.
        SyncAncestorVisibilitySubscriptions();
        // Seeds the transition tracker so the first visibility callback does not count a state
        // that was already in place as a change.
        _wasEffectivelyVisible = IsEffectivelyVisible();
        _visibilityEventsHooked = true;
    }

    private void UnhookVisibilityEvents()
    {
        if (!_visibilityEventsHooked)
            return;

        if (_selfVisibilityToken >= 0)
        {
            UnregisterPropertyChangedCallback(UIElement.VisibilityProperty, _selfVisibilityToken);
            _selfVisibilityToken = -1;
        }

        LayoutUpdated -= OnLayoutUpdated;

        // The keys are copied to a list because DetachAncestorVisibilityListener removes entries
        // from the dictionary while the loop runs.
        foreach (var ancestor in new List<UIElement>(_ancestorVisibilityTokens.Keys))
            DetachAncestorVisibilityListener(ancestor);

        _ancestorVisibilityTokens.Clear();
        // Reset so a later reload starts with no stale deferral or visibility state.
        _refreshDeferredUntilVisible = false;
        _wasEffectivelyVisible = false;
        _visibilityEventsHooked = false;
    }

    private void OnThemeBrushChanged(DependencyObject sender, DependencyProperty dp)
    {
        // A brush change means the new colours are already readable, so any theme wait, retry
        // count and baseline are dropped and the render proceeds on the next turn.
        ClearThemeWaitState();
        RequestRefresh(force: true);
    }

    private void OnActualThemeChanged(FrameworkElement sender, object args)
    {
        // The theme flips before the brushes from the theme resources update, so this refresh
        // waits for them.
        RequestRefresh(force: true, waitForThemeBrushes: true);
    }

    private void OnSystemColorValuesChanged(UISettings sender, object args)
    {
        // UISettings.ColorValuesChanged may be raised off the UI thread, so the request is
        // marshalled onto this control's DispatcherQueue before touching any UI state.
        _ = DispatcherQueue.TryEnqueue(() => RequestRefresh(force: true, waitForThemeBrushes: true));
    }

    private void OnSvgImageSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // A zero raster size, such as before the first layout, gives nothing to render at, so the
        // change is ignored.
        if (!TryGetRasterSizeInPixels(SvgImage, out int pixelWidth, out int pixelHeight))
        {
            SpinnerDiag("SizeChanged -> no raster size");
            return;
        }

        // Only react when this is a real, new size.
        if (pixelWidth == _lastRasterPixelWidth && pixelHeight == _lastRasterPixelHeight)
        {
            SpinnerDiag($"SizeChanged -> unchanged {pixelWidth}x{pixelHeight}");
            return;
        }

        SpinnerDiag($"SizeChanged -> {pixelWidth}x{pixelHeight}, re-render");
        // Recorded before the refresh so repeated SizeChanged events with the same pixel size are
        // ignored while the render is pending.
        _lastRasterPixelWidth = pixelWidth;
        _lastRasterPixelHeight = pixelHeight;
        RequestRefresh(force: true);
    }

    // DependencyProperty: string
    public string Theme
    {
        get => (string)GetValue(ThemeProperty);
        set => SetValue(ThemeProperty, value);
    }

    // Using a DependencyProperty as the backing store for Theme.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ThemeProperty =
        DependencyProperty.Register(nameof(Theme), typeof(string), typeof(RenderDemonstrationControl), new Microsoft.UI.Xaml.PropertyMetadata(null, OnThemeChanged));

    /// <summary>
    /// Runs on every Theme change, including a change to null or blank, which removes the merged
    /// dictionary without adding another.
    /// </summary>
    private static void OnThemeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not RenderDemonstrationControl control)
        {
            return;
        }

        // The palette is captured before the swap, so ProcessQueuedRefresh can tell when the
        // brushes have actually moved to the new theme's colours.
        control.CaptureCurrentPaletteBaseline();
        control.ApplyThemeDictionary();
        control.RequestRefresh(force: true, waitForThemeBrushes: true);
    }

    private void ApplyThemeDictionary()
    {
        // Removing the previous dictionary first keeps at most one theme dictionary merged at a
        // time.
        if (_appliedThemeDictionary != null)
        {
            Resources.MergedDictionaries.Remove(_appliedThemeDictionary);
            _appliedThemeDictionary = null;
        }

        if (string.IsNullOrWhiteSpace(Theme))
        {
            return;
        }

        _appliedThemeDictionary = new ResourceDictionary
        {
            Source = new Uri($"ms-appx:///Themes/{Theme}.xaml")
        };

        Resources.MergedDictionaries.Add(_appliedThemeDictionary);
    }

    // DependencyProperty: string
    public string Image
    {
        get => (string)GetValue(ImageProperty);
        set => SetValue(ImageProperty, value);
    }

    // Using a DependencyProperty as the backing store for Image.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ImageProperty =
        DependencyProperty.Register(nameof(Image), typeof(string), typeof(RenderDemonstrationControl), new Microsoft.UI.Xaml.PropertyMetadata(string.Empty, OnRenderPropertyChanged));

    // DependencyProperty: bool
    public bool MonotoneIcon
    {
        get => (bool)GetValue(MonotoneIconProperty);
        set => SetValue(MonotoneIconProperty, value);
    }

    // Using a DependencyProperty as the backing store for MonotoneIcon.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty MonotoneIconProperty =
        DependencyProperty.Register(nameof(MonotoneIcon), typeof(bool), typeof(RenderDemonstrationControl), new Microsoft.UI.Xaml.PropertyMetadata(false, OnRenderPropertyChanged));

    // DependencyProperty: bool
    public bool DisableColorReplacement
    {
        get => (bool)GetValue(DisableColorReplacementProperty);
        set => SetValue(DisableColorReplacementProperty, value);
    }

    // Using a DependencyProperty as the backing store for DisableColorReplacement.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty DisableColorReplacementProperty =
        DependencyProperty.Register(nameof(DisableColorReplacement), typeof(bool), typeof(RenderDemonstrationControl), new Microsoft.UI.Xaml.PropertyMetadata(false, OnRenderPropertyChanged));

    /// <summary>
    /// All three render properties force a repaint, so a change to an equal-looking state still
    /// renders.
    /// </summary>
    private static void OnRenderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is RenderDemonstrationControl control)
            control.RequestRefresh(force: true);
    }

    /// <summary>
    /// Public entry point; with the default false it renders only if DoRefresh's unchanged-state
    /// check fails, unless a forced request is already pending.
    /// </summary>
    public void RefreshSvg(bool forceRerender = false)
    {
        RequestRefresh(forceRerender);
    }

    /// <summary>
    /// Requests accumulate instead of being dropped: force and theme-wait flags are OR-ed in and
    /// stay set until ProcessQueuedRefresh or DoRefresh consumes them, even when this call returns
    /// early.
    /// </summary>
    private void RequestRefresh(bool force = false, bool waitForThemeBrushes = false)
    {
        // Forced refreshes capture the intended state now, so a deferred visibility
        // refresh still renders the state the caller asked for.
        _forceNextRender |= force;
        _waitForThemeBrushes |= waitForThemeBrushes;

        // Out of the tree there is nothing to queue; OnLoaded issues a forced request that picks
        // up the pending flags.
        if (XamlRoot is null)
        {
            SpinnerDiag($"RequestRefresh(force={force}) -> not in tree");
            return;
        }

        if (!IsEffectivelyVisible())
        {
            // Rendering an SvgImageSource for a collapsed control faults the native
            // RenderDataBitmapEffect. Defer until the control is actually visible again.
            SpinnerDiag($"RequestRefresh(force={force}) -> deferred until visible");
            _refreshDeferredUntilVisible = true;
            return;
        }

        // At most one ProcessQueuedRefresh is pending at a time; further requests only add to the
        // flags above.
        if (_refreshQueued)
        {
            SpinnerDiag($"RequestRefresh(force={force}) -> already queued");
            return;
        }

        SpinnerDiag($"RequestRefresh(force={force}) -> queueing");
        _refreshDeferredUntilVisible = false;
        _refreshQueued = true;
        // The return value is ignored; if the enqueue fails, _refreshQueued stays true and later
        // requests in this load return at the check above until OnUnloaded clears it.
        _ = DispatcherQueue.TryEnqueue(ProcessQueuedRefresh);
    }

    /// <summary>
    /// Runs one dispatcher turn after RequestRefresh, so property changes made in the same turn are
    /// rendered together.
    /// </summary>
    private void ProcessQueuedRefresh()
    {
        // Cleared first so the retry requests below can queue another turn.
        _refreshQueued = false;

        if (XamlRoot is null)
        {
            SpinnerDiag("ProcessQueuedRefresh -> not in tree");
            return;
        }

        if (!IsEffectivelyVisible())
        {
            SpinnerDiag("ProcessQueuedRefresh -> deferred until visible");
            _refreshDeferredUntilVisible = true;
            return;
        }

        _refreshDeferredUntilVisible = false;

        // Theme-wait trace: on the first turn the retry count is 0, so it becomes 1 and the
        // refresh requeues; on later turns, while the palette equals the baseline and the count is
        // below 4, it requeues again, so the render comes after 1 to 4 extra turns.
        if (_waitForThemeBrushes)
        {
            if (!TryBuildColorPalette(out var themePalette))
            {
                // If the foregrounds are not SolidColorBrushes, it retries up to the cap and then
                // stops; the wait flag stays set, so the next request tries again.
                if (_themeSyncRetryCount < MaxThemeSyncRetries)
                {
                    _themeSyncRetryCount++;
                    RequestRefresh();
                }

                return;
            }

            // False on the first wait turn, which forces at least one deferral so the theme
            // dictionary can finish swapping.
            var waitedForThemeRefresh = _themeSyncRetryCount > 0;
            var paletteStillMatchesPreviousTheme =
                _hasThemePaletteBaseline &&
                themePalette.Equals(_themePaletteBaseline) &&
                _themeSyncRetryCount < MaxThemeSyncRetries;

            // Once the count reaches MaxThemeSyncRetries the baseline match no longer blocks, so a
            // theme whose palette really is unchanged still renders.
            if (!waitedForThemeRefresh || paletteStillMatchesPreviousTheme)
            {
                _themeSyncRetryCount++;
                RequestRefresh();
                return;
            }

            // The wait ends here, so the next ordinary refresh skips the wait branch.
            ClearThemeWaitState();
            DoRefresh(themePalette);
            return;
        }

        // Without solid foreground brushes no palette exists and the current image is left as it
        // is.
        if (!TryBuildColorPalette(out var palette))
        {
            return;
        }

        DoRefresh(palette);
    }

    /// <summary>
    /// Also called on unload and on brush change; the retry count and baseline lose their meaning
    /// once no wait is active.
    /// </summary>
    private void ClearThemeWaitState()
    {
        _waitForThemeBrushes = false;
        _themeSyncRetryCount = 0;
        _hasThemePaletteBaseline = false;
        _themePaletteBaseline = default;
    }

    private void OnVisibilityChanged(DependencyObject sender, DependencyProperty dp)
    {
        HandleEffectiveVisibilityChanged();
    }

    private void OnAncestorVisibilityChanged(DependencyObject sender, DependencyProperty dp)
    {
        HandleEffectiveVisibilityChanged();
    }

    private void OnLayoutUpdated(object? sender, object e)
    {
        // A nested ItemsRepeater materialises the ListView item containing this control
        // after the control's own first load/render. Keep listening during layout and
        // re-evaluate visibility only when the ancestor chain is shown or torn down.
        if (SyncAncestorVisibilitySubscriptions())
            HandleEffectiveVisibilityChanged();
    }

    /// <summary>
    /// Acts only on hidden/shown transitions, so a callback that does not change the overall result
    /// does nothing.
    /// </summary>
    private void HandleEffectiveVisibilityChanged()
    {
        var shown = IsEffectivelyVisible();

        // Visibility callbacks and layout passes often arrive while nothing has changed, so equal
        // states are skipped.
        if (shown == _wasEffectivelyVisible)
            return;

        SpinnerDiag($"VisibilityChanged -> {shown}");
        _wasEffectivelyVisible = shown;

        if (!shown)
        {
            // Hidden controls still have a stale SvgImageSource. DWM may run a window
            // redirection/overlay effect over it, and the native RenderDataBitmapEffect
            // faults while reading that bitmap in the background.
            return;
        }

        // A deferred request is replayed, and a control that never got an image renders now; force
        // is set only when there is no Source, so an existing image is reused if nothing changed.
        if (_refreshDeferredUntilVisible || SvgImage.Source == null)
        {
            RequestRefresh(force: SvgImage.Source == null);
        }
    }

    /// <summary>
    /// Walks the visual parents from this control up to the root and returns true if any listener
    /// was added or removed, which is how OnLayoutUpdated tells a changed ancestor chain apart from
    /// an ordinary layout pass.
    /// </summary>
    private bool SyncAncestorVisibilitySubscriptions()
    {
        var current = new HashSet<UIElement>();
        var parent = VisualTreeHelper.GetParent(this);
        var changed = false;

        while (parent != null)
        {
            if (parent is UIElement element)
            {
                current.Add(element);
                changed |= AttachAncestorVisibilityListener(element);
            }

            parent = VisualTreeHelper.GetParent(parent);
        }

        // Ancestors watched before but no longer in the chain, for example after reparenting, lose
        // their listener; the keys are copied because detaching removes them from the dictionary.
        foreach (var ancestor in new List<UIElement>(_ancestorVisibilityTokens.Keys))
        {
            if (current.Contains(ancestor))
                continue;

            DetachAncestorVisibilityListener(ancestor);
            changed = true;
        }

        return changed;
    }

    /// <summary>
    /// Returns false for an ancestor already watched, so the same element never gets two callbacks.
    /// </summary>
    private bool AttachAncestorVisibilityListener(UIElement ancestor)
    {
        if (_ancestorVisibilityTokens.ContainsKey(ancestor))
            return false;

        // Ancestor visibility changes are funnelled into the same transition check as this
        // control's own.
        var token = ancestor.RegisterPropertyChangedCallback(UIElement.VisibilityProperty, OnAncestorVisibilityChanged);
        _ancestorVisibilityTokens[ancestor] = token;
        return true;
    }

    /// <summary>
    /// Ignores ancestors with no recorded token, so detaching twice is harmless.
    /// </summary>
    private void DetachAncestorVisibilityListener(UIElement ancestor)
    {
        if (!_ancestorVisibilityTokens.TryGetValue(ancestor, out var token))
            return;

        ancestor.UnregisterPropertyChangedCallback(UIElement.VisibilityProperty, token);
        _ancestorVisibilityTokens.Remove(ancestor);
    }

    /// <summary>
    /// True only if this control and every visual ancestor have Visibility.Visible; opacity and
    /// size play no part.
    /// </summary>
    private bool IsEffectivelyVisible()
    {
        if (Visibility != Visibility.Visible)
            return false;

        var parent = VisualTreeHelper.GetParent(this);
        while (parent != null)
        {
            // Non-UIElement parents in the visual chain have no Visibility and are skipped.
            if (parent is UIElement element && element.Visibility != Visibility.Visible)
                return false;

            parent = VisualTreeHelper.GetParent(parent);
        }

        return true;
    }

    /// <summary>
    /// Records the palette visible at this moment as the baseline; if no palette can be built, the
    /// baseline is cleared so the theme wait does not compare against stale colours.
    /// </summary>
    private void CaptureCurrentPaletteBaseline()
    {
        if (TryBuildColorPalette(out var palette))
        {
            _themePaletteBaseline = palette;
            _hasThemePaletteBaseline = true;
            return;
        }

        _themePaletteBaseline = default;
        _hasThemePaletteBaseline = false;
    }

    /// <summary>
    /// Turns the current Image, palette and replacement mode into a new SvgImageSource, and only
    /// the async load decides whether it is shown.
    /// </summary>
    private void DoRefresh(SvgColorPalette palette)
    {
        var currentImage = Image ?? string.Empty;
        var disableColor = DisableColorReplacement;

        // Nothing the SVG actually depends on (image + palette + color-replacement mode, plus
        // the raster size gated in OnSvgImageSizeChanged) changed, so re-rendering only burns
        // the dispatcher and re-pays the SVG parse/cache. _forceNextRender re-paints a state
        // change that keeps the same image and palette.
        if (!_forceNextRender &&
            SvgImage.Source != null &&
            string.Equals(currentImage, _lastImage, StringComparison.Ordinal) &&
            palette.Equals(_lastPalette) &&
            disableColor == _lastDisableColorReplacement)
        {
            SpinnerDiag("DoRefresh -> no-op guard (unchanged)");
            return;
        }

        // Cleared here rather than after the load, so a failed read or discarded load does not
        // keep forcing later renders.
        _forceNextRender = false;

        // A blank Image clears the picture and is recorded as the displayed state, so repeating a
        // blank Image is skipped next time.
        if (string.IsNullOrWhiteSpace(currentImage))
        {
            SvgImage.Source = null;
            _lastImage = currentImage;
            _lastPalette = palette;
            _lastDisableColorReplacement = disableColor;
            return;
        }

        // A file that cannot be read leaves the current Source and last-render fields as they are.
        var filePath = ResolveImagePath(currentImage);
        if (!TryGetThemedSvgBytes(filePath, palette, disableColor, out var svgBytes))
        {
            return;
        }

        // A new source per render, so a load that is later discarded never touches the one on
        // screen.
        var svgSource = new SvgImageSource();

        // With a layout size, the rasteriser matches the box at the current scale; otherwise the
        // SVG renders at its natural size and the first SizeChanged with a real size renders
        // again.
        if (TryGetRasterSizeInPixels(SvgImage, out int pixelWidth, out int pixelHeight))
        {
            _lastRasterPixelWidth = pixelWidth;
            _lastRasterPixelHeight = pixelHeight;
            svgSource.RasterizePixelWidth = pixelWidth;
            svgSource.RasterizePixelHeight = pixelHeight;
            SpinnerDiag($"DoRefresh -> rendering at {pixelWidth}x{pixelHeight}");
        }
        else
        {
            SpinnerDiag("DoRefresh -> rendering at natural size (no layout size yet)");
        }

        // Each render takes a new version; a later render or an unload moves the counter on, so
        // this load is dropped when it finishes.
        var renderVersion = System.Threading.Interlocked.Increment(ref _renderVersion);
        // Fire-and-forget: the load handles its own exceptions, and results land on the control
        // only through the version check.
        _ = LoadSvgBytesIntoSourceAsync(svgSource, svgBytes, currentImage, palette, disableColor, renderVersion);
    }

    /// <summary>
    /// Worked examples: "bolt-icon.svg" becomes the Assets folder path joined with that name; a
    /// file URI becomes its local path; another absolute URI, a rooted path, or a path already
    /// starting with the Assets folder is returned unchanged.
    /// </summary>
    private string ResolveImagePath(string imageName)
    {
        if (string.IsNullOrWhiteSpace(imageName))
        {
            return imageName;
        }

        if (Uri.TryCreate(imageName, UriKind.Absolute, out var uri))
        {
            return uri.IsFile ? uri.LocalPath : imageName;
        }

        if (Path.IsPathRooted(imageName) || imageName.StartsWith(_assetLocation, StringComparison.OrdinalIgnoreCase))
        {
            return imageName;
        }

        return Path.Combine(_assetLocation, imageName);
    }

    /// <summary>
    /// Reads raw SVG text through a static, process-wide cache keyed by path ignoring case; failed
    /// reads are not cached, so a missing file is tried again on each render.
    /// </summary>
    private static bool TryReadSvgXml(string filePath, out string? svgXml)
    {
        lock (SvgFileCacheLock)
        {
            if (SvgFileCache.TryGetValue(filePath, out svgXml))
            {
                return true;
            }
        }

        // The file is read outside the lock so a slow read does not block lookups for other paths;
        // two concurrent misses may both read, and the later store wins.
        try
        {
            svgXml = File.ReadAllText(filePath);
        }
        catch
        {
            svgXml = null;
            return false;
        }

        lock (SvgFileCacheLock)
        {
            SvgFileCache[filePath] = svgXml;
        }

        return true;
    }

    /// <summary>
    /// Returns UTF-8 bytes of the recoloured SVG, caching them per path, palette and mode so that
    /// every control showing the same combination reuses one byte array.
    /// </summary>
    private static bool TryGetThemedSvgBytes(
        string filePath,
        SvgColorPalette palette,
        bool disableColorReplacement,
        out byte[] svgBytes)
    {
        // With replacement disabled the palette is replaced by default in the key, so every
        // palette shares one entry for that file.
        var cacheKey = new SvgRenderCacheKey(filePath, disableColorReplacement ? default : palette, disableColorReplacement);

        lock (ThemedSvgCacheLock)
        {
            if (ThemedSvgCache.TryGetValue(cacheKey, out svgBytes!))
            {
                return true;
            }
        }

        if (!TryReadSvgXml(filePath, out var svgXml))
        {
            svgBytes = null!;
            return false;
        }

        var themedSvgXml = disableColorReplacement ? svgXml! : ApplyColorReplacements(svgXml!, palette);
        svgBytes = Encoding.UTF8.GetBytes(themedSvgXml);

        lock (ThemedSvgCacheLock)
        {
            // A second check under the lock returns bytes another caller stored while this one
            // built its own, so all callers share one array.
            if (ThemedSvgCache.TryGetValue(cacheKey, out var cachedSvgBytes))
            {
                svgBytes = cachedSvgBytes;
                return true;
            }

            ThemedSvgCache[cacheKey] = svgBytes;
        }

        return true;
    }

    /// <summary>
    /// Copies the text into a StringBuilder only when a replacement occurs; input with no matching
    /// token, or an invalid palette, is returned as the same string.
    /// </summary>
    private static string ApplyColorReplacements(string svgXml, SvgColorPalette palette)
    {
        if (string.IsNullOrEmpty(svgXml) || !palette.IsValid)
        {
            return svgXml;
        }

        StringBuilder? editedSvg = null;
        var svg = svgXml.AsSpan();
        var copiedThrough = 0;

        // The bound keeps a full seven-character token in range; for example, "fill=\"#a3d1e2\""
        // has its token replaced by AccentReplacement while the surrounding quotes are copied as
        // they were.
        for (var i = 0; i <= svg.Length - 7; i++)
        {
            if (svg[i] != '#')
            {
                continue;
            }

            var replacement = GetReplacement(svg.Slice(i, 7), palette);
            if (replacement is null)
            {
                continue;
            }

            // Created lazily and sized a little above the input to leave room for replacements of
            // a different length.
            editedSvg ??= new StringBuilder(svgXml.Length + 16);
            editedSvg.Append(svg.Slice(copiedThrough, i - copiedThrough));
            editedSvg.Append(replacement);

            // Skips the rest of the replaced token, and copiedThrough marks where the next copy of
            // unchanged text starts.
            i += 6;
            copiedThrough = i + 1;
        }

        if (editedSvg is null)
        {
            return svgXml;
        }

        editedSvg.Append(svg.Slice(copiedThrough));
        return editedSvg.ToString();
    }

    /// <summary>
    /// Compares the seven-character slice against each source colour, ignoring case, and returns
    /// null for any other text.
    /// </summary>
    private static string? GetReplacement(ReadOnlySpan<char> token, SvgColorPalette palette)
    {
        if (token.Equals(LightSourceColor.AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            return palette.LightReplacement;
        }

        if (token.Equals(AccentSourceColor.AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            return palette.AccentReplacement;
        }

        return token.Equals(BaseSourceColor.AsSpan(), StringComparison.OrdinalIgnoreCase)
            ? palette.BaseReplacement
            : null;
    }

    /// <summary>
    /// Converts the layout size in DIPs to device pixels, rounding up; for example, 23.5 x 23.5 at
    /// scale 1.25 gives 29.375, which becomes 30 x 30. A missing XamlRoot counts as scale 1.
    /// </summary>
    private static bool TryGetRasterSizeInPixels(Image image, out int width, out int height)
    {
        var rasterizationScale = image.XamlRoot?.RasterizationScale ?? 1.0;
        width = (int)Math.Ceiling(image.ActualWidth * rasterizationScale);
        height = (int)Math.Ceiling(image.ActualHeight * rasterizationScale);
        return width > 0 && height > 0;
    }

    /// <summary>
    /// Decodes the SVG bytes into svgSource, then installs it only if no newer render started and
    /// the control is still in the tree.
    /// </summary>
    private async Task LoadSvgBytesIntoSourceAsync(
        SvgImageSource svgSource,
        byte[] svgBytes,
        string imageName,
        SvgColorPalette palette,
        bool disableColorReplacement,
        int renderVersion)
    {
        try
        {
            using var stream = new InMemoryRandomAccessStream();
            await stream.WriteAsync(svgBytes.AsBuffer());
            stream.Seek(0);

            await svgSource.SetSourceAsync(stream);

            // Checked after the awaits, because another render or an unload may have moved the
            // version on while decoding ran.
            if (renderVersion != _renderVersion || XamlRoot is null)
            {
                SpinnerDiag($"LoadSvg -> DISCARDED (version {renderVersion} vs {_renderVersion}, inTree={XamlRoot is not null})");
                return;
            }

            // The last-render fields are written only here, so they always describe the source
            // that is on screen.
            SvgImage.Source = svgSource;
            _lastImage = imageName;
            _lastPalette = palette;
            _lastDisableColorReplacement = disableColorReplacement;
            SpinnerDiag($"LoadSvg -> Source SET (raster={svgSource.RasterizePixelWidth}x{svgSource.RasterizePixelHeight})");
        }
        catch (Exception ex)
        {
            SpinnerDiag($"LoadSvg -> EXCEPTION {ex.GetType().Name}: {ex.Message}");
            // A failure on the current render clears the picture and resets the recorded state, so
            // the next refresh is not skipped as unchanged.
            if (renderVersion == _renderVersion && XamlRoot is not null)
            {
                SvgImage.Source = null;
                _lastImage = null;
                _lastPalette = default;
                _lastDisableColorReplacement = false;
            }
        }
    }

    /// <summary>
    /// Fails unless both carrier TextBlocks have SolidColorBrush foregrounds, and uses their
    /// colours without alpha as hex strings.
    /// </summary>
    private bool TryBuildColorPalette(out SvgColorPalette palette)
    {
        if (!TryGetBrushColor(BaseColor, out var baseColor) ||
            !TryGetBrushColor(HighlightColor, out var highlightColor))
        {
            palette = default;
            return false;
        }

        var baseHex = ToHexColor(baseColor);

        // Monotone mode maps all three source colours to the base colour.
        if (MonotoneIcon)
        {
            palette = new SvgColorPalette(baseHex, baseHex, baseHex);
            return true;
        }

        // For example, a highlight channel of 0 becomes 51 for light in dark mode (0 + 255 * 0.2);
        // in light mode it becomes 204 for light and 102 for accent. Base always keeps the base
        // brush colour.
        palette = ActualTheme == ElementTheme.Dark
            ? new SvgColorPalette(
                ToHexColor(BlendWithWhite(highlightColor, 0.2)),
                ToHexColor(highlightColor),
                baseHex)
            : new SvgColorPalette(
                ToHexColor(BlendWithWhite(highlightColor, 0.8)),
                ToHexColor(BlendWithWhite(highlightColor, 0.4)),
                baseHex);
        return true;
    }

    /// <summary>
    /// A value type holding three replacement hex strings and compared by ordinal string equality,
    /// so it works as a palette baseline, a last-render record and part of a cache key.
    /// </summary>
    private readonly struct SvgColorPalette : IEquatable<SvgColorPalette>
    {
        public SvgColorPalette(string lightReplacement, string accentReplacement, string baseReplacement)
        {
            // The constructor maps null to empty, and IsValid then rejects the palette.
            LightReplacement = lightReplacement ?? string.Empty;
            AccentReplacement = accentReplacement ?? string.Empty;
            BaseReplacement = baseReplacement ?? string.Empty;
        }

        public string LightReplacement { get; }

        public string AccentReplacement { get; }

        public string BaseReplacement { get; }

        /// <summary>
        /// ApplyColorReplacements leaves the SVG unchanged unless all three replacements are
        /// non-empty.
        /// </summary>
        public bool IsValid =>
            LightReplacement.Length > 0 &&
            AccentReplacement.Length > 0 &&
            BaseReplacement.Length > 0;

        public bool Equals(SvgColorPalette other) =>
            string.Equals(LightReplacement, other.LightReplacement, StringComparison.Ordinal) &&
            string.Equals(AccentReplacement, other.AccentReplacement, StringComparison.Ordinal) &&
            string.Equals(BaseReplacement, other.BaseReplacement, StringComparison.Ordinal);

        public override bool Equals(object? obj) => obj is SvgColorPalette other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(
            LightReplacement, AccentReplacement, BaseReplacement);
    }

    /// <summary>
    /// Cache key for ThemedSvgCache: the path is compared ignoring case, matching SvgFileCache,
    /// while the palette is compared ordinally.
    /// </summary>
    private readonly struct SvgRenderCacheKey : IEquatable<SvgRenderCacheKey>
    {
        public SvgRenderCacheKey(string filePath, SvgColorPalette palette, bool disableColorReplacement)
        {
            FilePath = filePath ?? string.Empty;
            Palette = palette;
            DisableColorReplacement = disableColorReplacement;
        }

        public string FilePath { get; }

        public SvgColorPalette Palette { get; }

        public bool DisableColorReplacement { get; }

        /// <summary>
        /// Equals and GetHashCode both treat the path case-insensitively, so keys that are equal
        /// always hash the same.
        /// </summary>
        public bool Equals(SvgRenderCacheKey other) =>
            string.Equals(FilePath, other.FilePath, StringComparison.OrdinalIgnoreCase) &&
            Palette.Equals(other.Palette) &&
            DisableColorReplacement == other.DisableColorReplacement;

        public override bool Equals(object? obj) => obj is SvgRenderCacheKey other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(
            StringComparer.OrdinalIgnoreCase.GetHashCode(FilePath),
            Palette.GetHashCode(),
            DisableColorReplacement);
    }

    /// <summary>
    /// Static caches shared by every instance, each guarded by its own lock; nothing in this class
    /// removes entries.
    /// </summary>
    private static readonly Dictionary<string, string> SvgFileCache = new(StringComparer.OrdinalIgnoreCase);
    private static readonly object SvgFileCacheLock = new();
    private static readonly Dictionary<SvgRenderCacheKey, byte[]> ThemedSvgCache = new();
    private static readonly object ThemedSvgCacheLock = new();


    /// <summary>
    /// Only a SolidColorBrush yields a colour; any other brush type, or none, fails the palette
    /// build.
    /// </summary>
    private static bool TryGetBrushColor(TextBlock textBlock, out Color color)
    {
        if (textBlock.Foreground is SolidColorBrush brush)
        {
            color = brush.Color;
            return true;
        }

        color = default;
        return false;
    }

    /// <summary>
    /// Moves each RGB channel toward 255 by the given fraction and keeps alpha; for example, a
    /// channel of 100 at 0.2 gives 100 + 155 * 0.2 = 131.
    /// </summary>
    private static Color BlendWithWhite(Color originalColor, double amount)
    {
        byte Blend(byte channel, double factor) => (byte)Math.Round(channel + ((255 - channel) * factor));

        // Fractions outside 0 to 1 would push channels past the byte range, so they throw.
        if (amount < 0 || amount > 1)
            throw new ArgumentOutOfRangeException(nameof(amount));

        return Color.FromArgb(
            originalColor.A,
            Blend(originalColor.R, amount),
            Blend(originalColor.G, amount),
            Blend(originalColor.B, amount));
    }

    /// <summary>
    /// Writes uppercase #RRGGBB and drops alpha; for example, R=16, G=32, B=255 gives "#1020FF".
    /// </summary>
    private static string ToHexColor(Color color)
        => $"#{color.R:X2}{color.G:X2}{color.B:X2}";
}
