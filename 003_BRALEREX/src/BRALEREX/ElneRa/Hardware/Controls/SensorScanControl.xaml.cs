/*
 * A WinUI user control that passes its XAML-settable options to a private view model and shows or
 * hides a pen-scan panel. Each dependency property has a change callback that copies the new value
 * into the view-model property of the same name. The framework runs that callback only when the
 * value changes, so a property left at its registered default is never copied, and the view model
 * keeps its own initial value. The control's Loaded and Unloaded events turn the view model's
 * IsActive on and off. Two event handlers change the visibility of the PenScan element.
 */
namespace BRALEREX.ElneRa.Hardware.Controls
{
    public sealed partial class SensorScanControl : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the view model exists before
        /// InitializeComponent or any property-changed callback can dereference it.
        /// </summary>
        private SensorScanControlViewModel ViewModel = new();

        public SensorScanControl()
        {
            this.InitializeComponent();

            // IsActive follows whether the control is in the visual tree. If the control is loaded
            // again after being unloaded, it becomes true again. The handlers capture this
            // instance and are never removed.
            Loaded += (_, _) => ViewModel.IsActive = true;
            Unloaded += (_, _) => ViewModel.IsActive = false;
        }

        /// <summary>
        /// The default is null, so the view model receives a command only once a non-null one is
        /// assigned or bound.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ErrorCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                "ErrorCommand",
                typeof(global::System.Windows.Input.ICommand),
                typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata((default),
                    static (d, _) => {
                        SensorScanControl sender = (SensorScanControl)d;
                        // The callback reads the value back through the CLR getter instead of the
                        // event arguments, so it pushes the current effective value.
                        sender.ViewModel.ErrorCommand = sender.ErrorCommand;
                    }
                )
            );

        public global::System.Windows.Input.ICommand ErrorCommand
        {
            get
            {
                // The property is registered as ICommand, so the stored value is an ICommand or
                // null, and the as cast does not drop a set value.
                return this.GetValue(ErrorCommandProperty) as global::System.Windows.Input.ICommand;
            }
            set
            {
                this.SetValue(ErrorCommandProperty, value);
            }
        }

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SuccessCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                "SuccessCommand",
                typeof(global::System.Windows.Input.ICommand),
                typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata((default),
                    static (d, _) => {
                        SensorScanControl sender = (SensorScanControl)d;
                        sender.ViewModel.SuccessCommand = sender.SuccessCommand;
                    }
                )
            );

        public global::System.Windows.Input.ICommand SuccessCommand
        {
            get
            {
                return this.GetValue(SuccessCommandProperty) as global::System.Windows.Input.ICommand;
            }
            set
            {
                this.SetValue(SuccessCommandProperty, value);
            }
        }

        /// <summary>
        /// The default is true, so assigning true never fires this callback. The view model
        /// receives this setting only after a change, for example when it is set to false.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty RecalibrateWhenNeededProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                "RecalibrateWhenNeeded",
                typeof(bool),
                typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata(true,
                    static (d, _) => {
                        SensorScanControl sender = (SensorScanControl)d;
                        sender.ViewModel.RecalibrateWhenNeeded = sender.RecalibrateWhenNeeded;
                    }
                )
            );

        public bool RecalibrateWhenNeeded
        {
            get
            {
                // The unboxing cast is safe because the registered default is a bool, so GetValue
                // never returns null here.
                return (bool)this.GetValue(RecalibrateWhenNeededProperty);
            }
            set
            {
                this.SetValue(RecalibrateWhenNeededProperty, value);
            }
        }

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ForceRecalibrationProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                "ForceRecalibration",
                typeof(bool),
                typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata(false,
                    static (d, _) => {
                        SensorScanControl sender = (SensorScanControl)d;
                        sender.ViewModel.ForceRecalibration = sender.ForceRecalibration;
                    }
                )
            );

        public bool ForceRecalibration
        {
            get
            {
                return (bool)this.GetValue(ForceRecalibrationProperty);
            }
            set
            {
                this.SetValue(ForceRecalibrationProperty, value);
            }
        }

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ShowSensorInformationProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                "ShowSensorInformation",
                typeof(bool),
                typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata(true,
                    static (d, _) => {
                        SensorScanControl sender = (SensorScanControl)d;
                        sender.ViewModel.ShowSensorInformation = sender.ShowSensorInformation;
                    }
                )
            );

        public bool ShowSensorInformation
        {
            get
            {
                return (bool)this.GetValue(ShowSensorInformationProperty);
            }
            set
            {
                this.SetValue(ShowSensorInformationProperty, value);
            }
        }

        /// <summary>
        /// The default is null, so both view-model text properties stay at their own values until
        /// this is set.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ScanButtonTextProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                "ScanButtonText",
                typeof(string),
                typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata((default),
                    static (d, _) => {
                        SensorScanControl sender = (SensorScanControl)d;
                        sender.ViewModel.ScanButtonText = sender.ScanButtonText;
                        // CurrentScanButtonText is overwritten whenever the base text changes.
                        // Setting "Scan" makes both properties "Scan", replacing whatever text was
                        // current.
                        sender.ViewModel.CurrentScanButtonText = sender.ScanButtonText;
                    }
                )
            );

        public string ScanButtonText
        {
            get
            {
                // This returns null when the property was never set, because the registered
                // default is null.
                return (string)this.GetValue(ScanButtonTextProperty);
            }
            set
            {
                this.SetValue(ScanButtonTextProperty, value);
            }
        }

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty TitleTextProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                "TitleText",
                typeof(string),
                typeof(global::BRALEREX.ElneRa.Hardware.Controls.SensorScanControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata((default),
                    static (d, _) => {
                        SensorScanControl sender = (SensorScanControl)d;
                        sender.ViewModel.TitleText = sender.TitleText;
                    }
                )
            );

        public string TitleText
        {
            get
            {
                return (string)this.GetValue(TitleTextProperty);
            }
            set
            {
                this.SetValue(TitleTextProperty, value);
            }
        }

        /// <summary>
        /// Collapsing the panel only hides it. The panel's state and the view model are left as
        /// they are.
        /// </summary>
        private void PenScan_Cancel(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            PenScan.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }

        /// <summary>
        /// The handler takes TappedRoutedEventArgs, so it is wired to a Tapped event. Repeated taps
        /// just keep the panel visible.
        /// </summary>
        private void AddSensor_Click(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            PenScan.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        }
    }
}
