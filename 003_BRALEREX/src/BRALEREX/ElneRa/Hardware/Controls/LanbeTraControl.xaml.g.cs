#pragma warning disable 1591

using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Hardware.Controls
{
    public sealed partial class LanbeTraControl : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        public bool AutomationInputVisible => IsAutomationSmokeEnabled();

        public LanbeTraControl()
        {
            this.InitializeComponent();
            this.Visibility = Visibility.Collapsed;
            this.Loaded += LanbeTraControl_Loaded;
            this.Unloaded += LanbeTraControl_Unloaded;
        }

        public Grid RootGrid => BRALEREX.ElneRa.Communication.Helpers.AppControl.GetOuterGrid();

        public bool ShowBackdrop
        {
            get { return (bool)GetValue(ShowBackdropProperty); }
            set { SetValue(ShowBackdropProperty, value); }
        }
        public static readonly DependencyProperty ShowBackdropProperty =
            DependencyProperty.Register("ShowBackdrop", typeof(bool), typeof(LanbeTraControl), new PropertyMetadata(true));

        public System.Windows.Input.ICommand TagScannedCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(TagScannedCommandProperty); }
            set { SetValue(TagScannedCommandProperty, value); }
        }
        public static readonly DependencyProperty TagScannedCommandProperty =
            DependencyProperty.Register("TagScannedCommand", typeof(System.Windows.Input.ICommand), typeof(LanbeTraControl), new PropertyMetadata(null));

        public bool RequiresConfirmScan
        {
            get { return (bool)GetValue(RequiresConfirmScanProperty); }
            set { SetValue(RequiresConfirmScanProperty, value); }
        }
        public static readonly DependencyProperty RequiresConfirmScanProperty =
            DependencyProperty.Register("RequiresConfirmScan", typeof(bool), typeof(LanbeTraControl), new PropertyMetadata(false, onRequiresConfirmScanChanged));

        public string ScanText
        {
            get { return (string)GetValue(ScanTextProperty); }
            set { SetValue(ScanTextProperty, value); }
        }
        public static readonly DependencyProperty ScanTextProperty =
            DependencyProperty.Register("ScanText", typeof(string), typeof(LanbeTraControl), new PropertyMetadata(BRALEREX.ElneRa.Shared.Localization.Strings.rfid_pen_scan_tag_with_pen, OnScanTextChanged));

        private static void OnScanTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LanbeTraControl ctl)
            {
                // only update text if not doing confirmation
                if (!ctl.RequiresConfirmScan && e.NewValue is string s)
                {
                    ctl.TitleText.Text = s;
                }
            }
        }

        public string ConfirmScanText
        {
            get { return (string)GetValue(ConfirmScanTextProperty); }
            set { SetValue(ConfirmScanTextProperty, value); }
        }
        public static readonly DependencyProperty ConfirmScanTextProperty =
            DependencyProperty.Register("ConfirmScanText", typeof(string), typeof(LanbeTraControl), new PropertyMetadata(BRALEREX.ElneRa.Shared.Localization.Strings.rfid_pen_scan_confirm));

        public bool DebugModeEnabled
        {
            get { return (bool)GetValue(DebugModeEnabledProperty); }
            set { SetValue(DebugModeEnabledProperty, value); }
        }
        public static readonly DependencyProperty DebugModeEnabledProperty =
            DependencyProperty.Register(nameof(DebugModeEnabledProperty), typeof(bool), typeof(LanbeTraControl), new PropertyMetadata(false, (s, _) =>
            {
                var ctl = (LanbeTraControl)s;
                if (ctl.DebugModeEnabled == true)
                {
                    ctl.Visibility = Visibility.Visible;
                    ctl.PenDebugSettings.Visibility = Visibility.Visible;
                }
                else
                {
                    ctl.Visibility = Visibility.Collapsed;
                    ctl.PenDebugSettings.Visibility = Visibility.Collapsed;
                }
            }));

        private static readonly object _sharedPenServiceSync = new();
        private static global::Hardware.LanbeTra.ILanbeTraService _sharedPenService;
        private static int _sharedPenMode = -1;
        private static int _sharedPenServiceConsumers = 0;

        private global::Hardware.LanbeTra.ILanbeTraService penService;
        private bool _hasPenServiceLease;
        private bool _isSubscribedToPenService;
        private BRALEREX.ElneRa.Components.Services.ISoundService _soundService;
        private string tagToConfirm = null;
        private int _serviceInitToken = 0;

        public event RoutedEventHandler Cancel;

        private static void onRequiresConfirmScanChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LanbeTraControl ctl)
            {
                try
                {
                    if (ctl.RequiresConfirmScan)
                    {
                        ctl.TitleText.Text = ctl.ConfirmScanText;
                    }
                    else
                    {
                        ctl.TitleText.Text = ctl.ScanText;
                    }
                }
                catch { }
            }
        }

        private async void LanbeTraControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var initToken = ++_serviceInitToken;
                var settings = await BRALEREX.ElneRa.Communication.Services.CommonSettingsService.GetAsync();
                // during loading awaits... a rapid sequence of load-unload-load-unload increments the toke above
                if (initToken != _serviceInitToken) { return; };

                DisposePenService();
                TitleText.Text = ScanText;
                var automationSmokeEnabled = IsAutomationSmokeEnabled();

                if (PenPopup.XamlRoot != RootGrid.XamlRoot)
                    PenPopup.XamlRoot = RootGrid.XamlRoot;
                PenPopup.IsOpen = !automationSmokeEnabled;

                var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(BRALEREX.ElneRa.Communication.Helpers.AppControl.GetMainWindow());

                penService = AcquireSharedPenService(settings.PenMode, hwnd);
                _hasPenServiceLease = true;
                penService.TagScanned += PenService_TagScanned;
                _isSubscribedToPenService = true;
                penService.Start();

                DebugModeEnabled = settings.EnableRFIDPenDemoMode || automationSmokeEnabled;
                if (DebugModeEnabled)
                {
                    this.Visibility = Visibility.Visible;
                    PenDebugSettings.Visibility = Visibility.Visible;
                }
            }
            catch
            {
                try
                {
                    DisposePenService();
                    PenPopup.IsOpen = false;
                }
                catch { }
                this.Visibility = Visibility.Collapsed;
            }
        }

        private void LanbeTraControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Cancels any stale in-flight init and ensures current locations are also reset.
            _serviceInitToken++;
            try
            {
                DisposePenService();
                PenPopup.IsOpen = false;
                this.Visibility = Visibility.Collapsed;
                tagToConfirm = null;
            }
            catch { }
        }

        private void DisposePenService()
        {
            if (_isSubscribedToPenService && penService != null)
            {
                try { penService.TagScanned -= PenService_TagScanned; } catch { }
                _isSubscribedToPenService = false;
            }

            global::Hardware.LanbeTra.ILanbeTraService penServiceToStop = null;
            if (_hasPenServiceLease)
            {
                lock (_sharedPenServiceSync)
                {
                    if (_sharedPenServiceConsumers > 0)
                    {
                        _sharedPenServiceConsumers--;
                    }
                    if (_sharedPenServiceConsumers == 0 && _sharedPenService != null)
                    {
                        // Keep the singleton alive across FeatureControl loads to preserve
                        // continuous-scan mode state in native Hardware.LanbeTra between iterations.
                        penServiceToStop = _sharedPenService;
                    }
                }
                _hasPenServiceLease = false;
            }
            if (penServiceToStop != null)
            {
                try { penServiceToStop.Stop(); } catch { }
            }
            penService = null;
        }

        private static global::Hardware.LanbeTra.ILanbeTraService AcquireSharedPenService(int penMode, nint hwnd)
        {
            lock (_sharedPenServiceSync)
            {
                if (_sharedPenService != null
                    && _sharedPenMode != penMode
                    && _sharedPenServiceConsumers == 0)
                {
                    try { _sharedPenService.Stop(); } catch { }
                    try { _sharedPenService.Dispose(); } catch { }
                    _sharedPenService = null;
                    _sharedPenMode = -1;
                }

                if (_sharedPenService == null)
                {
                    global::Hardware.LanbeTra.ILanbeTraService createdPenService = penMode switch
                    {
                        0 => new BRALEREX.ElneRa.Components.Hardware.LanbeTra.LanbeTraService(),
                        1 => new global::Hardware.LanbeTra.PdPenHIDService(),
                        _ => throw new NotImplementedException("penMode is not supported yet"),
                    };
                    _sharedPenService = createdPenService;
                    _sharedPenService.AttachWindowHandle(hwnd);
                    _sharedPenMode = penMode;
                }

                _sharedPenServiceConsumers++;
                return _sharedPenService;
            }
        }

        private void PenService_TagScanned(string tag)
        {
            try
            {
                try
                {
                    _soundService ??= BRALEREX.ElneRa.Communication.Services.ServiceLocator.Resolve<BRALEREX.ElneRa.Components.Services.ISoundService>();
                    _soundService.Play(BRALEREX.ElneRa.Components.Services.AppSound.RfidScan);
                }
                catch { }
                if (RequiresConfirmScan)
                {
                    if (string.IsNullOrEmpty(tagToConfirm))
                    {
                        this.tagToConfirm = tag;
                        this.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        if (tagToConfirm == tag)
                        {
                            SetScannedTag(tag);
                        }
                        else
                        {
                            FailScannedTag(tag);
                        }
                    }
                }
                else
                {
                    SetScannedTag(tag);
                }
            }
            catch { }
        }

        private void FailScannedTag(string tag)
        {
            try
            {
                BRALEREX.ElneRa.Communication.Helpers.AppControl.SetToast(BRALEREX.ElneRa.Shared.Localization.Strings.rfid_pen_confirm_mismatch_title, String.Format(BRALEREX.ElneRa.Shared.Localization.Strings.rfid_pen_confirm_mismatch, tagToConfirm, tag), Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
            }
            catch { }
            try
            {
                ClosePopup();
                this.Visibility = Visibility.Collapsed;
                tagToConfirm = null;
            }
            catch { }
        }

        private void SetScannedTag(string tag)
        {
            try
            {
                ClosePopup();
                this.Visibility = IsAutomationSmokeEnabled() ? Visibility.Visible : Visibility.Collapsed;
            }
            catch { }
            tagToConfirm = null;
            try
            {
                if (TagScannedCommand?.CanExecute(tag) == true)
                {
                    TagScannedCommand.Execute(tag);
                }
            }
            catch { }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ClosePopup();
                Cancel?.Invoke(this, e);
            }
            catch { }
        }

        private void DebugCustomTagName_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (sender is TextBox tb && e.Key == Windows.System.VirtualKey.Enter && !string.IsNullOrEmpty(tb.Text))
            {
                SetScannedTag(tb.Text);
                e.Handled = true;
                this.Visibility = Visibility.Visible;
            }
        }

        private void DebugCustomTagName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is not TextBox tb || !IsAutomationSmokeEnabled() || string.IsNullOrEmpty(tb.Text))
            {
                return;
            }

            var tag = tb.Text;
            SetScannedTag(tag);
            tb.Text = string.Empty;
            this.Visibility = Visibility.Visible;
        }

        private void ClosePopup()
        {
            try
            {
                PenPopup.IsOpen = false;
            }
            catch { }
        }

        private static bool IsAutomationSmokeEnabled()
        {
            var envVar = Environment.GetEnvironmentVariable(AutomationSmokeEnvVar);
            if (string.Equals(envVar, "1", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            foreach (var arg in Environment.GetCommandLineArgs())
            {
                if (string.Equals(arg, AutomationSmokeArg, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        private const string AutomationSmokeArg = "--automation-smoke";
        private const string AutomationSmokeEnvVar = "ELNERA_AUTOMATION_SMOKE";
    }
}

#pragma warning restore 1591
