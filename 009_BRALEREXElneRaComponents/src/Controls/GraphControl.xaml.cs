/*
 * A WinUI user control that draws up to five LiveCharts line series from Vector2Point arrays set
 * through dependency properties: a main trace, a reference trace, trigger markers, one reference
 * trigger marker and an optional dashed vertical line. The constructor builds the two axes and the
 * series objects once. Colors, paints and axis labels are applied only after Loaded by
 * EnsureVisualsInitialized; they are rebuilt on a theme change and disposed on Unloaded or
 * ReleaseResources. Data-change callbacks do nothing until the control is loaded, and the Loaded
 * handler then pushes every data property at once. Each update copies points into reusable
 * ObservablePoint buffers after subtracting an X offset. SetAxisLimit then derives the axis ranges
 * from explicit limits, the main series X bounds or the data's Y range, and the dashed line is
 * stretched to the Y range it chose.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using LiveChartsCore;
using LiveChartsCore.Defaults;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.Painting.Effects;
using BRALEREX.ElneRa.Shared.Diagnostics;
using SkiaSharp;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Automation;
using System.Globalization;
using System.Linq;
using Windows.UI.Text;
using static BRALEREX.ElneRa.Maths.ElneRaMath;

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class GraphControl : UserControl
    {
        private const double InvalidReferenceTriggerOffset = -1d;
        /// <summary>
        /// Default Y range of 0 to 255. It is used for the fixed Y axis, as the missing side when
        /// only one Y limit is set, and as the dynamic-height fallback when GraphData is empty.
        /// </summary>
        private const double FixedYMin = 0d;
        private const double FixedYMax = 255d;
        private const int YSeparatorIntervalCount = 10;
        /// <summary>
        /// SVG path data assigned as the marker geometry of triggerPointSeries, so each trigger
        /// point is drawn with this path at GeometrySize 12.
        /// </summary>
        private const string ArrowHead = "M 0.077 0.074 L 0.078 139.921 L 120.524 61.657 L 0.077 0.074 Z";
        /// <summary>
        /// SVG path data for the single marker drawn by referenceTriggerSeries.
        /// </summary>
        private const string CircleHead = "M 120.524 69.998 A 60.224 60.224 0 1 0 0.077 69.998 A 60.224 60.224 0 1 0 120.524 69.998 Z";
        public const string Arrow = "M 0 69.991 L 376.64 69.991 L 375.328 20.56 L 457.568 88.802 L 377.515 150.044 L 377.515 103.674 L 0.437 105.424 L 0 69.991 Z";

        /// <summary>
        /// Speed pushed to the chart, both axes and every series when Animate is true; otherwise
        /// TimeSpan.Zero is used everywhere.
        /// </summary>
        private static readonly TimeSpan EnabledAnimationSpeed = TimeSpan.FromMilliseconds(120);
        /// <summary>
        /// EmptyVector2Points stands in for "no previous data" when Loaded checks for a first
        /// population. EmptyObservablePoints is the one empty buffer that every series and field
        /// falls back to.
        /// </summary>
        private static readonly Vector2Point[] EmptyVector2Points = Array.Empty<Vector2Point>();
        private static readonly ObservablePoint[] EmptyObservablePoints = Array.Empty<ObservablePoint>();
        /// <summary>
        /// Read once when the type initializes. When the variable equals "1", every value-update
        /// method returns before touching a series, so the chart keeps its empty buffers for the
        /// life of the process.
        /// </summary>
        private static readonly bool DataUpdatesDisabledForDiagnostics =
            Environment.GetEnvironmentVariable("ELNERA_AUTOMATION_DISABLE_GRAPH_RENDERING") == "1";
        /// <summary>
        /// Ten evenly spaced values from BuildAxisSeparators: a step of 25.5 gives 0, 25.5 and so
        /// on up to 229.5, and 255 itself is not in the array.
        /// </summary>
        private static readonly double[] FixedYSeparators = BuildAxisSeparators(FixedYMin, FixedYMax, YSeparatorIntervalCount);

        /// <summary>
        /// Registers this instance with LiveInstanceTracker under the class name as soon as it is
        /// constructed.
        /// </summary>
        private readonly LiveInstanceTracker.LiveInstanceToken _liveToken = LiveInstanceTracker.Track(nameof(GraphControl));
        private Axis? _xAxis;
        private Axis? _yAxis;
        /// <summary>
        /// Buffers handed to the series as Values. They are reused in place while the incoming
        /// point count stays the same, replaced when the count changes, and reset to the shared
        /// empty array by ClearVisualState.
        /// </summary>
        private ObservablePoint[] _mainSeriesPoints = EmptyObservablePoints;
        private ObservablePoint[] _referenceSeriesPoints = EmptyObservablePoints;
        private ObservablePoint[] _triggerSeriesPoints = EmptyObservablePoints;
        private ObservablePoint[] _referenceTriggerPoints = EmptyObservablePoints;
        private ObservablePoint[] _zeroxSeriesPoints = EmptyObservablePoints;
        /// <summary>
        /// X range of the main series after its offset, written by UpdateMainSeriesValues and read
        /// by SetAxisLimit when no explicit X limit is set. When GraphData is empty it is false,
        /// with 0 and 0.
        /// </summary>
        private bool _hasMainSeriesBounds;
        private double _mainSeriesMinX;
        private double _mainSeriesMaxX;
        /// <summary>
        /// Backing field for ShowYToolTipValue, kept as a plain field so that the setter can
        /// reapply the tooltip formatters on every assignment.
        /// </summary>
        private bool _showYToolTipValue;
        /// <summary>
        /// Set once paints and axis display have been built after Loaded. A theme change, a
        /// highlight toggle and ClearVisualState clear it, so the next EnsureVisualsInitialized
        /// call rebuilds everything.
        /// </summary>
        private bool _visualsInitialized;
        /// <summary>
        /// Plain properties that SetAxisDisplay reads during visual initialization, so changes made
        /// after load take effect only at the next initialization. A null name leaves the axis
        /// unnamed, and a false Show flag replaces that axis's labels with an empty array.
        /// </summary>
        public string? YDisplayName { get; set; }
        public string? XDisplayName { get; set; }
        public bool ShowXValues { get; set; }
        public bool ShowYValues { get; set; }

        /// <summary>
        /// Enables the 120 ms animation. Its change callback pushes the resolved speed to the
        /// chart, the axes and the series immediately, whether or not the control is loaded.
        /// </summary>
        public bool Animate
        {
            get { return (bool)GetValue(AnimateProperty); }
            set { SetValue(AnimateProperty, value); }
        }

        /// <summary>
        /// Suppresses animation for the first graph data assignment, when the graph data goes from
        /// empty to populated while animation is enabled.  Later value updates use the normal
        /// animation speed.
        /// </summary>
        public bool SkipInitialGraphAnimation
        {
            get { return (bool)GetValue(SkipInitialGraphAnimationProperty); }
            set { SetValue(SkipInitialGraphAnimationProperty, value); }
        }

        public static readonly DependencyProperty AnimateProperty =
            DependencyProperty.Register(
                nameof(Animate),
                typeof(bool),
                typeof(GraphControl),
                new PropertyMetadata(false, OnAnimationSettingsChanged));

        public static readonly DependencyProperty SkipInitialGraphAnimationProperty =
            DependencyProperty.Register(
                nameof(SkipInitialGraphAnimation),
                typeof(bool),
                typeof(GraphControl),
                new PropertyMetadata(false));

        /// <summary>
        /// Fixed X-axis display limit.  This is display-only and does not affect the data.
        /// An unsupplied (NaN) limit follows the main series bounds.
        /// </summary>
        public double XAxisMinLimit
        {
            get { return (double)GetValue(XAxisMinLimitProperty); }
            set { SetValue(XAxisMinLimitProperty, value); }
        }

        /// <summary>
        /// Fixed X-axis display limit.  This is display-only and does not affect the data.
        /// An unsupplied (NaN) limit follows the main series bounds.
        /// </summary>
        public double XAxisMaxLimit
        {
            get { return (double)GetValue(XAxisMaxLimitProperty); }
            set { SetValue(XAxisMaxLimitProperty, value); }
        }

        /// <summary>
        /// Explicit Y display limits. If either one is finite, SetAxisLimit uses it, fills the
        /// other side with 0 or 255, and ignores DynamicYHeight.
        /// </summary>
        public double YAxisMinLimit
        {
            get { return (double)GetValue(YAxisMinLimitProperty); }
            set { SetValue(YAxisMinLimitProperty, value); }
        }

        public double YAxisMaxLimit
        {
            get { return (double)GetValue(YAxisMaxLimitProperty); }
            set { SetValue(YAxisMaxLimitProperty, value); }
        }

        /// <summary>
        /// Suffixes and names used by the axis labelers and tooltips. A blank axis label suffix
        /// leaves that axis's Labeler unassigned by SetAxisDisplay.
        /// </summary>
        public string? XAxisLabelSuffix { get; set; }
        public string? YAxisLabelSuffix { get; set; }
        public string? XToolTipDisplayName { get; set; }
        /// <summary>
        /// When true, the X tooltip text is a clock time from FormatLocalTimeXAxisValue rather than
        /// a number followed by XToolTipSuffix.
        /// </summary>
        public bool XToolTipAsLocalTime { get; set; }

        /// <summary>
        /// Decides how the main series tooltip is split. True shows the X text in the X slot and
        /// the Y value in the Y slot. False removes the X formatter and shows the X text in the Y
        /// slot instead.
        /// </summary>
        public bool ShowYToolTipValue
        {
            get { return _showYToolTipValue; }
            set
            {
                _showYToolTipValue = value;
                ApplyTooltipFormatters();
            }
        }

        public string? YToolTipDisplayName { get; set; }
        public string? YToolTipSuffix { get; set; }

        /// <summary>
        /// Render an elapsed session X value as a wall-clock timestamp without changing the raw
        /// axis coordinates or the underlying telemetry data.  When enabled, X label values cease
        /// to use the numeric label suffix and are interpreted in units of minutes from the local
        /// start timestamp.
        /// </summary>
        public bool XAxisLabelsAsLocalTime
        {
            get { return (bool)GetValue(XAxisLabelsAsLocalTimeProperty); }
            set { SetValue(XAxisLabelsAsLocalTimeProperty, value); }
        }

        public static readonly DependencyProperty XAxisLabelsAsLocalTimeProperty =
            DependencyProperty.Register(
                nameof(XAxisLabelsAsLocalTime),
                typeof(bool),
                typeof(GraphControl),
                new PropertyMetadata(false, OnAxisLabelSettingsChanged));

        /// <summary>
        /// Local timestamp, expressed as local DateTime ticks, corresponding to elapsed X-axis value zero.
        /// Use this rather than the wall-clock time at the instant of first display, because the
        /// chart can be floating or can populate some time after app launch or control load.
        /// </summary>
        public long XAxisLocalTimeOriginTicks
        {
            get { return (long)GetValue(XAxisLocalTimeOriginTicksProperty); }
            set { SetValue(XAxisLocalTimeOriginTicksProperty, value); }
        }

        public static readonly DependencyProperty XAxisLocalTimeOriginTicksProperty =
            DependencyProperty.Register(
                nameof(XAxisLocalTimeOriginTicks),
                typeof(long),
                typeof(GraphControl),
                new PropertyMetadata(0L, OnAxisLabelSettingsChanged));

        /// <summary>
        /// Format string passed to DateTime.ToString under the current culture; the default gives
        /// 24-hour hours and minutes.
        /// </summary>
        public string XAxisLocalTimeFormat { get; set; } = "HH:mm";
        /// <summary>
        /// FormatAxisValue clamps digit counts to the range 0 through 6, so a negative count
        /// behaves as 0 and a count of 9 behaves as 6.
        /// </summary>
        public int XAxisLabelFractionDigits { get; set; } = 1;
        public int YAxisLabelFractionDigits { get; set; } = 1;
        public int XToolTipFractionDigits { get; set; } = 2;
        /// <summary>
        /// Default X tooltip suffix; a null assignment is treated as no suffix.
        /// </summary>
        public string XToolTipSuffix { get; set; } = "mm";
        public int YToolTipFractionDigits { get; set; } = 1;
        /// <summary>
        /// Multiple that dynamic Y bounds are rounded outward to. With 20, data spanning 13 to 247
        /// gives axis limits of 0 and 260.
        /// </summary>
        public double YAxisNearestRounding { get; set; } = 20;
        /// <summary>
        /// Replaces the X axis separators when the array is non-empty; null or an empty array sets
        /// CustomSeparators back to null.
        /// </summary>
        public double[]? XAxisCustomSeparators
        {
            get { return (double[]?)GetValue(XAxisCustomSeparatorsProperty); }
            set { SetValue(XAxisCustomSeparatorsProperty, value); }
        }

        /// <summary>
        /// Replaces the fixed Y separators when non-empty. The gap between the first two entries
        /// also becomes the forced minimum step.
        /// </summary>
        public double[]? YAxisCustomSeparators
        {
            get { return (double[]?)GetValue(YAxisCustomSeparatorsProperty); }
            set { SetValue(YAxisCustomSeparatorsProperty, value); }
        }

        /// <summary>
        /// When true, the main series uses the alternate highlight color that the reference series
        /// always uses. Toggling it after load rebuilds every paint, not only the main series.
        /// </summary>
        public bool UseAltHighlightForMainSeries
        {
            get { return (bool)GetValue(UseAltHighlightForMainSeriesProperty); }
            set { SetValue(UseAltHighlightForMainSeriesProperty, value); }
        }

        /// <summary>
        /// Every axis limit property defaults to NaN, which HasAxisLimit treats as unset.
        /// </summary>
        public static readonly DependencyProperty XAxisMinLimitProperty =
            DependencyProperty.Register(
                nameof(XAxisMinLimit),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(double.NaN, OnAxisLimitChanged));

        public static readonly DependencyProperty XAxisMaxLimitProperty =
            DependencyProperty.Register(
                nameof(XAxisMaxLimit),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(double.NaN, OnAxisLimitChanged));

        public static readonly DependencyProperty YAxisMinLimitProperty =
            DependencyProperty.Register(
                nameof(YAxisMinLimit),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(double.NaN, OnAxisLimitChanged));

        public static readonly DependencyProperty YAxisMaxLimitProperty =
            DependencyProperty.Register(
                nameof(YAxisMaxLimit),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(double.NaN, OnAxisLimitChanged));
        public static readonly DependencyProperty XAxisCustomSeparatorsProperty =
            DependencyProperty.Register(
                nameof(XAxisCustomSeparators),
                typeof(double[]),
                typeof(GraphControl),
                new PropertyMetadata(null, OnXAxisCustomSeparatorsChanged));

        public static readonly DependencyProperty YAxisCustomSeparatorsProperty =
            DependencyProperty.Register(
                nameof(YAxisCustomSeparators),
                typeof(double[]),
                typeof(GraphControl),
                new PropertyMetadata(null, OnYAxisCustomSeparatorsChanged));

        public static readonly DependencyProperty UseAltHighlightForMainSeriesProperty =
            DependencyProperty.Register(
                nameof(UseAltHighlightForMainSeries),
                typeof(bool),
                typeof(GraphControl),
                new PropertyMetadata(false, OnUseAltHighlightForMainSeriesChanged));
        /// <summary>
        /// SetAxis adds one axis to each collection in the constructor, and those same Axis objects
        /// are the ones updated later.
        /// </summary>
        public ObservableCollection<ICartesianAxis> XAxes { get; } = new ObservableCollection<ICartesianAxis>();
        public ObservableCollection<ICartesianAxis> YAxes { get; } = new ObservableCollection<ICartesianAxis>();
        /// <summary>
        /// Theme colors captured by SetColors from the named XAML text elements. Each is stored
        /// both as a brush and as an SKColor, for use by the Skia paints.
        /// </summary>
        private SolidColorBrush? defaultBrush { get; set; }
        private SKColor defaultSKColor { get; set; }
        private SolidColorBrush? highlightBrush { get; set; }
        private SKColor highlightSKColor { get; set; }
        private SolidColorBrush? altHighlightBrush { get; set; }
        private SKColor altHighlightSKColor { get; set; }
        private SolidColorBrush? backgroundBrush { get; set; }
        /// <summary>
        /// Created once in SetSeries. Only their Values and their paints change afterwards.
        /// </summary>
        private LineSeries<ObservablePoint>? mainSeries { get; set; }
        private LineSeries<ObservablePoint>? referenceSeries { get; set; }
        private LineSeries<ObservablePoint>? zeroxSeries { get; set; }
        /// <summary>
        /// Marker series that draws each point with the SVG path set in GeometrySvg.
        /// </summary>
        private LineSeries<ObservablePoint, VariableSVGPathGeometry>? triggerPointSeries { get; set; }

        private LineSeries<ObservablePoint, VariableSVGPathGeometry>? referenceTriggerSeries { get; set; }

        /// <summary>
        /// Plain property read on each SetAxisLimit call. When it is true and no Y limits are set,
        /// the Y axis fits the Y range of GraphData instead of 0 to 255.
        /// </summary>
        public bool DynamicYHeight { get; set; } = false;

        /// <summary>
        /// Axes and series are built here, before any data or limit callback can use them, and
        /// chart animation starts at zero. Colors and paints wait for Loaded because they are read
        /// from theme-resolved XAML elements.
        /// </summary>
        public GraphControl()
        {
            InitializeComponent();

            Chart.AnimationsSpeed = TimeSpan.Zero;
            SetAxis();
            SetSeries();

            Loaded += GraphControl_Loaded;
            Unloaded += GraphControl_Unloaded;
        }

        /// <summary>
        /// Removing the theme handler before adding it keeps repeated loads from subscribing twice.
        /// Every data property is then pushed at once, because change callbacks that arrived before
        /// load returned early.
        /// </summary>
        private void GraphControl_Loaded(object sender, RoutedEventArgs e)
        {
            ActualThemeChanged -= GraphControl_ActualThemeChanged;
            ActualThemeChanged += GraphControl_ActualThemeChanged;
            EnsureVisualsInitialized();

            // Treating the old data as the empty array asks whether either data set would count as
            // a first population. If so, the whole refresh runs with animation off.
            var suppressInitialAnimation =
                ShouldSkipInitialGraphAnimation(EmptyVector2Points, GraphData)
                || ShouldSkipInitialGraphAnimation(EmptyVector2Points, ReferenceGraphData);

            RunWithAnimationSuppressed(suppressInitialAnimation, RefreshSeriesValues);
        }

        /// <summary>
        /// Unsubscribes from theme changes, disposes paints and empties buffers; a later Loaded
        /// rebuilds both the paints and the values.
        /// </summary>
        private void GraphControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ActualThemeChanged -= GraphControl_ActualThemeChanged;
            ClearVisualState();
        }

        /// <summary>
        /// Performs the same teardown as Unloaded, for callers that release the control explicitly.
        /// </summary>
        public void ReleaseResources()
        {
            ActualThemeChanged -= GraphControl_ActualThemeChanged;
            ClearVisualState();
        }

        /// <summary>
        /// Forces a full rebuild so that the paints pick up the brush colors of the new theme.
        /// </summary>
        private void GraphControl_ActualThemeChanged(FrameworkElement sender, object args)
        {
            _visualsInitialized = false;
            EnsureVisualsInitialized();
        }

        /// <summary>
        /// Does nothing when visuals are already built or the control is not in the tree. Order
        /// matters: SetColors fills the brush fields that SetSeriesColor and the zero-X stroke
        /// read, and each step disposes the paints it replaces.
        /// </summary>
        private void EnsureVisualsInitialized()
        {
            if (_visualsInitialized || !IsLoaded)
            {
                return;
            }

            SetAxisDisplay();
            SetSeriesSettings();
            SetColors();
            SetSeriesColor(mainSeries!);
            SetSeriesColor(referenceSeries!);
            ClearMarkerSeriesPaints(triggerPointSeries!);
            // Trigger markers use the default text color for the fill, the outline and a 2-pixel
            // connecting line.
            triggerPointSeries!.GeometryFill = new SolidColorPaint(defaultSKColor);
            triggerPointSeries!.GeometryStroke = new SolidColorPaint(defaultSKColor);
            triggerPointSeries!.Stroke = new SolidColorPaint(defaultSKColor) { StrokeThickness = 2f };
            ClearSeriesPaints(zeroxSeries!);
            // Dashed line, 10 units on and 10 off, in the text color at alpha 100. Geometry and
            // fill are cleared so that only the line is drawn.
            zeroxSeries!.Stroke = new SolidColorPaint(new SKColor(defaultBrush!.Color.R, defaultBrush.Color.G, defaultBrush.Color.B, 100))
            {
                StrokeThickness = 1f,
                PathEffect = new DashEffect(new float[] { 10, 10 }, 0f)
            };
            zeroxSeries!.GeometryStroke = null;
            zeroxSeries!.GeometryFill = null;
            zeroxSeries!.Fill = null;
            SetReferenceTriggerSeriesColor();
            _visualsInitialized = true;
        }

        /// <summary>
        /// Runs on Loaded. The four series updates come first and SetAxisLimit comes last, because
        /// it needs the main series X bounds that UpdateMainSeriesValues has just captured.
        /// </summary>
        private void RefreshSeriesValues()
        {
            if (DataUpdatesDisabledForDiagnostics)
            {
                return;
            }

            UpdateMainSeriesValues();
            UpdateReferenceSeriesValues();
            UpdateTriggerPointSeriesValues();
            UpdateReferenceTrigger();
            SetAxisLimit();
        }

        /// <summary>
        /// Copies the ARGB channels of each brush into an SKColor, so the Skia paints match the
        /// XAML theme.
        /// </summary>
        private void SetColors()
        {
            defaultBrush = (MainTextColor.Foreground as SolidColorBrush)!;
            defaultSKColor = new SKColor(defaultBrush.Color.R, defaultBrush.Color.G, defaultBrush.Color.B, defaultBrush.Color.A);

            highlightBrush = (MainHighlightColor.Foreground as SolidColorBrush)!;
            highlightSKColor = new SKColor(highlightBrush.Color.R, highlightBrush.Color.G, highlightBrush.Color.B, highlightBrush.Color.A);

            altHighlightBrush = (AltHighlightColor.Foreground as SolidColorBrush)!;
            altHighlightSKColor = new SKColor(altHighlightBrush.Color.R, altHighlightBrush.Color.G, altHighlightBrush.Color.B, altHighlightBrush.Color.A);

            backgroundBrush = (MainBackgroundColor.Foreground as SolidColorBrush)!;

            // Old axis paints are disposed before they are replaced, so repeated theme changes do
            // not leave undisposed paints behind. Y separators are drawn in the text color at
            // alpha 50, dashed 5 on and 5 off.
            DisposePaint(_yAxis!.SeparatorsPaint);
            _yAxis!.SeparatorsPaint = new SolidColorPaint(new SKColor(defaultBrush.Color.R, defaultBrush.Color.G, defaultBrush.Color.B, 50))
            {
                StrokeThickness = 1f,
                PathEffect = new DashEffect(new float[] { 5, 5 }, 0f)
            };
            DisposePaint(_yAxis!.LabelsPaint);
            DisposePaint(_xAxis!.LabelsPaint);
            _yAxis!.LabelsPaint = new SolidColorPaint(defaultSKColor);
            _xAxis!.LabelsPaint = new SolidColorPaint(defaultSKColor);
            _yAxis!.CrosshairPadding = new LiveChartsCore.Drawing.Padding(0);
            _xAxis!.CrosshairPadding = new LiveChartsCore.Drawing.Padding(0);
            DisposePaint(_yAxis!.NamePaint);
            DisposePaint(_xAxis!.NamePaint);
            // Axis names use the text color at alpha 120.
            _yAxis!.NamePaint = new SolidColorPaint(new SKColor(defaultBrush.Color.R, defaultBrush.Color.G, defaultBrush.Color.B, 120));
            _xAxis!.NamePaint = new SolidColorPaint(new SKColor(defaultBrush.Color.R, defaultBrush.Color.G, defaultBrush.Color.B, 120));
        }

        /// <summary>
        /// The Y axis starts with the fixed 0 to 255 limits and separators and no subseparators.
        /// The X axis starts with library defaults and gets its limits later from SetAxisLimit.
        /// </summary>
        private void SetAxis()
        {
            _yAxis = new Axis
            {
                AnimationsSpeed = TimeSpan.Zero,
                CustomSeparators = FixedYSeparators,
                SeparatorsAtCenter = false,
                ForceStepToMin = false,
                SubseparatorsCount = 0,
                MinLimit = FixedYMin,
                MaxLimit = FixedYMax,
            };
            _xAxis = new Axis
            {
                AnimationsSpeed = TimeSpan.Zero,
            };

            YAxes.Add(_yAxis);
            XAxes.Add(_xAxis);
        }


        private void SetAxisDisplay()
        {
            if (XDisplayName is not null)
            {
                _xAxis!.Name = XDisplayName;
                _xAxis.NamePadding = new LiveChartsCore.Drawing.Padding(1);
                _xAxis.NameTextSize = 14;
            }
            // For the X labeler, local-time mode takes precedence over a numeric suffix.
            UpdateXAxisLabeler();
            ApplyXAxisCustomSeparators();
            ApplyYAxisCustomSeparators();

            if (!ShowXValues)
            {
                _xAxis!.Labels = Array.Empty<string>();
            }

            if (YDisplayName is not null)
            {
                _yAxis!.Name = YDisplayName;
                _yAxis.NamePadding = new LiveChartsCore.Drawing.Padding(1);
                _yAxis.NameTextSize = 14;
            }

            if (!string.IsNullOrWhiteSpace(YAxisLabelSuffix))
            {
                _yAxis!.Labeler = value => FormatAxisValue(value, YAxisLabelFractionDigits, YAxisLabelSuffix!);
            }

            if (!ShowYValues)
            {
                _yAxis!.Labels = Array.Empty<string>();
            }
        }

        /// <summary>
        /// Uses the N format with the invariant culture, so thousands are grouped. For example,
        /// 1234.56 with 1 digit and suffix "mm" gives "1,234.6mm".
        /// </summary>
        private static string FormatAxisValue(double value, int fractionDigits, string suffix)
        {
            var digits = Math.Clamp(fractionDigits, 0, 6);
            return value.ToString($"N{digits}", System.Globalization.CultureInfo.InvariantCulture) + suffix;
        }

        /// <summary>
        /// Local-time mode is checked first. If it is off and no suffix is set, the current Labeler
        /// is left as it is.
        /// </summary>
        private void UpdateXAxisLabeler()
        {
            if (XAxisLabelsAsLocalTime)
            {
                _xAxis!.Labeler = FormatLocalTimeXAxisValue;
                return;
            }

            if (!string.IsNullOrWhiteSpace(XAxisLabelSuffix))
            {
                _xAxis!.Labeler = value => FormatAxisValue(value, XAxisLabelFractionDigits, XAxisLabelSuffix!);
            }
        }

        /// <summary>
        /// Returns an empty label when no origin is set (ticks of 0 or less) or when the value is
        /// not finite. For example, an origin at 09:00 plus 90.5 elapsed minutes gives "10:30" with
        /// the default format.
        /// </summary>
        private string FormatLocalTimeXAxisValue(double elapsedMinutes)
        {
            if (XAxisLocalTimeOriginTicks <= 0 ||
                double.IsNaN(elapsedMinutes) ||
                double.IsInfinity(elapsedMinutes))
            {
                return string.Empty;
            }

            // AddMinutes throws if the result falls outside the DateTime range, and ToString
            // throws on an invalid format string. Either case yields an empty label.
            try
            {
                var origin = new DateTime(XAxisLocalTimeOriginTicks, DateTimeKind.Local);
                var localTimeUtc = origin.AddMinutes(elapsedMinutes);
                return localTimeUtc.ToString(XAxisLocalTimeFormat, CultureInfo.CurrentCulture);
            }
            catch
            {
                return string.Empty;
            }
        }

        private void ApplyXAxisCustomSeparators()
        {
            var separators = XAxisCustomSeparators;
            _xAxis!.CustomSeparators = separators is { Length: > 0 } ? XAxisCustomSeparators : null;
        }

        /// <summary>
        /// For example, {0, 50, 100} sets MinStep to 50 and forces it, while a single separator
        /// gives MinStep 0 and no forcing. Without custom separators, the fixed 0 to 255 set
        /// returns with no minimum step.
        /// </summary>
        private void ApplyYAxisCustomSeparators()
        {
            if (YAxisCustomSeparators is { Length: > 0 } separators)
            {
                _yAxis!.CustomSeparators = separators;
                _yAxis.MinStep = separators.Length > 1 ? Math.Abs(separators[1] - separators[0]) : 0;
                _yAxis.ForceStepToMin = _yAxis.MinStep > 0;
                return;
            }

            _yAxis!.CustomSeparators = FixedYSeparators;
            _yAxis.MinStep = 0;
            _yAxis.ForceStepToMin = false;
        }

        /// <summary>
        /// Only the X labeler depends on these settings, so only it is rebuilt. The null check
        /// skips calls that arrive before the axes exist.
        /// </summary>
        private static void OnAxisLabelSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl graphControl && graphControl._xAxis is not null)
            {
                graphControl.UpdateXAxisLabeler();
            }
        }

        private static void OnXAxisCustomSeparatorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl graphControl && graphControl._xAxis is not null)
            {
                graphControl.ApplyXAxisCustomSeparators();
            }
        }

        private static void OnYAxisCustomSeparatorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl graphControl && graphControl._yAxis is not null)
            {
                graphControl.ApplyYAxisCustomSeparators();
            }
        }

        /// <summary>
        /// Resolves the ranges in this order: explicit X limits or the main series X bounds; then
        /// explicit Y limits, else a dynamic Y range from GraphData, else the fixed 0 to 255. Each
        /// limit is written only when it differs. Every exit refreshes the zero-X line, whose
        /// endpoints come from the final Y limits.
        /// </summary>
        private void SetAxisLimit()
        {
            var hasXMinLimit = HasAxisLimit(XAxisMinLimit);
            var hasXMaxLimit = HasAxisLimit(XAxisMaxLimit);

            // With no main data and no X limits, both axes keep their current limits.
            if (!_hasMainSeriesBounds && !hasXMinLimit && !hasXMaxLimit)
            {
                UpdateZeroxSeriesValues();
                return;
            }

            var minX = hasXMinLimit ? XAxisMinLimit : _mainSeriesMinX;
            var maxX = hasXMaxLimit ? XAxisMaxLimit : _mainSeriesMaxX;

            // Guards against an empty range. A single point at X 5 gives a minimum of 5 and a
            // maximum of 6, and the same rule applies when explicit limits cross.
            if (maxX <= minX)
            {
                maxX = minX + 1;
            }

            if (_xAxis!.MinLimit != minX)
            {
                _xAxis.MinLimit = minX;
            }

            if (_xAxis.MaxLimit != maxX)
            {
                _xAxis.MaxLimit = maxX;
            }

            var hasYMinLimit = HasAxisLimit(YAxisMinLimit);
            var hasYMaxLimit = HasAxisLimit(YAxisMaxLimit);

            // Explicit Y limits override DynamicYHeight, and a missing side uses 0 or 255. For
            // example, setting only YAxisMaxLimit to 100 gives a range of 0 to 100.
            if (hasYMinLimit || hasYMaxLimit)
            {
                var minY = hasYMinLimit ? YAxisMinLimit : FixedYMin;
                var maxY = hasYMaxLimit ? YAxisMaxLimit : FixedYMax;

                if (maxY <= minY)
                {
                    maxY = minY + 1;
                }

                if (_yAxis!.MinLimit != minY)
                {
                    _yAxis.MinLimit = minY;
                }

                if (_yAxis.MaxLimit != maxY)
                {
                    _yAxis.MaxLimit = maxY;
                }

                UpdateZeroxSeriesValues();
                return;
            }

            if (DynamicYHeight)
            {
                // Scans the raw Y values of GraphData, which carry no offset. Starting at positive
                // and negative infinity means an empty array leaves min above max.
                var min = double.PositiveInfinity;
                var max = double.NegativeInfinity;

                foreach (var point in GraphData)
                {
                    if (point.Y < min)
                    {
                        min = point.Y;
                    }

                    if (point.Y > max)
                    {
                        max = point.Y;
                    }
                }

                // Empty data falls back to 0 to 255 before rounding.
                if (min > max)
                {
                    min = FixedYMin;
                    max = FixedYMax;
                }

                // Rounds outward to a multiple of the step. For example, a min of 13 and a max of
                // 247 with step 20 give 0 and 260.
                var minY = Math.Floor(min / YAxisNearestRounding) * YAxisNearestRounding;
                var maxY = Math.Ceiling(max / YAxisNearestRounding) * YAxisNearestRounding;

                // Flat data would otherwise give a zero-height axis. For example, all Y values at
                // 40 with step 20 give 40 and 40, which is widened to 20 and 60. A step of 0 or
                // less pads by 1.
                if (Math.Abs(maxY - minY) < 0.0001)
                {
                    var padding = YAxisNearestRounding <= 0 ? 1 : YAxisNearestRounding;
                    minY -= padding;
                    maxY += padding;
                }

                if (_yAxis!.MinLimit != minY)
                {
                    _yAxis.MinLimit = minY;
                }

                if (_yAxis.MaxLimit != maxY)
                {
                    _yAxis.MaxLimit = maxY;
                }
            }
            else
            {
                if (_yAxis!.MinLimit != FixedYMin)
                {
                    _yAxis.MinLimit = FixedYMin;
                }

                if (_yAxis.MaxLimit != FixedYMax)
                {
                    _yAxis.MaxLimit = FixedYMax;
                }
            }

            UpdateZeroxSeriesValues();
        }

        /// <summary>
        /// NaN and both infinities count as unset.
        /// </summary>
        private static bool HasAxisLimit(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>
        /// Before Loaded, the limits are applied by the Loaded refresh instead.
        /// </summary>
        private static void OnAxisLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl graphControl && graphControl.IsLoaded)
            {
                graphControl.SetAxisLimit();
            }
        }

        private void SetSeriesSettings()
        {
            ApplyAnimationSpeed(ResolveAnimationSpeed());
        }

        private TimeSpan ResolveAnimationSpeed()
        {
            if (!Animate)
            {
                return TimeSpan.Zero;
            }

            return EnabledAnimationSpeed;
        }

        /// <summary>
        /// The null checks let this run from a property callback at any point, including before
        /// Chart or the series exist.
        /// </summary>
        private void ApplyAnimationSpeed(TimeSpan speed)
        {
            if (Chart is not null)
            {
                Chart.AnimationsSpeed = speed;
            }
            if (_xAxis is not null)
            {
                _xAxis.AnimationsSpeed = speed;
            }
            if (_yAxis is not null)
            {
                _yAxis.AnimationsSpeed = speed;
            }
            if (mainSeries is not null)
            {
                mainSeries.AnimationsSpeed = speed;
            }
            if (referenceSeries is not null)
            {
                referenceSeries.AnimationsSpeed = speed;
            }
            if (triggerPointSeries is not null)
            {
                triggerPointSeries.AnimationsSpeed = speed;
            }
            if (referenceTriggerSeries is not null)
            {
                referenceTriggerSeries.AnimationsSpeed = speed;
            }
            if (zeroxSeries is not null)
            {
                zeroxSeries.AnimationsSpeed = speed;
            }
        }

        private static void OnAnimationSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl graphControl)
            {
                graphControl.ApplyAnimationSpeed(graphControl.ResolveAnimationSpeed());
            }
        }


        /// <summary>
        /// Builds all five series with empty values and the current animation speed. Only the main
        /// series is hoverable and has tooltip formatters. Paints are left to
        /// EnsureVisualsInitialized, except for the reference trigger's fixed colors.
        /// </summary>
        private void SetSeries()
        {
            // Main graph
            mainSeries = new LineSeries<ObservablePoint>
            {
                Values = EmptyObservablePoints,
                GeometrySize = 1,
                IsHoverable = true,
                AnimationsSpeed = ResolveAnimationSpeed(),
            };
            // Must come after mainSeries is created, because ApplyTooltipFormatters returns early
            // while it is null.
            ApplyTooltipFormatters();
            referenceSeries = new LineSeries<ObservablePoint>
            {
                Values = EmptyObservablePoints,
                YToolTipLabelFormatter = null,
                XToolTipLabelFormatter = null,
                GeometrySize = 1,
                IsHoverable = false,
                AnimationsSpeed = ResolveAnimationSpeed(),
            };
            zeroxSeries = new LineSeries<ObservablePoint>
            {
                Values = EmptyObservablePoints,
                YToolTipLabelFormatter = null,
                XToolTipLabelFormatter = null,
                GeometrySize = 0,
                IsHoverable = false,
                Fill = null,
                AnimationsSpeed = ResolveAnimationSpeed(),
            };


            triggerPointSeries = new LineSeries<ObservablePoint, VariableSVGPathGeometry>
            {
                Values = EmptyObservablePoints,
                YToolTipLabelFormatter = null,
                XToolTipLabelFormatter = null,
                GeometrySize = 12,
                GeometrySvg = ArrowHead,
                IsHoverable = false,
                Fill = null,
                AnimationsSpeed = ResolveAnimationSpeed(),
            };

            referenceTriggerSeries = new LineSeries<ObservablePoint, VariableSVGPathGeometry>
            {
                Values = EmptyObservablePoints,
                YToolTipLabelFormatter = null,
                XToolTipLabelFormatter = null,
                GeometrySize = 12,
                GeometrySvg = CircleHead,
                IsHoverable = false,
                AnimationsSpeed = ResolveAnimationSpeed(),
            };
            SetReferenceTriggerSeriesColor();
            // Later updates change Values on these same instances rather than building a new
            // array.
            Series = new ISeries[]
            {
                referenceSeries,
                referenceTriggerSeries,
                mainSeries,
                zeroxSeries,
                triggerPointSeries
            };
        }

        /// <summary>
        /// For example, with ShowYToolTipValue false and XToolTipSuffix "mm", a hovered point at X
        /// 12.5 shows the X display name followed by ": 12.50mm" in the Y slot, with no X line. A
        /// missing model reads as 0.
        /// </summary>
        private void ApplyTooltipFormatters()
        {
            if (mainSeries is null)
            {
                return;
            }

            mainSeries.XToolTipLabelFormatter = ShowYToolTipValue
                ? point => FormatMainSeriesXTooltip(point.Model?.X ?? 0)
                : null;
            mainSeries.YToolTipLabelFormatter = point => FormatMainSeriesYTooltip(point.Model?.X ?? 0, point.Model?.Y ?? 0);
        }

        /// <summary>
        /// Uses the tooltip name and falls back to the axis display name. A null name still
        /// produces the ": " separator.
        /// </summary>
        private string FormatMainSeriesXTooltip(double x)
        {
            var displayName = string.IsNullOrWhiteSpace(XToolTipDisplayName)
                ? XDisplayName
                : XToolTipDisplayName;
            var value = XToolTipAsLocalTime
                ? FormatLocalTimeXAxisValue(x)
                : FormatAxisValue(x, XToolTipFractionDigits, XToolTipSuffix ?? string.Empty);

            return displayName + ": " + value;
        }

        /// <summary>
        /// When the Y value is hidden, the Y slot carries the X text; this is how the X value
        /// appears once the X formatter has been removed.
        /// </summary>
        private string FormatMainSeriesYTooltip(double x, double y)
        {
            if (!ShowYToolTipValue)
            {
                return FormatMainSeriesXTooltip(x);
            }

            var displayName = string.IsNullOrWhiteSpace(YToolTipDisplayName)
                ? YDisplayName
                : YToolTipDisplayName;
            var value = FormatAxisValue(y, YToolTipFractionDigits, YToolTipSuffix ?? string.Empty);

            return displayName + ": " + value;
        }

        /// <summary>
        /// Only the main series can use the primary highlight; every other series passed here gets
        /// the alternate color. The fill is a gradient from the highlight at alpha 20 to the
        /// background at alpha 170 and 200, with stops at 0, 0.45 and 1 and endpoints that differ
        /// only in Y.
        /// </summary>
        private void SetSeriesColor(LineSeries<ObservablePoint> series)
        {
            var useAltHighlight = series == mainSeries && UseAltHighlightForMainSeries;
            var seriesHighlightBrush = series == mainSeries && !useAltHighlight ? highlightBrush! : altHighlightBrush!;
            var seriesHighlightSKColor = series == mainSeries && !useAltHighlight ? highlightSKColor : altHighlightSKColor;

            ClearSeriesPaints(series);
            series.Stroke = new SolidColorPaint(seriesHighlightSKColor) { StrokeThickness = 3f };
            series.GeometryStroke = new SolidColorPaint(seriesHighlightSKColor);
            series.GeometryFill = new SolidColorPaint(seriesHighlightSKColor);
            series.Fill = new LinearGradientPaint(
                new SKColor[]
                {
                    new SKColor(seriesHighlightBrush.Color.R, seriesHighlightBrush.Color.G, seriesHighlightBrush.Color.B, 20),
                    new SKColor(backgroundBrush!.Color.R, backgroundBrush.Color.G, backgroundBrush.Color.B, 170),
                    new SKColor(backgroundBrush.Color.R, backgroundBrush.Color.G, backgroundBrush.Color.B, 200)
                },
                new SKPoint(0, 0),
                new SKPoint(0, 1),
                new[] { 0f, 0.45f, 1f },
                SKShaderTileMode.Clamp
            );
        }

        /// <summary>
        /// Ignored before load, because Loaded builds the visuals with the current value anyway.
        /// After load, the whole visual set is rebuilt.
        /// </summary>
        private static void OnUseAltHighlightForMainSeriesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not GraphControl graphControl || !graphControl.IsLoaded)
            {
                return;
            }

            graphControl._visualsInitialized = false;
            graphControl.EnsureVisualsInitialized();
        }
        /// <summary>
        /// Fixed RGB colors that do not depend on the theme brushes, which is why SetSeries can
        /// apply them in the constructor.
        /// </summary>
        private void SetReferenceTriggerSeriesColor()
        {
            ClearMarkerSeriesPaints(referenceTriggerSeries!);
            referenceTriggerSeries!.GeometryStroke = new SolidColorPaint(new SKColor(80, 80, 80));
            referenceTriggerSeries!.GeometryFill = new SolidColorPaint(new SKColor(180, 180, 180));
            referenceTriggerSeries!.Fill = new SolidColorPaint(new SKColor(10, 10, 10));
        }

        /// <summary>
        /// Returns the control to its pre-load state. It clears the flag, empties the buffers and
        /// series values, refreshes the automation counts, disposes and nulls the paints, and
        /// purges Skia's global caches. The brush fields are kept and are overwritten at the next
        /// SetColors.
        /// </summary>
        private void ClearVisualState()
        {
            _visualsInitialized = false;
            _hasMainSeriesBounds = false;
            _mainSeriesPoints = EmptyObservablePoints;
            _referenceSeriesPoints = EmptyObservablePoints;
            _triggerSeriesPoints = EmptyObservablePoints;
            _referenceTriggerPoints = EmptyObservablePoints;
            _zeroxSeriesPoints = EmptyObservablePoints;
            mainSeries!.Values = EmptyObservablePoints;
            referenceSeries!.Values = EmptyObservablePoints;
            triggerPointSeries!.Values = EmptyObservablePoints;
            referenceTriggerSeries!.Values = EmptyObservablePoints;
            zeroxSeries!.Values = EmptyObservablePoints;
            UpdateAutomationSeriesPointCounts();
            ClearSeriesPaints(mainSeries!);
            ClearSeriesPaints(referenceSeries!);
            ClearMarkerSeriesPaints(triggerPointSeries!);
            ClearMarkerSeriesPaints(referenceTriggerSeries!);
            ClearSeriesPaints(zeroxSeries!);
            DisposePaint(_yAxis!.SeparatorsPaint);
            DisposePaint(_yAxis.LabelsPaint);
            DisposePaint(_xAxis!.LabelsPaint);
            DisposePaint(_yAxis.NamePaint);
            DisposePaint(_xAxis.NamePaint);
            _yAxis.SeparatorsPaint = null;
            _yAxis.LabelsPaint = null;
            _xAxis.LabelsPaint = null;
            _yAxis.NamePaint = null;
            _xAxis.NamePaint = null;
            SKGraphics.PurgeAllCaches();
        }

        /// <summary>
        /// Disposes each paint before dropping it. The two helpers are identical apart from the
        /// series geometry type.
        /// </summary>
        private static void ClearSeriesPaints(LineSeries<ObservablePoint> series)
        {
            DisposePaint(series.Stroke);
            DisposePaint(series.GeometryStroke);
            DisposePaint(series.GeometryFill);
            DisposePaint(series.Fill);
            series.Stroke = null;
            series.GeometryStroke = null;
            series.GeometryFill = null;
            series.Fill = null;
        }

        private static void ClearMarkerSeriesPaints(LineSeries<ObservablePoint, VariableSVGPathGeometry> series)
        {
            DisposePaint(series.Stroke);
            DisposePaint(series.GeometryStroke);
            DisposePaint(series.GeometryFill);
            DisposePaint(series.Fill);
            series.Stroke = null;
            series.GeometryStroke = null;
            series.GeometryFill = null;
            series.Fill = null;
        }

        /// <summary>
        /// Null values and paints that are not IDisposable are skipped.
        /// </summary>
        private static void DisposePaint(object? paint)
        {
            if (paint is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }


        /************************************************** Dependency properties **************************************************/
        public Vector2Point[] GraphData
        {
            get { return (Vector2Point[])GetValue(GraphDataProperty); }
            set { SetValue(GraphDataProperty, value); }
        }

        public double GraphDataXOffset
        {
            get { return (double)GetValue(GraphDataXOffsetProperty); }
            set { SetValue(GraphDataXOffsetProperty, value); }
        }

        /// <summary>
        /// Source of the main series; each point is drawn at its X minus GraphDataXOffset. A change
        /// to either property goes through OnGraphDataChanged.
        /// </summary>
        public static readonly DependencyProperty GraphDataProperty =
            DependencyProperty.Register(
                nameof(GraphData),
                typeof(Vector2Point[]),
                typeof(GraphControl),
                new PropertyMetadata(
                    Array.Empty<Vector2Point>(),
                    OnGraphDataChanged));

        public static readonly DependencyProperty GraphDataXOffsetProperty =
            DependencyProperty.Register(
                nameof(GraphDataXOffset),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(
                    0d,
                    OnGraphDataChanged));


        /// <summary>
        /// Old and new values are arrays only when GraphData itself changes. For a GraphDataXOffset
        /// change both casts yield null, HasGraphValues(null) is false, and the update animates
        /// normally.
        /// </summary>
        private static void OnGraphDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not GraphControl control)
            {
                return;
            }

            // Postpone the first path update until Loaded has applied all chart paints and axis state.
            // From that point on, normal value updates use the configured animation speed.
            if (!control.IsLoaded)
            {
                return;
            }

            // Builds the paints if they are missing, before any values are drawn; once they are
            // built this does nothing.
            control.EnsureVisualsInitialized();

            var suppressInitialAnimation = control.ShouldSkipInitialGraphAnimation(
                e.OldValue as Vector2Point[],
                e.NewValue as Vector2Point[]);

            // SetAxisLimit runs after the value update because it reads the X bounds captured
            // there.
            control.RunWithAnimationSuppressed(suppressInitialAnimation, () =>
            {
                control.UpdateMainSeriesValues();
                control.SetAxisLimit();
            });
        }

        /// <summary>
        /// True only for an empty-to-populated change while Animate and SkipInitialGraphAnimation
        /// are both on. Populated-to-populated changes, clearing, and offset changes animate
        /// normally.
        /// </summary>
        private bool ShouldSkipInitialGraphAnimation(Vector2Point[]? oldData, Vector2Point[]? newData)
        {
            return Animate
                && SkipInitialGraphAnimation
                && !HasGraphValues(oldData)
                && HasGraphValues(newData);
        }

        private static bool HasGraphValues(Vector2Point[]? graphData)
        {
            return graphData is not null && graphData.Length > 0;
        }

        /// <summary>
        /// Sets every animation speed to zero for the update and restores it in finally, so the
        /// speed is restored even if the update throws.
        /// </summary>
        private void RunWithAnimationSuppressed(bool suppressAnimation, Action update)
        {
            if (!suppressAnimation)
            {
                update();
                return;
            }

            ApplyAnimationSpeed(TimeSpan.Zero);
            try
            {
                update();
            }
            finally
            {
                RestoreAnimationSpeedSoon();
            }
        }

        /// <summary>
        /// The restore is queued on the dispatcher rather than run inline, so the zero speed stays
        /// in effect past this call. With no queue, or if enqueueing fails, the speed is restored
        /// at once. Animate is read again at restore time.
        /// </summary>
        private void RestoreAnimationSpeedSoon()
        {
            var queue = DispatcherQueue;
            if (queue is null || !queue.TryEnqueue(() => ApplyAnimationSpeed(ResolveAnimationSpeed())))
            {
                ApplyAnimationSpeed(ResolveAnimationSpeed());
            }
        }

        /// <summary>
        /// Drawn without hover and offset by ReferenceGraphDataXOffset. It is also the polyline
        /// that the reference trigger snaps to, using raw coordinates without the offset.
        /// </summary>
        public Vector2Point[] ReferenceGraphData
        {
            get { return (Vector2Point[])GetValue(ReferenceGraphDataProperty); }
            set { SetValue(ReferenceGraphDataProperty, value); }
        }
        public double ReferenceGraphDataXOffset
        {
            get { return (double)GetValue(ReferenceGraphDataXOffsetProperty); }
            set { SetValue(ReferenceGraphDataXOffsetProperty, value); }
        }
        /// <summary>
        /// The dashed line is drawn only when this is true and ZeroX is positive and finite.
        /// </summary>
        public bool ShowZeroX
        {
            get { return (bool)GetValue(ShowZeroXProperty); }
            set { SetValue(ShowZeroXProperty, value); }
        }

        public double ZeroX
        {
            get { return (double)GetValue(ZeroXProperty); }
            set { SetValue(ZeroXProperty, value); }
        }

        /// <summary>
        /// ZeroX and ShowZeroX only move or hide the dashed line; before load, they wait for the
        /// Loaded refresh.
        /// </summary>
        private static void OnZeroxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl control)
            {
                if (!control.IsLoaded)
                {
                    return;
                }
                control.EnsureVisualsInitialized();
                control.UpdateZeroxSeriesValues();
            }
        }
        public static readonly DependencyProperty ReferenceGraphDataProperty =
            DependencyProperty.Register(
                nameof(ReferenceGraphData),
                typeof(Vector2Point[]),
                typeof(GraphControl),
                new PropertyMetadata(
                    Array.Empty<Vector2Point>(),
                    OnReferenceGraphDataChanged));

        public static readonly DependencyProperty ReferenceGraphDataXOffsetProperty =
            DependencyProperty.Register(
                nameof(ReferenceGraphDataXOffset),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(
                    0d,
                    OnReferenceGraphDataChanged));
        public static readonly DependencyProperty ShowZeroXProperty =
            DependencyProperty.Register(
                nameof(ShowZeroX),
                typeof(bool),
                typeof(GraphControl),
                new PropertyMetadata(
                    false,
                    OnZeroxChanged));
        public static readonly DependencyProperty ZeroXProperty =
            DependencyProperty.Register(
                nameof(ZeroX),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(
                    0d,
                    OnZeroxChanged));


        /// <summary>
        /// The reference trigger marker is placed against the reference line, so both are updated
        /// together when the reference data or its offset changes.
        /// </summary>
        private static void OnReferenceGraphDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl control)
            {
                if (!control.IsLoaded)
                {
                    return;
                }

                control.EnsureVisualsInitialized();

                var suppressInitialAnimation = control.ShouldSkipInitialGraphAnimation(
                    e.OldValue as Vector2Point[],
                    e.NewValue as Vector2Point[]);

                control.RunWithAnimationSuppressed(suppressInitialAnimation, () =>
                {
                    control.UpdateReferenceSeriesValues();
                    control.UpdateReferenceTrigger();
                });
            }
        }



        /// <summary>
        /// Each point is drawn with the ArrowHead path, shifted by TriggerPointXOffset.
        /// </summary>
        public Vector2Point[] TriggerPoint
        {
            get { return (Vector2Point[])GetValue(TriggerPointProperty); }
            set { SetValue(TriggerPointProperty, value); }
        }
        /// <summary>
        /// Only the last element is used.
        /// </summary>
        public Vector2Point[] ReferenceTrigger
        {
            get { return (Vector2Point[])GetValue(ReferenceTriggerProperty); }
            set { SetValue(ReferenceTriggerProperty, value); }
        }
        public double TriggerPointXOffset
        {
            get { return (double)GetValue(TriggerPointXOffsetProperty); }
            set { SetValue(TriggerPointXOffsetProperty, value); }
        }





        public static readonly DependencyProperty TriggerPointProperty =
            DependencyProperty.Register(
                nameof(TriggerPoint),
                typeof(Vector2Point[]),
                typeof(GraphControl),
                new PropertyMetadata(
                    Array.Empty<Vector2Point>(),
                    OnTriggerPointChanged));

        public static readonly DependencyProperty ReferenceTriggerProperty =
            DependencyProperty.Register(
                nameof(ReferenceTrigger),
                typeof(Vector2Point[]),
                typeof(GraphControl),
                new PropertyMetadata(
                    Array.Empty<Vector2Point>(),
                    OnReferenceTriggerChanged));

        public static readonly DependencyProperty TriggerPointXOffsetProperty =
            DependencyProperty.Register(
                nameof(TriggerPointXOffset),
                typeof(double),
                typeof(GraphControl),
                new PropertyMetadata(
                    0d,
                    OnTriggerPointChanged));

        /// <summary>
        /// The dashed line also uses TriggerPointXOffset, so it is redrawn along with the markers.
        /// </summary>
        private static void OnTriggerPointChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl control)
            {
                if (!control.IsLoaded)
                {
                    return;
                }
                control.EnsureVisualsInitialized();
                control.UpdateTriggerPointSeriesValues();
                control.UpdateZeroxSeriesValues();
            }
        }

        /// <summary>
        /// Only the marker depends on ReferenceTrigger; before load, the Loaded refresh places it.
        /// </summary>
        private static void OnReferenceTriggerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GraphControl control)
            {
                if (!control.IsLoaded)
                {
                    return;
                }
                control.UpdateReferenceTrigger();
            }
        }

        /// <summary>
        /// Uses only the last ReferenceTrigger point. Its X is moved to the X of the nearest point
        /// on the reference line and then shifted by ReferenceGraphDataXOffset, while its Y stays
        /// the trigger's own Y. A one-point buffer is reused across calls.
        /// </summary>
        private void UpdateReferenceTrigger()
        {
            if (DataUpdatesDisabledForDiagnostics)
            {
                return;
            }

            var referenceTrigger = ReferenceTrigger;
            if (referenceTrigger is null || referenceTrigger.Length == 0)
            {
                SetReferenceTriggerSeriesEmpty();
                return;
            }

            var referenceGraph = ReferenceGraphData;
            var target = referenceTrigger[referenceTrigger.Length - 1];
            var matchOffsetDelta = FindNearestReferenceTriggerMatchOffset(target, referenceGraph);
            // -1 is the no-match result of FindNearestReferenceTriggerMatchOffset, so the marker
            // is hidden.
            if (matchOffsetDelta == -1)
            {
                // No closest point: hide reference trigger
                SetReferenceTriggerSeriesEmpty();
                return;
            }

            if (_referenceTriggerPoints.Length != 1)
            {
                // For example, target (12, 5) with the nearest projection at X 10 and a reference
                // offset of 3 gives a delta of -2 and a marker at (7, 5).
                _referenceTriggerPoints = new[] { new ObservablePoint(target.X + matchOffsetDelta - ReferenceGraphDataXOffset, target.Y) };
                referenceTriggerSeries!.Values = _referenceTriggerPoints;
                return;
            }
            // An existing marker point is moved in place, and Values is reassigned only if the
            // series holds another array.
            SetObservablePoint(_referenceTriggerPoints[0], target.X + matchOffsetDelta - ReferenceGraphDataXOffset, target.Y);
            if (referenceTriggerSeries!.Values != _referenceTriggerPoints)
            {
                referenceTriggerSeries.Values = _referenceTriggerPoints;
            }
        }

        /// <summary>
        /// Projects the target onto every segment of the reference polyline and keeps the
        /// projection with the smallest squared distance, with ties going to the earlier segment.
        /// Returns the projection's X minus the target's X. For example, segment (0,0)-(10,0) and
        /// target (4,3) give t = 40/100 = 0.4, projection (4,0) and offset 0.
        /// </summary>
        private static double FindNearestReferenceTriggerMatchOffset(Vector2Point target, Vector2Point[] referenceGraphData)
        {
            if (referenceGraphData is null || referenceGraphData.Length <= 1)
                return -1; // No line: fallback

            
            var targetX = target.X;
            var targetY = target.Y;

            // Sanity check for X range
            if (targetX > 50000 || targetX <= 0)
                return -1; // X out of bounds: fallback

            // Default: X of the first reference point
            double closestPointX = referenceGraphData[0].X;
            double minDistanceSq = double.PositiveInfinity;

            // Iterate over all line segments
            for (int i = 0; i < referenceGraphData.Length - 1; i++)
            {
                var p1 = referenceGraphData[i];
                var p2 = referenceGraphData[i + 1];

                // Vector from p1 to p2
                var segDx = p2.X - p1.X;
                var segDy = p2.Y - p1.Y;

                // Vector from p1 to target
                var toTargetX = targetX - p1.X;
                var toTargetY = targetY - p1.Y;

                // Project point onto segment, clamp t to [0, 1]
                var segLenSq = segDx * segDx + segDy * segDy;
                // A zero-length segment from a repeated point uses t = 0, which is p1 itself, so
                // there is no division by zero.
                double t = segLenSq > 0 ? (toTargetX * segDx + toTargetY * segDy) / segLenSq : 0;
                // Clamping keeps the projection on the segment. On the segment above, target
                // (12,5) gives t = 1.2, clamped to 1, projection (10,0) and offset -2.
                if (t < 0)
                    t = 0;
                else if (t > 1)
                    t = 1;

                // Projected point on the segment
                var projX = p1.X + t * segDx;
                var projY = p1.Y + t * segDy;

                // Distance from target to projected point
                var dx = projX - targetX;
                var dy = projY - targetY;
                var distSq = dx * dx + dy * dy;

                if (distSq < minDistanceSq)
                {
                    minDistanceSq = distSq;
                    closestPointX = projX;
                }
            }

            // Return X offset
            return closestPointX - target.X;
        }

        /// <summary>
        /// Draws the dashed vertical line as two points at X = ZeroX minus TriggerPointXOffset,
        /// spanning the current Y axis limits. For example, ZeroX 12 with offset 2 and a Y axis of
        /// 0 to 255 gives (10,0) and (10,255).
        /// </summary>
        private void UpdateZeroxSeriesValues()
        {
            if (DataUpdatesDisabledForDiagnostics)
            {
                return;
            }

            // Hidden when disabled or when ZeroX is non-positive or non-finite. Values is
            // reassigned only if the series does not already hold the empty array.
            if (!ShowZeroX || ZeroX <= 0 || double.IsNaN(ZeroX) || double.IsInfinity(ZeroX))
            {
                if (_zeroxSeriesPoints.Length != 0)
                {
                    _zeroxSeriesPoints = EmptyObservablePoints;
                }

                if (zeroxSeries!.Values != _zeroxSeriesPoints)
                {
                    zeroxSeries!.Values = _zeroxSeriesPoints;
                }

                return;
            }

            // Null limits fall back to 0, and to 255 or to min+1 under DynamicYHeight. Because
            // SetAxisLimit calls this after writing the limits, the line spans the range it just
            // chose.
            var minY = _yAxis!.MinLimit ?? FixedYMin;
            var maxY = _yAxis.MaxLimit ?? (DynamicYHeight ? minY + 1 : FixedYMax);

            if (maxY <= minY)
            {
                maxY = minY + 1;
            }

            var zeroxX = ZeroX - TriggerPointXOffset;
            // Once created, the two points are reused and moved in place.
            if (_zeroxSeriesPoints.Length != 2)
            {
                _zeroxSeriesPoints = new[]
                {
                    new ObservablePoint(zeroxX, minY),
                    new ObservablePoint(zeroxX, maxY)
                };

                zeroxSeries!.Values = _zeroxSeriesPoints;
                return;
            }

            SetObservablePoint(_zeroxSeriesPoints[0], zeroxX, minY);
            SetObservablePoint(_zeroxSeriesPoints[1], zeroxX, maxY);

            if (zeroxSeries!.Values != _zeroxSeriesPoints)
            {
                zeroxSeries!.Values = _zeroxSeriesPoints;
            }
        }

        /// <summary>
        /// Refreshes the main buffer and captures its X bounds in one pass. Values is reassigned
        /// when the buffer was replaced or when the series holds another array, for example after a
        /// reload.
        /// </summary>
        private void UpdateMainSeriesValues()
        {
            if (DataUpdatesDisabledForDiagnostics)
            {
                return;
            }

            _mainSeriesPoints = UpdateObservablePointsBufferAndCaptureXBounds(
                _mainSeriesPoints,
                GraphData,
                GraphDataXOffset,
                out var replacedMainSeriesBuffer,
                out _hasMainSeriesBounds,
                out _mainSeriesMinX,
                out _mainSeriesMaxX);

            if (replacedMainSeriesBuffer || mainSeries!.Values != _mainSeriesPoints)
            {
                mainSeries!.Values = _mainSeriesPoints;
            }

            UpdateAutomationSeriesPointCounts();
        }

        /// <summary>
        /// Reads the environment on every call. When the variable equals "1", the automation name
        /// becomes the main point count and the help text lists both counts, for example
        /// "Main=120;Reference=0".
        /// </summary>
        private void UpdateAutomationSeriesPointCounts()
        {
            if (Environment.GetEnvironmentVariable("ELNERA_AUTOMATION_SMOKE") == "1")
            {
                AutomationProperties.SetName(this, _mainSeriesPoints.Length.ToString(CultureInfo.InvariantCulture));
                AutomationProperties.SetHelpText(this, FormattableString.Invariant($"Main={_mainSeriesPoints.Length};Reference={_referenceSeriesPoints.Length}"));
            }
        }

        /// <summary>
        /// Reference points are shifted by ReferenceGraphDataXOffset. No bounds are captured
        /// because only the main series drives the X axis.
        /// </summary>
        private void UpdateReferenceSeriesValues()
        {
            if (DataUpdatesDisabledForDiagnostics)
            {
                return;
            }

            _referenceSeriesPoints = UpdateObservablePointsBuffer(
                _referenceSeriesPoints,
                ReferenceGraphData,
                ReferenceGraphDataXOffset,
                out var replacedReferenceSeriesBuffer);

            if (replacedReferenceSeriesBuffer || referenceSeries!.Values != _referenceSeriesPoints)
            {
                referenceSeries!.Values = _referenceSeriesPoints;
            }

            UpdateAutomationSeriesPointCounts();
        }

        /// <summary>
        /// Trigger markers are shifted by TriggerPointXOffset, following the same buffer rule as
        /// the other series.
        /// </summary>
        private void UpdateTriggerPointSeriesValues()
        {
            if (DataUpdatesDisabledForDiagnostics)
            {
                return;
            }

            _triggerSeriesPoints = UpdateObservablePointsBuffer(
                _triggerSeriesPoints,
                TriggerPoint,
                TriggerPointXOffset,
                out var replacedTriggerSeriesBuffer);

            if (replacedTriggerSeriesBuffer || triggerPointSeries!.Values != _triggerSeriesPoints)
            {
                triggerPointSeries!.Values = _triggerSeriesPoints;
            }
        }

        /// <summary>
        /// Switches the marker to the shared empty buffer, assigning Values only when it differs.
        /// </summary>
        private void SetReferenceTriggerSeriesEmpty()
        {
            if (_referenceTriggerPoints.Length != 0)
            {
                _referenceTriggerPoints = EmptyObservablePoints;
            }
            if (referenceTriggerSeries!.Values != _referenceTriggerPoints)
            {
                referenceTriggerSeries!.Values = _referenceTriggerPoints;
            }
        }

        /// <summary>
        /// Converts input points to chart points, subtracting xOffset from X (X 10 with offset 2
        /// gives 8). With the same count, the existing ObservablePoint objects are updated in place
        /// and the same array is returned; a different count builds a new array. Null or empty
        /// input returns the shared empty array. replacedBuffer tells the caller whether Values
        /// must be reassigned.
        /// </summary>
        private static ObservablePoint[] UpdateObservablePointsBuffer(
            ObservablePoint[] current,
            Vector2Point[]? points,
            double xOffset,
            out bool replacedBuffer)
        {
            if (points is null || points.Length == 0)
            {
                replacedBuffer = current.Length != 0;
                return EmptyObservablePoints;
            }

            if (current.Length != points.Length)
            {
                var rebuilt = new ObservablePoint[points.Length];
                for (var i = 0; i < points.Length; i++)
                {
                    var point = points[i];
                    var offsetX = point.X - xOffset;
                    rebuilt[i] = new ObservablePoint(offsetX, point.Y);
                }

                replacedBuffer = true;
                return rebuilt;
            }

            for (var i = 0; i < points.Length; i++)
            {
                var point = points[i];
                var offsetX = point.X - xOffset;
                SetObservablePoint(current[i], offsetX, point.Y);
            }

            replacedBuffer = false;
            return current;
        }

        /// <summary>
        /// Same buffer rule as UpdateObservablePointsBuffer, while tracking the minimum and maximum
        /// offset X in the same loop. Seeding both with the first point makes else-if enough, since
        /// no value can be below min and above max at once. For example, X values 3, 1, 7 with
        /// offset 1 give 2, 0, 6, so min is 0 and max is 6.
        /// </summary>
        private static ObservablePoint[] UpdateObservablePointsBufferAndCaptureXBounds(
            ObservablePoint[] current,
            Vector2Point[]? points,
            double xOffset,
            out bool replacedBuffer,
            out bool hasBounds,
            out double minX,
            out double maxX)
        {
            if (points is null || points.Length == 0)
            {
                replacedBuffer = current.Length != 0;
                hasBounds = false;
                minX = 0;
                maxX = 0;
                return EmptyObservablePoints;
            }

            hasBounds = true;
            var firstPoint = points[0];
            var firstOffsetX = firstPoint.X - xOffset;
            minX = firstOffsetX;
            maxX = firstOffsetX;

            if (current.Length != points.Length)
            {
                var rebuilt = new ObservablePoint[points.Length];
                rebuilt[0] = new ObservablePoint(firstOffsetX, firstPoint.Y);
                for (var i = 1; i < points.Length; i++)
                {
                    var point = points[i];
                    var offsetX = point.X - xOffset;
                    if (offsetX < minX)
                    {
                        minX = offsetX;
                    }
                    else if (offsetX > maxX)
                    {
                        maxX = offsetX;
                    }

                    rebuilt[i] = new ObservablePoint(offsetX, point.Y);
                }

                replacedBuffer = true;
                return rebuilt;
            }

            SetObservablePoint(current[0], firstOffsetX, firstPoint.Y);
            for (var i = 1; i < points.Length; i++)
            {
                var point = points[i];
                var offsetX = point.X - xOffset;
                if (offsetX < minX)
                {
                    minX = offsetX;
                }
                else if (offsetX > maxX)
                {
                    maxX = offsetX;
                }

                SetObservablePoint(current[i], offsetX, point.Y);
            }

            replacedBuffer = false;
            return current;
        }

        /// <summary>
        /// Assigns only the coordinates that changed, so reused points with equal values are left
        /// untouched.
        /// </summary>
        private static void SetObservablePoint(ObservablePoint point, double x, double y)
        {
            if (point.X != x)
            {
                point.X = x;
            }

            if (point.Y != y)
            {
                point.Y = y;
            }
        }

        /// <summary>
        /// Returns intervalCount values starting at min in equal steps, without max itself. An
        /// empty or inverted range, or a count of zero or less, yields only min.
        /// </summary>
        private static double[] BuildAxisSeparators(double min, double max, int intervalCount)
        {
            if (max <= min)
            {
                return new[] { min };
            }

            if (intervalCount <= 0)
            {
                return new[] { min };
            }

            var count = intervalCount;
            var separators = new double[count];
            var step = (max - min) / intervalCount;
            for (var i = 0; i < count; i++)
            {
                separators[i] = min + (step * i);
            }

            return separators;
        }

        /// <summary>
        /// The constructor fills this with the five series built by SetSeries.
        /// </summary>
        public ISeries[] Series
        {
            get { return (ISeries[])GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register(
                nameof(Series),
                typeof(ISeries[]),
                typeof(GraphControl),
                new PropertyMetadata(Array.Empty<ISeries>()));
    }
}
