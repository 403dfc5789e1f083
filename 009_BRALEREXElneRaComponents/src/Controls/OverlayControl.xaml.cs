/*
 * Hosts a pane together with collapsible content. The pane goes above or below the content
 * according to PanePlacement, and the content's height and opacity are animated when IsContentOpen
 * changes. OnApplyTemplate fetches the named template parts, and every later step returns early
 * when a part it needs is absent. At most one storyboard runs at a time. Before any new open or
 * close, StopContentAnimation freezes the container where the running storyboard left it. While
 * the control is loaded, open and CloseContentOnUnfocus is set, a pointer handler on the window's
 * root content closes the content when a press lands outside the pane and the content. A clip
 * rectangle follows the container's size through every change.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.Foundation;

namespace BRALEREX.ElneRa.Components.Controls
{
    [ContentProperty(Name = nameof(Content))]
    public sealed partial class OverlayControl : ContentControl
    {
        /// <summary>
        /// Names of the template parts looked up in OnApplyTemplate. A missing part, or one of a
        /// different type, leaves its field null.
        /// </summary>
        private const string LayoutRootPartName = "PART_LayoutRoot";
        private const string PanePresenterPartName = "PART_PanePresenter";
        private const string ContentContainerPartName = "PART_ContentContainer";
        private const string ContentPresenterPartName = "PART_ContentPresenter";
        private const string ContentClipPartName = "PART_ContentClip";
        /// <summary>
        /// Shared duration of the height animation and the opacity animation.
        /// </summary>
        private const double AnimationDurationMilliseconds = 180;

        /// <summary>
        /// Kept in a field so that RemoveHandler receives the same delegate instance that
        /// AddHandler registered.
        /// </summary>
        private readonly PointerEventHandler _rootPointerPressedHandler;

        private Grid? _layoutRoot;
        private FrameworkElement? _panePresenter;
        private FrameworkElement? _contentContainer;
        private ContentPresenter? _contentPresenter;
        private RectangleGeometry? _contentClip;
        /// <summary>
        /// Element that currently carries the pointer handler. It is paired with
        /// _isRootPointerHandlerAttached so the handler is removed at most once per attach.
        /// </summary>
        private UIElement? _rootElement;
        /// <summary>
        /// The storyboard now running, or null. StartContentAnimation sets it, and
        /// StopContentAnimation or the storyboard's own completion clears it.
        /// </summary>
        private Storyboard? _contentAnimation;
        /// <summary>
        /// True between Loaded and Unloaded. While it is false, state changes apply instantly and
        /// no pointer handler is attached.
        /// </summary>
        private bool _isLoaded;
        private bool _isRootPointerHandlerAttached;

        public OverlayControl()
        {
            InitializeComponent();

            _rootPointerPressedHandler = OnRootPointerPressed;

            Loaded += OverlayControl_Loaded;
            Unloaded += OverlayControl_Unloaded;
            SizeChanged += OverlayControl_SizeChanged;
        }

        public static readonly DependencyProperty PaneProperty =
            DependencyProperty.Register(
                nameof(Pane),
                typeof(object),
                typeof(OverlayControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Each change starts an animated open or close and rechecks whether the outside-press
        /// handler is needed.
        /// </summary>
        public static readonly DependencyProperty IsContentOpenProperty =
            DependencyProperty.Register(
                nameof(IsContentOpen),
                typeof(bool),
                typeof(OverlayControl),
                new PropertyMetadata(false, OnIsContentOpenChanged));

        /// <summary>
        /// Defaults to Top. Each change rearranges the grid rows and refreshes the clip.
        /// </summary>
        public static readonly DependencyProperty PanePlacementProperty =
            DependencyProperty.Register(
                nameof(PanePlacement),
                typeof(OverlayPanePlacement),
                typeof(OverlayControl),
                new PropertyMetadata(OverlayPanePlacement.Top, OnPanePlacementChanged));

        /// <summary>
        /// When true, a press anywhere in the window outside the pane and the content sets
        /// IsContentOpen to false.
        /// </summary>
        public static readonly DependencyProperty CloseContentOnUnfocusProperty =
            DependencyProperty.Register(
                nameof(CloseContentOnUnfocus),
                typeof(bool),
                typeof(OverlayControl),
                new PropertyMetadata(false, OnCloseContentOnUnfocusChanged));

        public object? Pane
        {
            get => GetValue(PaneProperty);
            set => SetValue(PaneProperty, value);
        }

        public bool IsContentOpen
        {
            get => (bool)GetValue(IsContentOpenProperty);
            set => SetValue(IsContentOpenProperty, value);
        }

        public OverlayPanePlacement PanePlacement
        {
            get => (OverlayPanePlacement)GetValue(PanePlacementProperty);
            set => SetValue(PanePlacementProperty, value);
        }

        public bool CloseContentOnUnfocus
        {
            get => (bool)GetValue(CloseContentOnUnfocusProperty);
            set => SetValue(CloseContentOnUnfocusProperty, value);
        }

        protected override void OnApplyTemplate()
        {
            // Freezes any running animation before the old parts are replaced. It also unhooks the
            // old container so its size changes no longer refresh the clip.
            StopContentAnimation();

            if (_contentContainer is not null)
            {
                _contentContainer.SizeChanged -= ContentContainer_SizeChanged;
            }

            base.OnApplyTemplate();

            _layoutRoot = GetTemplateChild(LayoutRootPartName) as Grid;
            _panePresenter = GetTemplateChild(PanePresenterPartName) as FrameworkElement;
            _contentContainer = GetTemplateChild(ContentContainerPartName) as FrameworkElement;
            _contentPresenter = GetTemplateChild(ContentPresenterPartName) as ContentPresenter;
            _contentClip = GetTemplateChild(ContentClipPartName) as RectangleGeometry;

            if (_contentContainer is not null)
            {
                _contentContainer.SizeChanged += ContentContainer_SizeChanged;
            }

            UpdatePanePlacement();
            // The template may be applied before or after Loaded, so the new parts take the
            // current open state at once, without animation.
            ApplyContentState(animate: false);
            UpdateContentClip();
        }

        private static void OnIsContentOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (OverlayControl)d;
            control.ApplyContentState(animate: true);
            control.UpdateRootPointerHandler();
        }

        private static void OnPanePlacementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (OverlayControl)d;
            control.UpdatePanePlacement();
            control.UpdateContentClip();
        }

        private static void OnCloseContentOnUnfocusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (OverlayControl)d;
            control.UpdateRootPointerHandler();
        }

        private void OverlayControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Must be set before UpdateRootPointerHandler, which refuses to attach while the flag
            // is false.
            _isLoaded = true;
            ApplyContentState(animate: false);
            UpdateRootPointerHandler();
        }

        private void OverlayControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = false;
            // Removes the handler from the window root while this control is out of the tree.
            DetachRootPointerHandler();
            StopContentAnimation();
        }

        private void OverlayControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateContentClip();
        }

        private void ContentContainer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateContentClip();
        }

        private void UpdatePanePlacement()
        {
            if (_panePresenter is null || _contentContainer is null)
            {
                return;
            }

            // Top puts the pane in row 0 and the content in row 1, and any other placement swaps
            // them. The matching vertical alignment anchors the content next to the pane, so a
            // height animation grows away from it.
            var panePresenterRow = PanePlacement != OverlayPanePlacement.Top ? 1 : 0;
            var contentContainerRow = PanePlacement == OverlayPanePlacement.Top ? 1 : 0;

            Grid.SetRow(_panePresenter, panePresenterRow);
            Grid.SetRow(_contentContainer, contentContainerRow);

            if (_layoutRoot is not null)
            {
                _layoutRoot.VerticalAlignment = PanePlacement == OverlayPanePlacement.Top
                    ? VerticalAlignment.Top
                    : VerticalAlignment.Bottom;
            }

            _contentContainer.VerticalAlignment = PanePlacement == OverlayPanePlacement.Top
                ? VerticalAlignment.Top
                : VerticalAlignment.Bottom;
        }

        /// <summary>
        /// Stops the running animation first, so the next one starts from the height and opacity
        /// reached so far, for example from halfway through a close.
        /// </summary>
        private void ApplyContentState(bool animate)
        {
            if (_contentContainer is null)
            {
                return;
            }

            StopContentAnimation();

            if (IsContentOpen)
            {
                OpenContent(animate);
            }
            else
            {
                CloseContent(animate);
            }
        }

        private void OpenContent(bool animate)
        {
            if (_contentContainer is null)
            {
                return;
            }

            // Becomes visible first so the container takes part in layout while it opens.
            _contentContainer.Visibility = Visibility.Visible;

            // With no animation, or before Loaded, a NaN Height means auto height, so the
            // container simply sizes to its content.
            if (!animate || !_isLoaded)
            {
                _contentContainer.Height = double.NaN;
                _contentContainer.Opacity = 1;
                UpdateContentClip();
                return;
            }

            // The current rendered height: 0 after a full close, or a partial height after a close
            // that was stopped midway.
            var fromHeight = Math.Max(0, _contentContainer.ActualHeight);
            var toHeight = GetTargetContentHeight();
            // Content that measures to nothing leaves nothing to animate, so the container opens
            // at auto height immediately.
            if (toHeight <= 0)
            {
                _contentContainer.Height = double.NaN;
                _contentContainer.Opacity = 1;
                UpdateContentClip();
                return;
            }

            // Pins Height to the start value before the storyboard begins, so the container does
            // not jump to its full auto height for a frame.
            _contentContainer.Height = fromHeight;
            _contentContainer.Opacity = ClampOpacity(_contentContainer.Opacity);

            // For example, closed (0) to content measuring 120 animates Height 0→120 and opacity
            // from its current value to 1. On completion Height returns to NaN so the container
            // follows later content size changes.
            StartContentAnimation(
                fromHeight,
                toHeight,
                _contentContainer.Opacity,
                1,
                () =>
                {
                    // Skipped if the content was closed again in the meantime, so a stale
                    // completion cannot override the newer state.
                    if (!IsContentOpen || _contentContainer is null)
                    {
                        return;
                    }

                    _contentContainer.Height = double.NaN;
                    _contentContainer.Opacity = 1;
                    UpdateContentClip();
                });
        }

        private void CloseContent(bool animate)
        {
            if (_contentContainer is null)
            {
                return;
            }

            // ActualHeight can be 0 before layout has run. A numeric Height, such as one written
            // by StopContentAnimation, then serves as the start height.
            var fromHeight = Math.Max(0, _contentContainer.ActualHeight);
            if (fromHeight <= 0 && !double.IsNaN(_contentContainer.Height))
            {
                fromHeight = Math.Max(0, _contentContainer.Height);
            }

            // When there is nothing visible to shrink, or no animation is wanted, the container
            // collapses at once with height and opacity at 0, so a later open animates up from 0.
            if (!animate || !_isLoaded || fromHeight <= 0)
            {
                _contentContainer.Height = 0;
                _contentContainer.Opacity = 0;
                _contentContainer.Visibility = Visibility.Collapsed;
                UpdateContentClip();
                return;
            }

            // The container stays visible for the whole animation. Collapsed is set only in the
            // completion callback.
            _contentContainer.Visibility = Visibility.Visible;
            _contentContainer.Height = fromHeight;
            _contentContainer.Opacity = ClampOpacity(_contentContainer.Opacity);

            StartContentAnimation(
                fromHeight,
                0,
                _contentContainer.Opacity,
                0,
                () =>
                {
                    // A reopen during the close leaves the container as the open path set it.
                    if (IsContentOpen || _contentContainer is null)
                    {
                        return;
                    }

                    _contentContainer.Height = 0;
                    _contentContainer.Opacity = 0;
                    _contentContainer.Visibility = Visibility.Collapsed;
                    UpdateContentClip();
                });
        }

        /// <summary>
        /// The container holds a fixed Height during animation, so the content presenter is
        /// measured directly at the available width with unbounded height. The width falls back
        /// from the container to the layout root to the control itself while each reports 0.
        /// </summary>
        private double GetTargetContentHeight()
        {
            if (_contentPresenter is null)
            {
                return 0;
            }

            var availableWidth = _contentContainer?.ActualWidth ?? 0;
            if (availableWidth <= 0 && _layoutRoot is not null)
            {
                availableWidth = _layoutRoot.ActualWidth;
            }

            if (availableWidth <= 0)
            {
                availableWidth = ActualWidth;
            }

            var horizontalPadding = 0d;
            var verticalPadding = 0d;
            // When the container is a Border, its padding and border thickness shrink the measure
            // width and add to the returned height.
            if (_contentContainer is Border border)
            {
                horizontalPadding = border.Padding.Left + border.Padding.Right + border.BorderThickness.Left +
                                    border.BorderThickness.Right;
                verticalPadding = border.Padding.Top + border.Padding.Bottom + border.BorderThickness.Top +
                                  border.BorderThickness.Bottom;
            }

            // When the padding uses up the whole width, or the width is still 0, the content is
            // measured with unconstrained width.
            var measureWidth = availableWidth > horizontalPadding
                ? availableWidth - horizontalPadding
                : double.PositiveInfinity;

            _contentPresenter.Measure(new Size(measureWidth, double.PositiveInfinity));
            // For example, a desired height of 97.4 plus vertical padding of 8 + 8 gives 113.4,
            // which is rounded up to 114.
            return Math.Ceiling(_contentPresenter.DesiredSize.Height + verticalPadding);
        }

        private void StartContentAnimation(
            double fromHeight,
            double toHeight,
            double fromOpacity,
            double toOpacity,
            Action completed)
        {
            if (_contentContainer is null)
            {
                return;
            }

            var storyboard = new Storyboard();
            var duration = new Duration(TimeSpan.FromMilliseconds(AnimationDurationMilliseconds));
            var easing = new CubicEase { EasingMode = EasingMode.EaseOut };

            // Height affects layout, so its animation only runs with EnableDependentAnimation set.
            // Opacity needs no such flag.
            var heightAnimation = new DoubleAnimation
            {
                From = fromHeight,
                To = toHeight,
                Duration = duration,
                EasingFunction = easing,
                EnableDependentAnimation = true
            };

            Storyboard.SetTarget(heightAnimation, _contentContainer);
            Storyboard.SetTargetProperty(heightAnimation, nameof(FrameworkElement.Height));
            storyboard.Children.Add(heightAnimation);

            var opacityAnimation = new DoubleAnimation
            {
                From = fromOpacity,
                To = toOpacity,
                Duration = duration,
                EasingFunction = easing
            };

            Storyboard.SetTarget(opacityAnimation, _contentContainer);
            Storyboard.SetTargetProperty(opacityAnimation, nameof(UIElement.Opacity));
            storyboard.Children.Add(opacityAnimation);

            // Clears the field only if this storyboard is still the current one. The completion
            // action runs in either case and checks IsContentOpen itself.
            storyboard.Completed += (_, _) =>
            {
                if (_contentAnimation == storyboard)
                {
                    _contentAnimation = null;
                }

                completed();
            };

            _contentAnimation = storyboard;
            storyboard.Begin();
        }

        private void StopContentAnimation()
        {
            if (_contentAnimation is null)
            {
                return;
            }

            // Read before Stop, because Stop returns the animated properties to their base values.
            // Writing the values back holds the container where the animation left it.
            var currentHeight = _contentContainer?.ActualHeight ?? 0;
            var currentOpacity = _contentContainer?.Opacity ?? 1;
            _contentAnimation.Stop();
            _contentAnimation = null;

            if (_contentContainer is null)
            {
                return;
            }

            _contentContainer.Height = currentHeight;
            _contentContainer.Opacity = ClampOpacity(currentOpacity);
        }

        /// <summary>
        /// Sets the clip rectangle to the container's rendered size with its origin at 0,0. It is
        /// refreshed after every size or state change.
        /// </summary>
        private void UpdateContentClip()
        {
            if (_contentContainer is null || _contentClip is null)
            {
                return;
            }

            _contentClip.Rect = new Rect(
                0,
                0,
                Math.Max(0, _contentContainer.ActualWidth),
                Math.Max(0, _contentContainer.ActualHeight));
        }

        /// <summary>
        /// Attaches the handler only while the control is loaded, CloseContentOnUnfocus is true and
        /// the content is open, and detaches it otherwise. If the window's root content has
        /// changed, the old root is detached first.
        /// </summary>
        private void UpdateRootPointerHandler()
        {
            if (!_isLoaded || !CloseContentOnUnfocus || !IsContentOpen)
            {
                DetachRootPointerHandler();
                return;
            }

            var rootElement = XamlRoot?.Content as UIElement;
            if (_rootElement is not null && _rootElement != rootElement)
            {
                DetachRootPointerHandler();
            }

            if (rootElement is null || _isRootPointerHandlerAttached)
            {
                return;
            }

            _rootElement = rootElement;
            // Passing true for handledEventsToo means presses already handled by buttons or other
            // controls still reach this handler.
            _rootElement.AddHandler(PointerPressedEvent, _rootPointerPressedHandler, true);
            _isRootPointerHandlerAttached = true;
        }

        private void DetachRootPointerHandler()
        {
            if (_rootElement is null || !_isRootPointerHandlerAttached)
            {
                _rootElement = null;
                _isRootPointerHandlerAttached = false;
                return;
            }

            _rootElement.RemoveHandler(PointerPressedEvent, _rootPointerPressedHandler);
            _rootElement = null;
            _isRootPointerHandlerAttached = false;
        }

        /// <summary>
        /// A press outside both the pane and the content container closes the content. A press
        /// inside either leaves it open.
        /// </summary>
        private void OnRootPointerPressed(object sender, PointerRoutedEventArgs e)
        {
            if (!CloseContentOnUnfocus || !IsContentOpen || IsPointerInsideInteractiveArea(e))
            {
                return;
            }

            IsContentOpen = false;
        }

        private bool IsPointerInsideInteractiveArea(PointerRoutedEventArgs e)
        {
            return IsPointerInsideElement(_panePresenter, e) || IsPointerInsideElement(_contentContainer, e);
        }

        private static bool IsPointerInsideElement(FrameworkElement? element, PointerRoutedEventArgs e)
        {
            // Collapsed or zero-sized elements never count as containing the pointer.
            if (element is null || element.Visibility != Visibility.Visible || element.ActualWidth <= 0 || element.ActualHeight <= 0)
            {
                return false;
            }

            var point = e.GetCurrentPoint(element).Position;
            // The position is relative to the element's top-left corner and counts as inside
            // within 0..ActualWidth and 0..ActualHeight, edges included.
            return point.X >= 0 && point.Y >= 0 && point.X <= element.ActualWidth && point.Y <= element.ActualHeight;
        }

        private static double ClampOpacity(double value)
        {
            // Limits the value to 0..1, so 1.3 becomes 1 and -0.2 becomes 0.
            return value < 0 ? 0 : value > 1 ? 1 : value;
        }
    }
}
