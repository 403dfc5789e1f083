// Stand-in, Linux build only, for the LiveChartsCore.SkiaSharpView.WinUI package: the chart controls
// with the members the project sets, and the generated chart bases (LiveChartsGeneratedCode) with the
// members the XamlTypeInfo code reads and sets. It draws nothing; the chart model types come from the
// served LiveChartsCore.SkiaSharpView package.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using LiveChartsCore;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.Painting;
using LiveChartsGeneratedCode;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace LiveChartsGeneratedCode
{
    public abstract class SourceGenChart : UserControl
    {
        public static readonly DependencyProperty AnimationsSpeedProperty =
            DependencyProperty.Register(nameof(AnimationsSpeed), typeof(TimeSpan), typeof(SourceGenChart), new PropertyMetadata(TimeSpan.Zero));

        public TimeSpan AnimationsSpeed { get => (TimeSpan)GetValue(AnimationsSpeedProperty); set => SetValue(AnimationsSpeedProperty, value); }
        public ICommand? VisualElementsPointerDownCommand { get; set; }
        public ICommand? PointerPressedCommand { get; set; }
        public ICommand? PointerMoveCommand { get; set; }
        public ICommand? PointerReleasedCommand { get; set; }
        public Func<float, float>? EasingFunction { get; set; }
        public Margin? DrawMargin { get; set; }
        public LegendPosition LegendPosition { get; set; }
        public TooltipPosition TooltipPosition { get; set; }
        public Paint? LegendTextPaint { get; set; }
        public Paint? LegendBackgroundPaint { get; set; }
        public double LegendTextSize { get; set; }
        public Paint? TooltipTextPaint { get; set; }
        public Paint? TooltipBackgroundPaint { get; set; }
        public double TooltipTextSize { get; set; }
        public object? SyncContext { get; set; }
        public IChartElement? Title { get; set; }
        public IEnumerable<IChartElement>? VisualElements { get; set; }
        public IEnumerable<object>? SeriesSource { get; set; }
        public DataTemplate? SeriesTemplate { get; set; }
    }

    public abstract class SourceGenCartesianChart : SourceGenChart
    {
    }

    public abstract class SourceGenPieChart : SourceGenChart
    {
    }
}

namespace LiveChartsCore.SkiaSharpView.WinUI
{
    public sealed class CartesianChart : SourceGenCartesianChart
    {
        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register(nameof(Series), typeof(IEnumerable<ISeries>), typeof(CartesianChart), new PropertyMetadata(null));
        public static readonly DependencyProperty XAxesProperty =
            DependencyProperty.Register(nameof(XAxes), typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null));
        public static readonly DependencyProperty YAxesProperty =
            DependencyProperty.Register(nameof(YAxes), typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null));

        public IEnumerable<ISeries> Series { get => (IEnumerable<ISeries>)GetValue(SeriesProperty); set => SetValue(SeriesProperty, value); }
        public IEnumerable<ICartesianAxis> XAxes { get => (IEnumerable<ICartesianAxis>)GetValue(XAxesProperty); set => SetValue(XAxesProperty, value); }
        public IEnumerable<ICartesianAxis> YAxes { get => (IEnumerable<ICartesianAxis>)GetValue(YAxesProperty); set => SetValue(YAxesProperty, value); }
    }

    public sealed class PieChart : SourceGenPieChart
    {
        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register(nameof(Series), typeof(IEnumerable<ISeries>), typeof(PieChart), new PropertyMetadata(null));

        public IEnumerable<ISeries> Series { get => (IEnumerable<ISeries>)GetValue(SeriesProperty); set => SetValue(SeriesProperty, value); }
    }
}

namespace LiveChartsCore.SkiaSharpView.WinUI.LiveChartsCore_SkiaSharpView_WinUI_XamlTypeInfo
{
    /// <summary>The package's XAML type provider, as the app's XamlTypeInfo lists it; it knows no types.</summary>
    public sealed class XamlMetaDataProvider : IXamlMetadataProvider
    {
        public IXamlType GetXamlType(Type type) => null!;
        public IXamlType GetXamlType(string fullName) => null!;
        public XmlnsDefinition[] GetXmlnsDefinitions() => Array.Empty<XmlnsDefinition>();
    }
}
