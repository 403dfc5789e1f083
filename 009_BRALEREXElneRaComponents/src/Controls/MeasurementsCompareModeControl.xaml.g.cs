#pragma warning disable 1591

namespace BRALEREX.ElneRa.Components.Controls
{
    /// <summary>
    /// MeasurementsCompareModeControl
    /// </summary>
    public sealed partial class MeasurementsCompareModeControl : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        /// <summary>
        /// MeasurementsCompareModeControl.
        /// </summary>
        public MeasurementsCompareModeControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Mode Dependency Property
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ModeProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Mode),
                typeof(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode),
                typeof(global::BRALEREX.ElneRa.Components.Controls.MeasurementsCompareModeControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata((global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode)global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode.Reference)
            );

        /// <summary>
        /// Gets or sets the Mode property.
        /// </summary>
        public global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode Mode
        {
            get => (global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode)this.GetValue(ModeProperty);
            set => this.SetValue(ModeProperty, value);
        }

        /// <summary>
        /// CalculatedLength Dependency Property
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty CalculatedLengthProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(CalculatedLength),
                typeof(double),
                typeof(global::BRALEREX.ElneRa.Components.Controls.MeasurementsCompareModeControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata((double)0.0)
            );

        /// <summary>
        /// Gets or sets the CalculatedLength property.
        /// </summary>
        public double CalculatedLength
        {
            get => (double)this.GetValue(CalculatedLengthProperty);
            set => this.SetValue(CalculatedLengthProperty, value);
        }

        /// <summary>
        /// Reference Dependency Property
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ReferenceProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Reference),
                typeof(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel),
                typeof(global::BRALEREX.ElneRa.Components.Controls.MeasurementsCompareModeControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata(null)
            );

        /// <summary>
        /// Gets or sets the Reference property.
        /// </summary>
        public global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel Reference
        {
            get => (global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel)this.GetValue(ReferenceProperty);
            set => this.SetValue(ReferenceProperty, value);
        }

        /// <summary>
        /// ReferenceHistory Dependency Property
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ReferenceHistoryProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(ReferenceHistory),
                typeof(global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel>),
                typeof(global::BRALEREX.ElneRa.Components.Controls.MeasurementsCompareModeControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata(null)
            );

        /// <summary>
        /// Gets or sets the ReferenceHistory property.
        /// </summary>
        public global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel> ReferenceHistory
        {
            get => (global::System.Collections.Generic.IEnumerable<global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel>)this.GetValue(ReferenceHistoryProperty);
            set => this.SetValue(ReferenceHistoryProperty, value);
        }

        /// <summary>
        /// CloseRequested event.
        /// </summary>
        public event global::Microsoft.UI.Xaml.RoutedEventHandler CloseRequested;

        private void CloseButton_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            this.CloseRequested?.Invoke(this, e);
        }

        /// <summary>
        /// HistoryCompareSelectionChanged event.
        /// </summary>
        public event global::Microsoft.UI.Xaml.Controls.SelectionChangedEventHandler HistoryCompareSelectionChanged;

        private void CompareComboBox_SelectionChanged(object sender, global::Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
        {
            this.HistoryCompareSelectionChanged?.Invoke(sender, e);
        }
        #pragma warning restore 1591
    }
}
