/*
 * Backs a sensor-selection step of a flow. Sensors are added by scanning a tag, or picked
 * automatically when the automation hook asks for it, and each one is paired with the newest
 * calibration for the current user's device and organization. Entries can be recalibrated through
 * a nested flow or removed. Changes to the list, in-place calibration refreshes and any observable
 * property change all re-evaluate GoNextCommand. That command is enabled only when at least one
 * sensor is listed and every entry has a calibration and status "Ready". InitializeAsync runs the
 * optional auto-selection under the loading indicator and then re-evaluates the command.
 */
using ElneRa.WinUI.Flows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.ViewModels
{
    public partial class SelectSensorsViewModel : ObservableObject
    {
        [ObservableProperty]
        private DateTimeOffset? _periodFrom;

        [ObservableProperty]
        private DateTimeOffset? _periodTo;
        /// <summary>
        /// Starts as an empty collection whose CollectionChanged handler is attached in the
        /// constructor, so adds and removes refresh GoNextCommand from the start.
        /// </summary>
        private ObservableCollection<SensorAndCalibration> _selectedSensors = [];

        public ObservableCollection<SensorAndCalibration> SelectedSensors {
            get => _selectedSensors;
            // Moves the CollectionChanged subscription from the old collection to the new one, so
            // adds and removes on the current list keep GoNextCommand up to date; a null value
            // becomes an empty collection, so the getter never returns null.
            set {
                // Assigning the same instance changes nothing, so no rewiring or notification is
                // done.
                if (ReferenceEquals(_selectedSensors, value)) {
                    return;
                }

                _selectedSensors.CollectionChanged -= SelectedSensors_CollectionChanged;
                _selectedSensors = value ?? [];
                _selectedSensors.CollectionChanged += SelectedSensors_CollectionChanged;
                OnPropertyChanged(nameof(SelectedSensors));
                RefreshGoNextAvailability();
            }
        }

        public SelectSensorsViewModel() {
            _selectedSensors.CollectionChanged += SelectedSensors_CollectionChanged;
        }

        public async Task InitializeAsync() {
            await AppControl.ShowLoadingAsync();
            await AutoSelectSensorForAutomation();
            AppControl.HideLoading();
            RefreshGoNextAvailability();
        }

        private void SelectedSensors_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            RefreshGoNextAvailability();
        }

        /// <summary>
        /// NotifyCanExecuteChanged makes bound controls query ModelIsValid again through the
        /// command generated from GoNext.
        /// </summary>
        private void RefreshGoNextAvailability() {
            GoNextCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Adds at most one sensor: walking the full sensor list in order, the first one whose
        /// pairing with its newest calibration has status "Ready" is added, and its id and tag are
        /// written through the automation hooks. Nothing happens when the hook is off or no
        /// settings exist.
        /// </summary>
        private async Task AutoSelectSensorForAutomation() {
            if (!AutomationTestHooks.ShouldAutoSelectGoOfflineSensor()) {
                return;
            }

            UserSettings settings = await UserSettingsService.GetCurrentSettings();
            if (settings == null) {
                return;
            }

            // take: int.MaxValue requests all sensors in a single page; a null Items is treated as
            // empty.
            SensorReadDtoPageDto sensorsPage = await DataContext.Instance.TaggedHardwareApi()
                .GetAllSensorsV2Async(take: int.MaxValue);

            foreach (SensorReadDto sensor in sensorsPage.Items ?? []) {
                // Calibrations are fetched one sensor at a time until a "Ready" candidate is
                // found, so the number of calls grows with the position of the first match.
                CalibrationReadDto calibration = await DataContext.Instance.TaggedHardwareApi(System.Net.HttpStatusCode.NotFound, System.Net.HttpStatusCode.NoContent)
                    .GetNewestCalibrationOfDeviceAndSensorV2Async(settings.DeviceId, sensor.Id, TenantContext.Instance.CurrentOrganization.Id);
                // PeriodTo, as currently set, is passed into each pairing.
                SensorAndCalibration candidate = new(sensor, calibration, PeriodTo);

                if (candidate.Status != "Ready") {
                    continue;
                }

                SelectedSensors.Add(candidate);
                AutomationTestHooks.WriteContextValue("sensorId", sensor.Id);
                AutomationTestHooks.WriteContextValue("sensorTag", sensor.CurrentTag?.TagId);
                RefreshGoNextAvailability();
                return;
            }
        }

        private bool ModelIsValid() {
            return SelectedSensors.Count > 0 && SensorsIsValid();
        }

        /// <summary>
        /// An empty list passes here; ModelIsValid adds the count check.
        /// </summary>
        private bool SensorsIsValid() {
            foreach (var sensor in SelectedSensors) {
                if (sensor.Calibration == null) {
                    return false;
                }

                if (sensor.Status != "Ready") {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Any observable property change, including PeriodFrom and PeriodTo, re-evaluates
        /// GoNextCommand.
        /// </summary>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args) {
            base.OnPropertyChanged(args);
            RefreshGoNextAvailability();
        }

        /// <summary>
        /// Builds the calibration flow model from the listed entry; if the id is not in the list,
        /// only SensorId is set and the other fields stay null. When the flow returns, the entry
        /// with the returned sensor id gets the calibration fetched by the returned calibration id.
        /// </summary>
        [RelayCommand]
        private void CalibrateSensor(string sensorId) {
            var sensor = SelectedSensors.FirstOrDefault(x => x.Sensor.Id == sensorId);
            var sensorToSend = sensor?.Sensor;

            var model = new SensorAndDeviceCalbrationFlowModel();
            model.Calibration.SensorId = sensorId;
            model.Calibration.SensorTag = sensorToSend?.CurrentTag?.TagId;
            model.Calibration.SensorFrequency = sensorToSend?.Frequency.ToString();
            model.Calibration.SensorSize = sensorToSend?.Size.ToString();

            // Existing calibration data is copied only when the entry has a calibration, so a new
            // sensor starts the flow without an id, measured time or offset.
            if (sensor?.Calibration != null) {
                model.Calibration.CalibrationId = sensor.Calibration.Id;
                model.Calibration.CalibrationMeasuredAt = sensor.Calibration.MeasuredAt.DateTime;
                model.Settings.SensorOffsetNs = sensor.Calibration.Normalized?.ResultTofNs;
            }

            FlowManager.Instance.StartFlow(new SensorAndDeviceCalbrationFlow(model, returnFlowAction: async (returnFlowModel) => {
                var sensorId = returnFlowModel.Calibration.SensorId;
                var newCalibrationId = returnFlowModel.Calibration.CalibrationId;

                await UserSettingsService.GetCurrentSettings();

                // The lookup runs after the flow finishes, so a sensor removed in the meantime is
                // skipped.
                var foundSensor = SelectedSensors.FirstOrDefault(x => x.Sensor.Id == sensorId);
                if (foundSensor != null) {
                    var newCalibration = await DataContext.Instance.TaggedHardwareApi(System.Net.HttpStatusCode.NotFound, System.Net.HttpStatusCode.NoContent).GetCalibrationV2Async(newCalibrationId, TenantContext.Instance.CurrentOrganization.Id);
                    foundSensor.Calibration = newCalibration;
                }

                RefreshGoNextAvailability();
            }));
        }

        [RelayCommand]
        private void RemoveSensor(string sensorId) {
            var sensor = SelectedSensors.FirstOrDefault(x => x.Sensor.Id == sensorId);
            SelectedSensors.Remove(sensor);
            RefreshGoNextAvailability();
        }

        /// <summary>
        /// Checks a scanned tag in this order: it must not belong to hardware of another kind, must
        /// resolve to a sensor, must not be archived and must not already be listed. Each failed
        /// check shows a toast and stops. An already listed sensor has its calibration re-fetched
        /// instead, and a new sensor is appended with its newest calibration.
        /// </summary>
        [RelayCommand]
        private async Task SensorScanSuccess(SensorScanResultViewModel scanResult) {
            var foundItems = await DataContext.Instance.GetTaggedHardwareByTagAsync(scanResult.SensorTag, true, true);

            // True when the tag resolves to hardware of a kind other than sensor; the toast then
            // says what the tag belongs to.
            bool taggedHardwareMatches = foundItems.HasUnexpectedKind(TaggedHardwareKind.Sensor);
            if (taggedHardwareMatches) {
                AppControl.SetToast(Strings.common_tracability_tag, foundItems.ToTagBelongsToMessage(), InfoBarSeverity.Error);
                return;
            }

            var foundSensor = foundItems.GetItem<SensorReadDto>();

            if (foundSensor == null) {
                AppControl.SetToast(Strings.common_sensor, string.Format(Strings.sensor_control_not_found, scanResult.SensorTag), InfoBarSeverity.Error);
                return;
            }

            if (foundSensor.ArchivedAt.HasValue) {
                AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_sensor_warning, InfoBarSeverity.Error);
                return;
            }

            if (SelectedSensors.Any(x => x.Sensor.Id == foundSensor.Id)) {
                AppControl.SetToast(Strings.common_sensor, Strings.sensor_registration_already_added_to_list, InfoBarSeverity.Warning);
                await RefreshSelectedSensorCalibration(foundSensor.Id);
                return;
            }

            var settings = await UserSettingsService.GetCurrentSettings();
            // Without user settings there is no device id for the calibration lookup, so the scan
            // is dropped without a message.
            if (settings == null) {
                return;
            }

            CalibrationReadDto calibration = await DataContext.Instance.TaggedHardwareApi(System.Net.HttpStatusCode.NotFound, System.Net.HttpStatusCode.NoContent)
                    .GetNewestCalibrationOfDeviceAndSensorV2Async(settings.DeviceId, foundSensor.Id, TenantContext.Instance.CurrentOrganization.Id);
            SelectedSensors.Add(new SensorAndCalibration(foundSensor, calibration, PeriodTo));
            RefreshGoNextAvailability();
        }

        /// <summary>
        /// The entry is changed in place, and an ObservableCollection raises no CollectionChanged
        /// for that, so the command is refreshed explicitly below.
        /// </summary>
        private async Task RefreshSelectedSensorCalibration(string sensorId) {
            var selected = SelectedSensors.FirstOrDefault(x => x.Sensor.Id == sensorId);
            if (selected == null) {
                return;
            }

            var settings = await UserSettingsService.GetCurrentSettings();
            if (settings == null) {
                return;
            }

            selected.Calibration = await DataContext.Instance.TaggedHardwareApi(System.Net.HttpStatusCode.NotFound, System.Net.HttpStatusCode.NoContent)
                .GetNewestCalibrationOfDeviceAndSensorV2Async(settings.DeviceId, sensorId, TenantContext.Instance.CurrentOrganization.Id);
            RefreshGoNextAvailability();
        }

        /// <summary>
        /// Enabled only while ModelIsValid holds; advances the running flow to its next step.
        /// </summary>
        [RelayCommand(CanExecute = nameof(ModelIsValid))]
        private void GoNext() {
            FlowManager.Instance.NextStep();
        }
    }
}
