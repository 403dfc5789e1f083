/*
 * Lays out children left to right and wraps them into lines, offsetting each line according to
 * HorizontalContentAlignment; with Orientation set to Vertical it hands measure and arrange to the
 * base Panel. When ForceOneRow is set, measure and arrange each try to fit all visible children on
 * one row by shrinking them toward their MinWidth, and fall back to wrapping if they cannot fit.
 * While loaded, the panel watches each child's Visibility and size and resyncs those subscriptions
 * after every layout pass. Every change, including a layout property change, is funnelled into one
 * queued measure and arrange invalidation.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed class AlignableWrapPanel : Panel
{
    /// <summary>
    /// All layout properties share OnLayoutPropertyChanged, so changing any of them queues a single
    /// refresh rather than invalidating at once.
    /// </summary>
    public static readonly DependencyProperty ForceOneRowProperty =
        DependencyProperty.Register(nameof(ForceOneRow), typeof(bool), typeof(AlignableWrapPanel),
            new PropertyMetadata(false, OnLayoutPropertyChanged));

    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(AlignableWrapPanel),
            new PropertyMetadata(Orientation.Horizontal, OnLayoutPropertyChanged));

    public static readonly DependencyProperty HorizontalSpacingProperty =
        DependencyProperty.Register(nameof(HorizontalSpacing), typeof(double), typeof(AlignableWrapPanel),
            new PropertyMetadata(0.0, OnLayoutPropertyChanged));

    public static readonly DependencyProperty VerticalSpacingProperty =
        DependencyProperty.Register(nameof(VerticalSpacing), typeof(double), typeof(AlignableWrapPanel),
            new PropertyMetadata(0.0, OnLayoutPropertyChanged));

    public static readonly DependencyProperty HorizontalContentAlignmentProperty =
        DependencyProperty.Register(nameof(HorizontalContentAlignment), typeof(HorizontalAlignment), typeof(AlignableWrapPanel),
            new PropertyMetadata(HorizontalAlignment.Left, OnLayoutPropertyChanged));

    /// <summary>
    /// Guards EnableChildTracking and DisableChildTracking so repeated Loaded or Unloaded events do
    /// not add or remove the LayoutUpdated handler twice.
    /// </summary>
    private bool _isChildTrackingEnabled;
    /// <summary>
    /// True while a refresh callback waits on the dispatcher, so a burst of child changes produces
    /// one invalidation.
    /// </summary>
    private bool _layoutRefreshQueued;
    /// <summary>
    /// Keys are the children whose Visibility is being watched; the values are the tokens needed to
    /// unregister each callback.
    /// </summary>
    private readonly Dictionary<UIElement, long> _visibilityPropertyTokens = new();
    /// <summary>
    /// HashSet Add and Remove return false for repeats, which keeps each child's SizeChanged
    /// handler attached at most once.
    /// </summary>
    private readonly HashSet<FrameworkElement> _sizeChangedChildren = new();

    public AlignableWrapPanel()
    {
        Loaded += OnPanelLoaded;
        Unloaded += OnPanelUnloaded;
    }

    public bool ForceOneRow
    {
        get => (bool)GetValue(ForceOneRowProperty);
        set => SetValue(ForceOneRowProperty, value);
    }

    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    public double HorizontalSpacing
    {
        get => (double)GetValue(HorizontalSpacingProperty);
        set => SetValue(HorizontalSpacingProperty, value);
    }

    public double VerticalSpacing
    {
        get => (double)GetValue(VerticalSpacingProperty);
        set => SetValue(VerticalSpacingProperty, value);
    }

    public HorizontalAlignment HorizontalContentAlignment
    {
        get => (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty);
        set => SetValue(HorizontalContentAlignmentProperty, value);
    }

    private static void OnLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((AlignableWrapPanel)d).RequestLayoutRefresh();
    }

    private void OnPanelLoaded(object sender, RoutedEventArgs e)
    {
        EnableChildTracking();
        RequestLayoutRefresh();
    }

    private void OnPanelUnloaded(object sender, RoutedEventArgs e)
    {
        DisableChildTracking();
    }

    private void EnableChildTracking()
    {
        if (_isChildTrackingEnabled)
            return;

        LayoutUpdated += OnPanelLayoutUpdated;
        _isChildTrackingEnabled = true;
        SyncChildSubscriptions();
    }

    private void DisableChildTracking()
    {
        if (!_isChildTrackingEnabled)
            return;

        LayoutUpdated -= OnPanelLayoutUpdated;
        _isChildTrackingEnabled = false;

        // The keys are copied first because DetachChildListeners removes entries from the
        // dictionary during the loop.
        foreach (var child in _visibilityPropertyTokens.Keys.ToList())
        {
            DetachChildListeners(child);
        }

        _visibilityPropertyTokens.Clear();
        _sizeChangedChildren.Clear();
        // Cleared so that a request made after the panel loads again is not swallowed by a stale
        // flag.
        _layoutRefreshQueued = false;
    }

    /// <summary>
    /// Runs after each layout pass, which is how children added or removed since the last pass get
    /// attached or detached.
    /// </summary>
    private void OnPanelLayoutUpdated(object? sender, object e)
    {
        SyncChildSubscriptions();
    }

    private void SyncChildSubscriptions()
    {
        var currentChildren = Children.Cast<UIElement>().ToHashSet();

        // Detaches only children that have left the collection; AttachChildListeners skips
        // children it already tracks, so reattaching every current child on each pass adds no
        // duplicates.
        foreach (var child in _visibilityPropertyTokens.Keys.ToList())
        {
            if (!currentChildren.Contains(child))
            {
                DetachChildListeners(child);
            }
        }

        foreach (var child in currentChildren)
        {
            AttachChildListeners(child);
        }
    }

    private void AttachChildListeners(UIElement child)
    {
        if (!_visibilityPropertyTokens.ContainsKey(child))
        {
            var token = child.RegisterPropertyChangedCallback(
                UIElement.VisibilityProperty,
                OnChildVisibilityPropertyChanged);

            _visibilityPropertyTokens[child] = token;
        }

        if (child is FrameworkElement fe && _sizeChangedChildren.Add(fe))
        {
            fe.SizeChanged += OnChildSizeChanged;
        }
    }

    private void DetachChildListeners(UIElement child)
    {
        if (_visibilityPropertyTokens.TryGetValue(child, out var token))
        {
            child.UnregisterPropertyChangedCallback(UIElement.VisibilityProperty, token);
            _visibilityPropertyTokens.Remove(child);
        }

        if (child is FrameworkElement fe && _sizeChangedChildren.Remove(fe))
        {
            fe.SizeChanged -= OnChildSizeChanged;
        }
    }

    private void OnChildVisibilityPropertyChanged(DependencyObject sender, DependencyProperty dp)
    {
        RequestLayoutRefresh();
    }

    private void OnChildSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Only an actual size change requests a refresh, so a SizeChanged with equal sizes does
        // not start another layout round.
        if (e.NewSize != e.PreviousSize)
        {
            RequestLayoutRefresh();
        }
    }

    /// <summary>
    /// Coalesces requests: the first one sets the flag and enqueues one invalidation, and later
    /// ones return until it runs. If there is no DispatcherQueue or TryEnqueue fails, the flag is
    /// cleared and the panel invalidates immediately instead.
    /// </summary>
    private void RequestLayoutRefresh()
    {
        if (_layoutRefreshQueued)
            return;

        if (DispatcherQueue is { } queue)
        {
            _layoutRefreshQueued = true;

            if (queue.TryEnqueue(() =>
            {
                _layoutRefreshQueued = false;
                InvalidateMeasure();
                InvalidateArrange();
            }))
            {
                return;
            }

            _layoutRefreshQueued = false;
        }

        InvalidateMeasure();
        InvalidateArrange();
    }

    /// <summary>
    /// Only horizontal orientation has a custom layout; vertical uses the base Panel measure.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize)
    {
        if (Orientation == Orientation.Horizontal)
            return MeasureHorizontal(availableSize);

        return base.MeasureOverride(availableSize);
    }

    /// <summary>
    /// A NaN MaxWidth is read as unbounded, and elements that are not FrameworkElements get a range
    /// of 0 to infinity.
    /// </summary>
    private static (double min, double max) GetMinMax(UIElement el)
    {
        if (el is FrameworkElement fe)
        {
            var min = fe.MinWidth;
            var max = fe.MaxWidth;
            if (double.IsNaN(max))
                max = double.PositiveInfinity;
            return (min, max);
        }

        return (min: 0, max: double.PositiveInfinity);
    }

    /// <summary>
    /// Starts each width from the child's DesiredSize clamped to its MinWidth and MaxWidth. If the
    /// row is too wide, it shrinks the children in proportion to their slack above MinWidth. It
    /// returns false when there are no children, when the MinWidths plus spacing already exceed the
    /// width, or when the total slack cannot cover the overflow. Example: width 200, spacing 10,
    /// widths 120 and 100, mins 50 and 80: the overflow is 30 and the slack is 70 and 20, so the
    /// cuts are 23.33 and 6.67, giving 96.67 + 93.33 + 10 = 200.
    /// </summary>
    private static bool TryGetSingleRowWidths(
        IList<UIElement> visibleChildren,
        double availableWidth,
        double horizontalSpacing,
        out List<double> widths,
        out double totalWidth)
    {
        widths = new List<double>();
        totalWidth = 0;

        if (visibleChildren.Count == 0)
        {
            return false;
        }

        // n children have n - 1 gaps between them.
        var spacingTotal = horizontalSpacing * Math.Max(0, visibleChildren.Count - 1);
        var mins = new double[visibleChildren.Count];
        widths = new List<double>(visibleChildren.Count);

        var minRequired = spacingTotal;
        for (int i = 0; i < visibleChildren.Count; i++)
        {
            var child = visibleChildren[i];
            var (min, max) = GetMinMax(child);
            var measuredWidth = Math.Clamp(child.DesiredSize.Width, min, max);

            mins[i] = min;
            widths.Add(measuredWidth);
            minRequired += min;
        }

        // An infinite width can never be too small, so it skips this check and the shrink step.
        if (!double.IsInfinity(availableWidth) && availableWidth < minRequired)
        {
            return false;
        }

        totalWidth = widths.Sum() + spacingTotal;

        if (double.IsInfinity(availableWidth) || totalWidth <= availableWidth)
        {
            return true;
        }

        var overflow = totalWidth - availableWidth;
        var totalShrinkable = 0.0;

        for (int i = 0; i < widths.Count; i++)
        {
            totalShrinkable += Math.Max(0, widths[i] - mins[i]);
        }

        if (totalShrinkable < overflow)
        {
            return false;
        }

        for (int i = 0; i < widths.Count; i++)
        {
            var shrinkable = Math.Max(0, widths[i] - mins[i]);
            if (shrinkable <= 0)
            {
                continue;
            }

            var reduction = overflow * (shrinkable / totalShrinkable);
            widths[i] = Math.Max(mins[i], widths[i] - reduction);
        }

        // Clamping to MinWidth in the proportional pass can leave some overflow; that overflow is
        // taken from the rightmost children first, each down to its MinWidth.
        var remainingOverflow = widths.Sum() + spacingTotal - availableWidth;
        if (remainingOverflow > 0)
        {
            for (int i = widths.Count - 1; i >= 0 && remainingOverflow > 0; i--)
            {
                var shrinkable = Math.Max(0, widths[i] - mins[i]);
                if (shrinkable <= 0)
                {
                    continue;
                }

                var reduction = Math.Min(shrinkable, remainingOverflow);
                widths[i] -= reduction;
                remainingOverflow -= reduction;
            }
        }

        totalWidth = widths.Sum() + spacingTotal;
        // The 0.01 tolerance absorbs floating-point rounding in the sums.
        return totalWidth <= availableWidth + 0.01;
    }

    private Size MeasureHorizontal(Size availableSize)
    {
        // available width can be infinite when placed in StackPanel/ScrollViewer
        var panelW = double.IsInfinity(availableSize.Width) ? double.PositiveInfinity : availableSize.Width;
        var hSpacing = this.HorizontalSpacing;
        var vSpacing = this.VerticalSpacing;

        // Collapsed children are left out of both measuring and line breaking.
        var visibleChildren = Children.Cast<UIElement>()
            .Where(c => c.Visibility != Visibility.Collapsed)
            .ToList();

        // Measure each child with the panel width, limited by the child's MaxWidth, and the panel's height.
        foreach (var el in visibleChildren)
        {
            var (min, max) = GetMinMax(el);

            // measure
            el.Measure(new Size(Math.Min(panelW, max), availableSize.Height));
        }

        // If the single-row fit fails, measurement falls through to the wrap layout below.
        if (ForceOneRow && visibleChildren.Any() &&
            TryGetSingleRowWidths(visibleChildren, panelW, hSpacing, out var singleRowWidths, out var totalWidth))
        {
            for (int i = 0; i < visibleChildren.Count; i++)
            {
                // Children are measured again at their assigned widths so that DesiredSize matches
                // the shrunk row; the result is the row's width and the height of its tallest
                // child.
                visibleChildren[i].Measure(new Size(singleRowWidths[i], availableSize.Height));
            }

            var maxWidth = totalWidth;
            var maxH = visibleChildren.Max(c => c.DesiredSize.Height);

            return new Size(maxWidth, maxH);
        }

        // Now wrap-layout based on each child's DesiredSize
        double lineWidth = 0;
        double lineMaxH = 0;

        double measuredMaxWidth = 0;
        double measuredTotalH = 0;

        bool lineHasChildren = false;

        foreach (var el in visibleChildren)
        {
            var d = el.DesiredSize;

            if (lineHasChildren && (lineWidth + d.Width + hSpacing > panelW))
            {
                // commit current line
                measuredMaxWidth = Math.Max(measuredMaxWidth, lineWidth);
                measuredTotalH += lineMaxH + vSpacing;

                // start new line with this child
                lineWidth = d.Width;
                lineMaxH = d.Height;
            }
            else
            {
                // add this child to current line
                if (lineHasChildren)
                    lineWidth += hSpacing;

                lineWidth += d.Width;
                lineMaxH = Math.Max(lineMaxH, d.Height);
            }

            lineHasChildren = true;
        }

        // commit last line
        measuredMaxWidth = Math.Max(measuredMaxWidth, lineWidth);
        measuredTotalH += lineMaxH; // no trailing spacing needed

        return new Size(measuredMaxWidth, measuredTotalH);
    }

    /// <summary>
    /// Horizontal layout always reports finalSize, whatever width the lines actually use.
    /// </summary>
    protected override Size ArrangeOverride(Size finalSize)
    {
        if (Orientation == Orientation.Horizontal)
        {
            ArrangeHorizontal(finalSize);
            return finalSize;
        }

        return base.ArrangeOverride(finalSize);
    }

    /// <summary>
    /// Repeats the measure pass's line breaking against finalSize.Width, so lines break where the
    /// arranged width allows, and places each line through ArrangeLine.
    /// </summary>
    private void ArrangeHorizontal(Size finalSize)
    {
        var hSpacing = this.HorizontalSpacing;
        var vSpacing = this.VerticalSpacing;
        var panelW = finalSize.Width;

        var visibleChildren = Children.Cast<UIElement>()
            .Where(c => c.Visibility != Visibility.Collapsed)
            .ToList();

        if (ForceOneRow && visibleChildren.Any() &&
            TryGetSingleRowWidths(visibleChildren, panelW, hSpacing, out var singleRowWidths, out var totalWidth))
        {
            // Alignment offsets apply only for a finite width, and Math.Max keeps an overfull row
            // from starting left of zero. Example: with width 300 and a row of 200, Center starts
            // at 50 and Right at 100.
            var startX = HorizontalContentAlignment switch
            {
                HorizontalAlignment.Center when !double.IsInfinity(panelW) => Math.Max(0, (panelW - totalWidth) / 2),
                HorizontalAlignment.Right when !double.IsInfinity(panelW) => Math.Max(0, panelW - totalWidth),
                _ => 0
            };

            var x = startX;
            for (int i = 0; i < visibleChildren.Count; i++)
            {
                var child = visibleChildren[i];
                var width = singleRowWidths[i];
                // Every child sits at y 0 with its own desired height and the width computed for
                // it.
                child.Arrange(new Rect(x, 0, width, child.DesiredSize.Height));
                x += width + hSpacing;
            }

            return;
        }

        var line = new List<UIElement>();
        double lineWidth = 0;
        double lineMaxH = 0;
        double y = 0;

        bool lineHasChildren = false;

        foreach (var el in visibleChildren)
        {
            var d = el.DesiredSize;
            bool wrap = lineHasChildren && (lineWidth + d.Width + hSpacing > panelW);

            if (wrap)
            {
                // The finished line is placed, then y moves down by its tallest child plus
                // VerticalSpacing.
                ArrangeLine(line, y, lineMaxH, panelW);

                y += lineMaxH + vSpacing;
                line.Clear();
                lineWidth = 0;
                lineMaxH = 0;
                lineHasChildren = false;
            }

            if (lineHasChildren) lineWidth += hSpacing;
            line.Add(el);
            lineWidth += d.Width;
            lineMaxH = Math.Max(lineMaxH, d.Height);
            lineHasChildren = true;
        }

        if (line.Count > 0)
            ArrangeLine(line, y, lineMaxH, panelW);
    }

    /// <summary>
    /// Offsets the line by its width, computed from the desired widths plus the gaps, then arranges
    /// each child top-aligned at its own desired height. Widths are clamped to MinWidth and
    /// MaxWidth widened by the horizontal margins, because DesiredSize includes the margin; a
    /// MaxWidth of 100 with margins of 4 on each side allows up to 108.
    /// </summary>
    private void ArrangeLine(IList<UIElement> children, double y, double height, double panelW)
    {
        var hSpacing = this.HorizontalSpacing;

        double lineWidth = children.Sum(c => c.DesiredSize.Width) + hSpacing * Math.Max(0, children.Count - 1);

        double startX = HorizontalContentAlignment switch
        {
            HorizontalAlignment.Center => Math.Max(0, (panelW - lineWidth) / 2),
            HorizontalAlignment.Right => Math.Max(0, panelW - lineWidth),
            _ => 0
        };

        double x = startX;

        foreach (var child in children)
        {
            var d = child.DesiredSize;

            var (min, max) = GetMinMax(child);

            var marginW = child is FrameworkElement fe ? fe.Margin.Left + fe.Margin.Right : 0;
            var w = Math.Clamp(d.Width, min + marginW, max + marginW);

            child.Arrange(new Rect(x, y, w, d.Height));
            x += w + hSpacing;
        }
    }
}
