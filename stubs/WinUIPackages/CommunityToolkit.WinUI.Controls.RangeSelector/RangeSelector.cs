// Stand-in, Linux build only, for the CommunityToolkit.WinUI.Controls.RangeSelector package: the range
// slider's values and change event as the project uses them. It draws nothing and never raises ValueChanged.
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace CommunityToolkit.WinUI.Controls
{
    public class RangeSelector : Control
    {
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(RangeSelector), new PropertyMetadata(0.0));
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(RangeSelector), new PropertyMetadata(1.0));
        public static readonly DependencyProperty RangeStartProperty =
            DependencyProperty.Register(nameof(RangeStart), typeof(double), typeof(RangeSelector), new PropertyMetadata(0.0));
        public static readonly DependencyProperty RangeEndProperty =
            DependencyProperty.Register(nameof(RangeEnd), typeof(double), typeof(RangeSelector), new PropertyMetadata(1.0));
        public static readonly DependencyProperty StepFrequencyProperty =
            DependencyProperty.Register(nameof(StepFrequency), typeof(double), typeof(RangeSelector), new PropertyMetadata(1.0));

#pragma warning disable CS0067 // never raised: nothing is dragged
        public event EventHandler<RangeChangedEventArgs>? ValueChanged;
#pragma warning restore CS0067

        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        /// <summary>
        /// RangeStart and RangeEnd keep any value set, even one outside Minimum and Maximum. The
        /// toolkit control keeps them within that range.
        /// </summary>
        public double RangeStart { get => (double)GetValue(RangeStartProperty); set => SetValue(RangeStartProperty, value); }
        public double RangeEnd { get => (double)GetValue(RangeEndProperty); set => SetValue(RangeEndProperty, value); }
        public double StepFrequency { get => (double)GetValue(StepFrequencyProperty); set => SetValue(StepFrequencyProperty, value); }
    }

    /// <summary>
    /// Carries no data here. The toolkit's arguments give the old value, the new value and which
    /// end of the range moved.
    /// </summary>
    public sealed class RangeChangedEventArgs : EventArgs
    {
    }
}

namespace CommunityToolkit.WinUI.Controls.RangeSelectorRns.CommunityToolkit_WinUI_Controls_RangeSelector_XamlTypeInfo
{
    /// <summary>The package's XAML type provider, as the app's XamlTypeInfo lists it; it knows no types.</summary>
    public sealed class XamlMetaDataProvider : IXamlMetadataProvider
    {
        public IXamlType GetXamlType(Type type) => null!;
        public IXamlType GetXamlType(string fullName) => null!;
        public XmlnsDefinition[] GetXmlnsDefinitions() => Array.Empty<XmlnsDefinition>();
    }
}
