#pragma warning disable 1591

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class SimpleNumberValueControl : Microsoft.UI.Xaml.Controls.UserControl
    {

        private bool _isUpdatingNumberBox;
        public global::BRALEREX.ElneRa.Components.Helpers.DisplayNumberFormatter Formatter = new global::BRALEREX.ElneRa.Components.Helpers.DisplayNumberFormatter();

        private readonly global::BRALEREX.ElneRa.Components.Helpers.NumberBoxDisplayFormatting numberFormatting;

        public SimpleNumberValueControl()
        {
            this.InitializeComponent();

            numberFormatting = new global::BRALEREX.ElneRa.Components.Helpers.NumberBoxDisplayFormatting(
                this._numberBox,
                () => Formatter.FractionDigits);

            UpdateNumberBoxValue();

            this.Loaded += (_, __) => ApplyAutomationId();
        }

        private void ApplyAutomationId()
        {
            var id = Microsoft.UI.Xaml.Automation.AutomationProperties.GetAutomationId(this);
            if (!string.IsNullOrWhiteSpace(id))
                Microsoft.UI.Xaml.Automation.AutomationProperties.SetAutomationId(_numberBox, id);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty TitleProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Title),
                typeof(string),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(string.Empty));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty ValueProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Value),
                typeof(double),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(
                    defaultValue: double.NaN,
                    propertyChangedCallback: OnValuePropertyChanged));

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void OnValuePropertyChanged(
            Microsoft.UI.Xaml.DependencyObject d,
            Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
        {
            var instance = (SimpleNumberValueControl)d;
            instance.UpdateNumberBoxValue();
        }

        private void UpdateNumberBoxValue()
        {
            if (_numberBox is null)
                return;

            _isUpdatingNumberBox = true;
            try
            {
                double value = Value;
                double display = (!ShowZero && value == 0) || double.IsNaN(value)
                    ? double.NaN
                    : value;

                if (numberFormatting != null)
                {
                    numberFormatting.SetValue(display);
                }
                else
                {
                    // fallback
                    _numberBox.Value = display;
                }
            }
            finally
            {
                _isUpdatingNumberBox = false;
            }
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty MinimumProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Minimum),
                typeof(double),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(double.MinValue));

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty MaximumProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Maximum),
                typeof(double),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(double.MaxValue));

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty ShowZeroProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(ShowZero),
                typeof(bool),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(false));

        public bool ShowZero
        {
            get => (bool)GetValue(ShowZeroProperty);
            set => SetValue(ShowZeroProperty, value);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty OrientationProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Orientation),
                typeof(Microsoft.UI.Xaml.Controls.Orientation),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(Microsoft.UI.Xaml.Controls.Orientation.Horizontal));

        public Microsoft.UI.Xaml.Controls.Orientation Orientation
        {
            get => (Microsoft.UI.Xaml.Controls.Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty HorizontalTitleSizeProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(HorizontalTitleSize),
                typeof(Microsoft.UI.Xaml.GridLength),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(new Microsoft.UI.Xaml.GridLength(3, Microsoft.UI.Xaml.GridUnitType.Star)));

        public Microsoft.UI.Xaml.GridLength HorizontalTitleSize
        {
            get => (Microsoft.UI.Xaml.GridLength)GetValue(HorizontalTitleSizeProperty);
            set => SetValue(HorizontalTitleSizeProperty, value);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty AutoValueSizeProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(AutoValueSize),
                typeof(bool),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(false));

        public bool AutoValueSize
        {
            get => (bool)GetValue(AutoValueSizeProperty);
            set => SetValue(AutoValueSizeProperty, value);
        }

        void OnNumberBoxValueChanged(Microsoft.UI.Xaml.Controls.NumberBox sender, Microsoft.UI.Xaml.Controls.NumberBoxValueChangedEventArgs args)
        {
            if (_isUpdatingNumberBox)
                return;

            if (double.IsNaN(sender.Value))
            {
                this.Value = double.NaN;
                return;
            }

            this.Value = sender.Value;
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty ReadOnlyProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(ReadOnly),
                typeof(bool),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(default(bool)));

        public bool ReadOnly
        {
            get => (bool)GetValue(ReadOnlyProperty);
            set => SetValue(ReadOnlyProperty, value);
        }

        public static readonly Microsoft.UI.Xaml.DependencyProperty PlaceholderProperty =
            Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(Placeholder),
                typeof(string),
                typeof(SimpleNumberValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(string.Empty));

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }
    }
}

#pragma warning restore 1591
