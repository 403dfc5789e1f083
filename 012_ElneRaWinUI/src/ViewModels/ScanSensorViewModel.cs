/*
 * Drives a sensor-scan step in which scan callbacks fill the shared Calibration and Settings
 * objects, and the Start command moves the flow on only once that data passes validation. Each
 * property change re-queries both commands' CanExecute, so the buttons track the state. A skip
 * puts in a default offset and sets a flag that makes later success or error callbacks do nothing.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels
{
    public partial class ScanSensorViewModel : ObservableObject
    {
        /// <summary>
        /// Offset written into Settings when the scan is skipped; it is nonzero, so it meets the
        /// calibrated-sensor offset rule.
        /// </summary>
        public const double DefaultSensorOffsetNs = 300;

        /// <summary>
        /// Once true, both scan callbacks return at once, so a late scan result cannot overwrite
        /// the skipped state.
        /// </summary>
        private bool _sensorScanSkipped;

        [ObservableProperty]
        public partial CalibrationViewModel Calibration { get; set; } = new();

        [ObservableProperty]
        public partial MultiMaxSettingsViewModel Settings { get; set; } = new();

        [ObservableProperty]
        public partial bool RequireCalibratedSensor { get; set; } = true;

        [ObservableProperty]
        public partial bool AllowSkipSensorScan { get; set; } = false;

        [ObservableProperty]
        public partial bool AutoContinueAfterScan { get; set; } = false;

        [ObservableProperty]
        public partial bool SensorScanConfirmed { get; set; } = false;

        [ObservableProperty]
        public partial string ExpectedSensorId { get; set; } = null;

        [ObservableProperty]
        public partial string ScanErrorMessage { get; set; } = null;

        public string StartButtonText => RequireCalibratedSensor ? Strings.scan_start : Strings.sensor_calibration_needed_start;

        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();

            AppControl.HideLoading();
        }

        private bool ModelIsValid()
        {
            // A null or blank ExpectedSensorId accepts any sensor. With RequireCalibratedSensor
            // true, an offset of 0 or a blank CalibrationId fails.
            return SensorScanConfirmed
                && !string.IsNullOrWhiteSpace(Calibration?.SensorId)
                && (string.IsNullOrWhiteSpace(ExpectedSensorId) || Calibration.SensorId == ExpectedSensorId)
                && Settings?.SensorOffsetNs is double sensorOffsetNs
                && double.IsFinite(sensorOffsetNs)
                && (!RequireCalibratedSensor || (!string.IsNullOrWhiteSpace(Calibration.CalibrationId) && sensorOffsetNs != 0));
        }


        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            // Runs for every property, since ModelIsValid reads several of them.
            StartScanningCommand.NotifyCanExecuteChanged();
            SkipSensorScanCommand.NotifyCanExecuteChanged();

            if (args.PropertyName == nameof(RequireCalibratedSensor))
            {
                // Re-enters this override under another name, so it raises StartButtonText once
                // and does not loop.
                OnPropertyChanged(nameof(StartButtonText));
            }
        }

        [RelayCommand(CanExecute = nameof(ModelIsValid))]
        private void StartScanning()
        {
            // Checked again because Execute can be called without going through CanExecute.
            if (ModelIsValid())
            {
                FlowManager.Instance.NextStep();
            }
        }

        [RelayCommand(CanExecute = nameof(AllowSkipSensorScan))]
        private void SkipSensorScan()
        {
            if (!AllowSkipSensorScan)
            {
                return;
            }

            // Must run before the flag is set, or the reset below would return early.
            SensorScanError(null);
            _sensorScanSkipped = true;
            Settings.SensorOffsetNs = DefaultSensorOffsetNs;
            FlowManager.Instance.NextStep();
        }

        [RelayCommand]
        private void SensorScanSuccess(SensorScanResultViewModel scanResult)
        {
            if (_sensorScanSkipped)
            {
                return;
            }

            // Clears the earlier result first, so any rejection below leaves the step unconfirmed.
            SensorScanError(null);

            if (string.IsNullOrWhiteSpace(scanResult?.SensorId) || string.IsNullOrWhiteSpace(scanResult.SensorTag))
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(ExpectedSensorId) && scanResult.SensorId != ExpectedSensorId)
            {
                ScanErrorMessage = Strings.scan_sensor_wrong_sensor;
                return;
            }

            // Rejects without setting a message; only a wrong sensor gets one.
            if (!double.IsFinite(scanResult.SensorOffsetNs) || (RequireCalibratedSensor && (string.IsNullOrWhiteSpace(scanResult.CalibrationId) || scanResult.SensorOffsetNs == 0)))
            {
                return;
            }

            AutoMapper.MapMerge(Calibration, scanResult);
            // Copies the scanner's MeasuredAt into the calibration timestamp.
            Calibration.CalibrationMeasuredAt = scanResult.MeasuredAt;
            Settings.SensorOffsetNs = scanResult.SensorOffsetNs;
            SensorScanConfirmed = true;

            StartScanningCommand.NotifyCanExecuteChanged();
        }

        [RelayCommand]
        private void SensorScanError(SensorScanResultViewModel scanResult)
        {
            if (_sensorScanSkipped)
            {
                return;
            }

            AutoMapper.Reset(Calibration);
            Settings.SensorOffsetNs = null;
            SensorScanConfirmed = false;
            ScanErrorMessage = string.Empty;

            StartScanningCommand.NotifyCanExecuteChanged();
        }
    }
}
