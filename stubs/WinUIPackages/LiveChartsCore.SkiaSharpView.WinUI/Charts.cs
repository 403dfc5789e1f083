// Stand-in, Linux build only, for the LiveChartsCore.SkiaSharpView.WinUI package: the chart controls
// with the members the project sets. It draws nothing; the chart model types come from the served
// LiveChartsCore.SkiaSharpView package.
using System;
using System.Collections.Generic;
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace LiveChartsCore.SkiaSharpView.WinUI
{
    public sealed class CartesianChart : UserControl
    {
        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register(nameof(Series), typeof(IEnumerable<ISeries>), typeof(CartesianChart), new PropertyMetadata(null));
        public static readonly DependencyProperty XAxesProperty =
            DependencyProperty.Register(nameof(XAxes), typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null));
        public static readonly DependencyProperty YAxesProperty =
            DependencyProperty.Register(nameof(YAxes), typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null));
        public static readonly DependencyProperty AnimationsSpeedProperty =
            DependencyProperty.Register(nameof(AnimationsSpeed), typeof(TimeSpan), typeof(CartesianChart), new PropertyMetadata(TimeSpan.Zero));

        public IEnumerable<ISeries> Series { get => (IEnumerable<ISeries>)GetValue(SeriesProperty); set => SetValue(SeriesProperty, value); }
        public IEnumerable<ICartesianAxis> XAxes { get => (IEnumerable<ICartesianAxis>)GetValue(XAxesProperty); set => SetValue(XAxesProperty, value); }
        public IEnumerable<ICartesianAxis> YAxes { get => (IEnumerable<ICartesianAxis>)GetValue(YAxesProperty); set => SetValue(YAxesProperty, value); }
        public TimeSpan AnimationsSpeed { get => (TimeSpan)GetValue(AnimationsSpeedProperty); set => SetValue(AnimationsSpeedProperty, value); }
    }

    public sealed class PieChart : UserControl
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
