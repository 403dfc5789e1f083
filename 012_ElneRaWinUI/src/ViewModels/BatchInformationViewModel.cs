/*
 * Collects the bolt and batch data needed before a scan and decides when the scan may start. Every
 * property change passes through the OnPropertyChanged override. It recomputes the approximate
 * total length, rechecks that the sensor suits the bolt diameter and refreshes whether
 * StartScanning is enabled. Sensor scan results are merged into the Calibration object in place,
 * so the scan handlers repeat those refreshes themselves. Starting the scan advances the shared
 * flow, after a confirmation dialog when the sensor does not match the bolt size.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using BRALEREX.ElneRa.Components.Helpers;
using BRALEREX.ElneRa.Shared.Helpers;

namespace ElneRa.WinUI.ViewModels
{
    public partial class BatchInformationViewModel : ObservableObject
    {
        [ObservableProperty] private BoltDiameter boltSize;
        [ObservableProperty] private double? threadedLength;
        [ObservableProperty] private Material steelGrade;
        /// <summary>
        /// Makes a BoltType change also raise a change for DemonstrationImage, which is computed
        /// from it.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(DemonstrationImage))]
        [ObservableProperty] private BoltType boltType;
        [ObservableProperty] private double calculatedApxTotalLength;
        [ObservableProperty] private string productionBatch;
        [ObservableProperty] private CalibrationViewModel calibration;
        [ObservableProperty] private MultiMaxSettingsViewModel settings;
        [ObservableProperty] private bool sensorBoltSizeIsValid = true;

        public string DemonstrationImage => BoltType == BoltType.ThreadRod ? "thread-rod-direct.svg" : "bolt-guide.svg";

        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();
            AppControl.HideLoading();
        }

        /// <summary>
        /// Serves as the StartScanning command's CanExecute; a sensor mismatch is not part of this
        /// check and is handled when the command runs.
        /// </summary>
        private bool ModelIsValid()
        {
            return
                BoltSize != BoltDiameter.None
             && SteelGrade != Material.None
             && BoltType != BoltType.None
             && HasRequiredThreadedLength() 
             && !string.IsNullOrEmpty(Calibration?.CalibrationId)
             && !string.IsNullOrWhiteSpace(ProductionBatch);
        }

        private bool HasRequiredThreadedLength()
        {
            // Rejects null, NaN, infinite, zero and negative lengths.
            return ThreadedLength.HasValue && !double.IsNaN(ThreadedLength.Value) && !double.IsInfinity(ThreadedLength.Value) && ThreadedLength.Value > 0;
        }

        private void ValidateForm(System.ComponentModel.PropertyChangedEventArgs args)
        {
            // The event is raised first, then values are recalculated. Setting
            // CalculatedApxTotalLength or SensorBoltSizeIsValid re-enters this method. The loop
            // ends because the generated setters raise nothing when the value is unchanged.
            base.OnPropertyChanged(args);
            CalculateApxLength();
            ValidateSensorBoltMatch();
            StartScanningCommand.NotifyCanExecuteChanged();
        }

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            ValidateForm(args);

        }

        private void ValidateSensorBoltMatch()
        {
            // Without a calibration or a chosen diameter there is nothing to compare, so no
            // mismatch is reported.
            if (Calibration is null || BoltSize == BoltDiameter.None)
            {
                SensorBoltSizeIsValid = true;
                return;
            }

            SensorBoltSizeIsValid = SensorBoltValidation.IsMatch(Calibration.SensorSize, Calibration.SensorFrequency, BoltSize);
        }

        private void CalculateApxLength()
        {
            // Incomplete input gives a length of 0 rather than a partial sum.
            if (BoltSize == BoltDiameter.None || !HasRequiredThreadedLength() || BoltType == BoltType.None)
            {
                CalculatedApxTotalLength = 0;
                return;
            }

            if (BoltType == BoltType.ThreadRod && ThreadedLength != null)
            {
                CalculatedApxTotalLength = ThreadedLength.Value;
                return;
            }

            // Nut height is the number in the enum name with the M removed, divided by 1.6. For a
            // name like M20 that is 20 / 1.6 = 12.5, so a threaded length of 80 gives 92.5.
            double nutHeight = BoltSize.ToString() is string strValue
                ? int.Parse(strValue.Replace("M", "")) / 1.6
                : 0;

            CalculatedApxTotalLength = ThreadedLength.Value + nutHeight;
        }

        [RelayCommand(CanExecute = nameof(ModelIsValid))]
        private void StartScanning()
        {
            // On a mismatch the user is asked first, and the flow advances only through the
            // dialog's callback.
            if (SensorBoltSizeIsValid)
            {
                FlowManager.Instance.NextStep();
                return;
            }

            AppControl.ShowDialog(Strings.batch_information_bolt_sensor_mismatch_description, () => FlowManager.Instance.NextStep());
        }

        [RelayCommand]
        private void Cancel()
        {
            AppControl.NavigateToDashboardPage(true);
        }

        [RelayCommand]
        private void SensorScanSuccess(SensorScanResultViewModel scanResult)
        {
            // Calibration is changed in place, so no change event fires for it here; the check and
            // the command state are refreshed by hand.
            AutoMapper.MapMerge(Calibration, scanResult);
            Settings.SensorOffsetNs = scanResult.SensorOffsetNs;
            ValidateSensorBoltMatch();
            StartScanningCommand.NotifyCanExecuteChanged();
        }

        [RelayCommand]
        private void SensorScanError(SensorScanResultViewModel scanResult)
        {
            // Clears the calibration, then refreshes the check and the command state for the same
            // reason as after a successful scan.
            AutoMapper.Reset(Calibration);
            ValidateSensorBoltMatch();
            StartScanningCommand.NotifyCanExecuteChanged();
        }
    }
}
