/*
 * Extends the toolkit RangeSelector so its track is split into three proportional colored columns,
 * below the start thumb, between the thumbs and above the end thumb, and can show formatted value
 * labels over the thumbs. Template parts are looked up in OnApplyTemplate, and every later update
 * checks for null before using them. Value changes, size changes, drag events and property changes
 * all feed into UpdateRangeColumns and UpdateValueToolTips. During a drag the column widths come
 * from the live pixel geometry of the active rectangle; otherwise they come from the Minimum,
 * Maximum, RangeStart and RangeEnd values. When HasNeutralRange is false the start thumb and its
 * label are hidden and the track has only two segments.
 */
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Shapes;
using BRALEREX.ElneRa.Shared.Localization;
using System;
using Windows.Foundation;

namespace BRALEREX.ElneRa.Components.Controls;

public class QualityRangeSelectorTrack : RangeSelector
{
    /// <summary>
    /// Toggles the value labels; it defaults to false, so labels stay collapsed until it is set.
    /// </summary>
    public static readonly DependencyProperty ShowValuesProperty =
        DependencyProperty.Register(nameof(ShowValues), typeof(bool), typeof(QualityRangeSelectorTrack), new PropertyMetadata(false, OnShowValuesChanged));

    /// <summary>
    /// Text appended to each label, such as "%" turning 12.5 into "12.5%".
    /// </summary>
    public static readonly DependencyProperty ValueSuffixProperty =
        DependencyProperty.Register(nameof(ValueSuffix), typeof(string), typeof(QualityRangeSelectorTrack), new PropertyMetadata(string.Empty, OnValueSuffixChanged));

    /// <summary>
    /// When true (the default) the track has three segments and two thumbs; when false only the end
    /// thumb is shown and it splits the track in two.
    /// </summary>
    public static readonly DependencyProperty HasNeutralRangeProperty =
        DependencyProperty.Register(nameof(HasNeutralRange), typeof(bool), typeof(QualityRangeSelectorTrack), new PropertyMetadata(true, OnHasNeutralRangeChanged));

    private ColumnDefinition? _criticalColumn;
    private ColumnDefinition? _cautionColumn;
    private ColumnDefinition? _successColumn;
    private Rectangle? _activeRectangle;
    private FrameworkElement? _minValueToolTip;
    private FrameworkElement? _maxValueToolTip;
    private TextBlock? _minValueTextBlock;
    private TextBlock? _maxValueTextBlock;
    private Thumb? _minThumb;
    private Thumb? _maxThumb;
    /// <summary>
    /// Set between DragStarted and DragCompleted so UpdateRangeColumns can follow the rectangle
    /// under the pointer instead of the bound values.
    /// </summary>
    private bool _isDragging;

    public bool ShowValues
    {
        get { return (bool)GetValue(ShowValuesProperty); }
        set { SetValue(ShowValuesProperty, value); }
    }

    public string ValueSuffix
    {
        get { return (string)GetValue(ValueSuffixProperty); }
        set { SetValue(ValueSuffixProperty, value); }
    }

    public bool HasNeutralRange
    {
        get { return (bool)GetValue(HasNeutralRangeProperty); }
        set { SetValue(HasNeutralRangeProperty, value); }
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // A missing or differently typed part leaves its field null, and the methods that need it
        // return early instead of throwing.
        _criticalColumn = GetTemplateChild("CriticalRangeColumn") as ColumnDefinition;
        _cautionColumn = GetTemplateChild("CautionRangeColumn") as ColumnDefinition;
        _successColumn = GetTemplateChild("SuccessRangeColumn") as ColumnDefinition;
        _activeRectangle = GetTemplateChild("ActiveRectangle") as Rectangle;
        _minValueToolTip = GetTemplateChild("MinValueToolTip") as FrameworkElement;
        _maxValueToolTip = GetTemplateChild("MaxValueToolTip") as FrameworkElement;
        _minValueTextBlock = GetTemplateChild("MinValueTextBlock") as TextBlock;
        _maxValueTextBlock = GetTemplateChild("MaxValueTextBlock") as TextBlock;
        _minThumb = GetTemplateChild("MinThumb") as Thumb;
        _maxThumb = GetTemplateChild("MaxThumb") as Thumb;

        if (_minThumb is not null)
        {
            AutomationProperties.SetName(_minThumb, Strings.quality_range_min_thumb);
        }

        if (_maxThumb is not null)
        {
            AutomationProperties.SetName(_maxThumb, Strings.quality_range_max_thumb);
        }

        // Removing before adding keeps one handler attached when the template is applied more than
        // once.
        SizeChanged -= QualityRangeSelectorTrack_SizeChanged;
        SizeChanged += QualityRangeSelectorTrack_SizeChanged;
        AttachThumbEvents(_minThumb);
        AttachThumbEvents(_maxThumb);
        // Runs after the thumbs are fetched so a HasNeutralRange value set before the template
        // existed is applied now.
        UpdateThumbVisibility();
        ValueChanged -= QualityRangeSelector_ValueChanged;
        ValueChanged += QualityRangeSelector_ValueChanged;

        // Sets the first layout from the current values, which also positions the labels.
        UpdateRangeColumns();
    }

    private static void OnShowValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((QualityRangeSelectorTrack)d).UpdateValueToolTips();
    }

    private static void OnValueSuffixChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((QualityRangeSelectorTrack)d).UpdateValueToolTips();
    }

    private static void OnHasNeutralRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        QualityRangeSelectorTrack selector = (QualityRangeSelectorTrack)d;
        selector.UpdateThumbVisibility();
        selector.UpdateRangeColumns();
        selector.UpdateValueToolTips();
    }

    /// <summary>
    /// Label positions are pixel offsets computed from the track width, so a resize has to
    /// recompute them.
    /// </summary>
    private void QualityRangeSelectorTrack_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        UpdateValueToolTips();
    }

    private void AttachThumbEvents(Thumb? thumb)
    {
        if (thumb is null)
        {
            return;
        }

        thumb.DragStarted -= Thumb_DragStarted;
        thumb.DragStarted += Thumb_DragStarted;
        thumb.DragDelta -= Thumb_DragDelta;
        thumb.DragDelta += Thumb_DragDelta;
        thumb.DragCompleted -= Thumb_DragCompleted;
        thumb.DragCompleted += Thumb_DragCompleted;
    }

    private void UpdateThumbVisibility()
    {
        if (_minThumb is not null)
        {
            _minThumb.Visibility = HasNeutralRange ? Visibility.Visible : Visibility.Collapsed;
            _minThumb.IsTabStop = HasNeutralRange;
        }

        if (_maxThumb is not null)
        {
            _maxThumb.Visibility = Visibility.Visible;
            _maxThumb.IsTabStop = true;
        }
    }

    private void QualityRangeSelector_ValueChanged(object? sender, RangeChangedEventArgs e)
    {
        UpdateRangeColumns();
    }

    private void Thumb_DragStarted(object sender, DragStartedEventArgs e)
    {
        _isDragging = true;
    }

    /// <summary>
    /// The updates are queued instead of run directly so they read the rectangle after the base
    /// control has handled the same drag step.
    /// </summary>
    private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
    {
        DispatcherQueue.TryEnqueue(UpdateRangeColumns);
        DispatcherQueue.TryEnqueue(UpdateValueToolTips);
    }

    private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
    {
        _isDragging = false;
        UpdateRangeColumns();
        UpdateValueToolTips();
    }

    /// <summary>
    /// Star widths are relative weights, so raw value spans can be used as-is: Minimum 0, Maximum
    /// 100, RangeStart 30, RangeEnd 70 gives 30*, 40*, 30*.
    /// </summary>
    public void UpdateRangeColumns()
    {
        if (_criticalColumn is null || _cautionColumn is null || _successColumn is null)
        {
            return;
        }

        // If the live geometry is unusable it falls through to the value-based layout below.
        if (_isDragging && UpdateRangeColumnsFromLiveSelection())
        {
            UpdateValueToolTips();
            return;
        }

        double range = Maximum - Minimum;

        // An empty or inverted range fills the track with the first column so no division by zero
        // happens.
        if (range <= 0)
        {
            _criticalColumn.Width = new GridLength(1, GridUnitType.Star);
            _cautionColumn.Width = new GridLength(0, GridUnitType.Star);
            _successColumn.Width = new GridLength(0, GridUnitType.Star);
            return;
        }

        // Clamping keeps an out-of-range start or end from producing negative weights or weights
        // past the track.
        double start = Math.Clamp(RangeStart, Minimum, Maximum);
        double end = Math.Clamp(RangeEnd, Minimum, Maximum);

        // Two-segment mode ignores RangeStart: with end 70 of 0 to 100 the weights are 70*, 0*,
        // 30*.
        if (!HasNeutralRange)
        {
            _criticalColumn.Width = new GridLength(Math.Max(0, end - Minimum), GridUnitType.Star);
            _cautionColumn.Width = new GridLength(0, GridUnitType.Star);
            _successColumn.Width = new GridLength(Math.Max(0, Maximum - end), GridUnitType.Star);
            UpdateValueToolTips();
            return;
        }

        _criticalColumn.Width = new GridLength(Math.Max(0, start - Minimum), GridUnitType.Star);
        _cautionColumn.Width = new GridLength(Math.Max(0, end - start), GridUnitType.Star);
        _successColumn.Width = new GridLength(Math.Max(0, Maximum - end), GridUnitType.Star);
        UpdateValueToolTips();
    }

    /// <summary>
    /// Returns true only when it has set the columns from pixel positions; false lets the caller
    /// use the values instead.
    /// </summary>
    private bool UpdateRangeColumnsFromLiveSelection()
    {
        if (_activeRectangle is null || _criticalColumn is null || _cautionColumn is null || _successColumn is null)
        {
            return false;
        }

        // The rectangle's parent width is taken as the full track width, and pixel offsets act as
        // star weights because only their ratio matters.
        double totalWidth = _activeRectangle.Parent is FrameworkElement parent
            ? parent.ActualWidth
            : 0;
        double startPosition = Canvas.GetLeft(_activeRectangle);
        double selectedWidth = _activeRectangle.Width;

        // A track that is not yet laid out, or a rectangle without a set position or width, cannot
        // be measured, so the caller falls back.
        if (totalWidth <= 0 || double.IsNaN(startPosition) || double.IsNaN(selectedWidth))
        {
            return false;
        }

        if (!HasNeutralRange)
        {
            // The end edge of the rectangle marks the split; with left 40, width 100 on a 200 px
            // track, the weights are 140* and 60*.
            double criticalWidth = Math.Clamp(startPosition + selectedWidth, 0, totalWidth);
            _criticalColumn.Width = new GridLength(criticalWidth, GridUnitType.Star);
            _cautionColumn.Width = new GridLength(0, GridUnitType.Star);
            _successColumn.Width = new GridLength(Math.Max(0, totalWidth - criticalWidth), GridUnitType.Star);
            return true;
        }

        _criticalColumn.Width = new GridLength(Math.Max(0, startPosition), GridUnitType.Star);
        _cautionColumn.Width = new GridLength(Math.Max(0, selectedWidth), GridUnitType.Star);
        _successColumn.Width = new GridLength(Math.Max(0, totalWidth - startPosition - selectedWidth), GridUnitType.Star);
        return true;
    }

    /// <summary>
    /// Sets label visibility and text, then places each label centered over its value as a pixel
    /// offset on the track.
    /// </summary>
    private void UpdateValueToolTips()
    {
        if (_minValueToolTip is null || _maxValueToolTip is null || _minValueTextBlock is null || _maxValueTextBlock is null)
        {
            return;
        }

        Visibility toolTipVisibility = ShowValues ? Visibility.Visible : Visibility.Collapsed;
        // The start label follows ShowValues only in three-segment mode, since its thumb is hidden
        // otherwise.
        _minValueToolTip.Visibility = HasNeutralRange ? toolTipVisibility : Visibility.Collapsed;
        _maxValueToolTip.Visibility = toolTipVisibility;

        // Hidden labels need no text or position, so the work stops here.
        if (!ShowValues)
        {
            return;
        }

        double start = Math.Clamp(RangeStart, Minimum, Maximum);
        double end = Math.Clamp(RangeEnd, Minimum, Maximum);

        if (!HasNeutralRange)
        {
            _maxValueTextBlock.Text = FormatValue(end, ValueSuffix);
            double trackWidth = _activeRectangle?.Parent is FrameworkElement parent
                ? parent.ActualWidth
                : ActualWidth;
            double range = Maximum - Minimum;
            if (range <= 0)
            {
                return;
            }

            // Before layout the track has no width; the update is queued to try again on a later
            // dispatcher pass.
            if (trackWidth <= 0)
            {
                DispatcherQueue.TryEnqueue(UpdateValueToolTips);
                return;
            }

            // Maps the value to pixels: end 70 of 0 to 100 on a 200 px track gives a center at
            // 140.
            double maxCenter = ((end - Minimum) / range) * trackWidth;
            PositionValueToolTip(_maxValueToolTip, maxCenter);
            return;
        }

        _minValueTextBlock.Text = FormatValue(start, ValueSuffix);
        _maxValueTextBlock.Text = FormatValue(end, ValueSuffix);
        double width = _activeRectangle?.Parent is FrameworkElement trackParent
            ? trackParent.ActualWidth
            : ActualWidth;
        double totalRange = Maximum - Minimum;
        if (totalRange <= 0)
        {
            return;
        }

        if (width <= 0)
        {
            DispatcherQueue.TryEnqueue(UpdateValueToolTips);
            return;
        }

        double minCenterPosition = ((start - Minimum) / totalRange) * width;
        double maxCenterPosition = ((end - Minimum) / totalRange) * width;

        PositionValueToolTip(_minValueToolTip, minCenterPosition);
        PositionValueToolTip(_maxValueToolTip, maxCenterPosition);
    }

    /// <summary>
    /// Values within 0.001 of a whole number print without decimals, so 12.0004 becomes "12";
    /// others keep up to two, so 12.5 becomes "12.5". Math.Abs handles the negative remainder of
    /// negative values.
    /// </summary>
    private static string FormatValue(double value, string valueSuffix)
    {
        string numericValue = Math.Abs(value % 1) < 0.001
            ? value.ToString("0")
            : value.ToString("0.##");

        return numericValue + valueSuffix;
    }

    /// <summary>
    /// Centers the label on a pixel position; with center 140 and label width 40 its left edge is
    /// 120. Only the left edge is kept at 0 or more, so a label near the far end can extend past
    /// the track.
    /// </summary>
    private static void PositionValueToolTip(FrameworkElement toolTip, double centerPosition)
    {
        double width = toolTip.ActualWidth;
        // A label that has never been laid out reports zero width, so it is measured with
        // unlimited space to get its natural width.
        if (width <= 0)
        {
            toolTip.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            width = toolTip.DesiredSize.Width;
        }

        Canvas.SetLeft(toolTip, Math.Max(0, centerPosition - (width / 2)));
    }
}
