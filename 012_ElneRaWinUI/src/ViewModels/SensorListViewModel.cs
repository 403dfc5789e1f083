/*
 * Loads the sensors of the current device, each paired with its newest calibration, into a
 * selectable list. InitializeAsync fetches sensors and calibrations and builds rows through
 * SensorListItem.FromDto. It then reselects the previous sensor by id. The calibration and
 * new-sensor flows call InitializeAsync again when they finish, so the list reloads. Scan results
 * patch the list directly by replacing or appending one row and selecting it. Every selection
 * change re-evaluates whether the calibrate and retag commands can run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ElneRa.WinUI.Flows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels
{
    public partial class SensorListViewModel : ObservableObject
    {
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ToggleTagButtonText))]
        public partial bool ShowTagNo { get; set; }

        [ObservableProperty]
        public partial List<SensorListItem> Sensors { get; set; } = new();

        [ObservableProperty]
        public partial SensorListItem? SelectedSensor { get; set; }

        [ObservableProperty]
        public partial string? PreselectedSensorId { get; set; }

        public string ToggleTagButtonText => ShowTagNo ? Strings.sensor_calibration_hide_tag : Strings.sensor_calibration_show_tag;

        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();
            try
            {
                // Read before Sensors is replaced, so a reload keeps the current choice. It falls
                // back to PreselectedSensorId on first load. Matching is by id because reloaded
                // rows are new objects.
                var selectedSensorId = SelectedSensor?.SensorId ?? PreselectedSensorId;
                var settings = await UserSettingsService.GetCurrentSettings();
                var deviceId = settings.DeviceId;
                var api = DataContext.Instance.TaggedHardwareApi();
                // Page 0 with a size of int.MaxValue asks for all sensors in a single page.
                var sensors = await api.GetSensorsOfDeviceV2Async(deviceId, TenantContext.Instance.CurrentOrganization.Id, null, null, null, null, 0, int.MaxValue);
                var calibrations = await DataContext.Instance.TaggedHardwareApi().GetNewestCalibrationOfDeviceV2Async(
                    deviceId,
                    TenantContext.Instance.CurrentOrganization.Id);    
                // A null result counts as no calibrations. Rows are grouped per sensor and only
                // the latest MeasuredAt is kept. For example, sensor A measured on day 1 and day 3
                // keeps only the day 3 calibration.
                var calibrationBySensorId = (calibrations ?? new List<CalibrationReadDto>())
                    .GroupBy(x => x.SensorId)
                    .ToDictionary(
                        x => x.Key,
                        x => x.OrderByDescending(c => c.MeasuredAt).First());
                Sensors = sensors.Items.Select(sensor =>
                {
                    // TryGetValue leaves calibration null for an uncalibrated sensor, and FromDto
                    // then yields no date and an offset of 0.
                    calibrationBySensorId.TryGetValue(sensor.Id, out var calibration);
                    return SensorListItem.FromDto(sensor, calibration);
                }).ToList();
                // The first row with both a calibration date and a non-blank tag, or null if none,
                // is written for automation tests only.
                var bootstrapSensor = Sensors.FirstOrDefault(sensor => sensor.CalibratedAt.HasValue && !string.IsNullOrWhiteSpace(sensor.Tag));
                AutomationTestHooks.WriteContextValue("bootstrapSensorTag", bootstrapSensor?.Tag);
                // A missing or unmatched id leaves nothing selected, which disables calibrate and
                // retag.
                SelectedSensor = Sensors.FirstOrDefault(x => x.SensorId == selectedSensorId);
            }
            finally
            {
                // Runs even if a fetch throws, so the loading indicator never stays up.
                AppControl.HideLoading();
            }
        }

        private bool HasSelectedSensor() => SelectedSensor != null;

        [RelayCommand(CanExecute = nameof(HasSelectedSensor))]
        private void CalibrateSelectedSensor()
        {
            // The null-forgiving access relies on CanExecute, which requires a selection. On
            // completion a toast is shown and the list reloads.
            FlowManager.Instance.StartFlow(
                new SensorAndDeviceCalbrationFlow(
                    new SensorAndDeviceCalbrationFlowModel
                    {
                        ExpectedSensorId = SelectedSensor!.SensorId
                    },
                    async _ =>
                    {
                        AppControl.SetToast(Strings.common_sensor, Strings.sensor_calibration_complete, InfoBarSeverity.Success);
                        await InitializeAsync();
                    }));
        }

        [RelayCommand]
        private void NewSensor()
        {
            AppControl.StartSensorCalibrationNeededFlow(new SensorScanResultViewModel(), async () =>
            {
                AppControl.SetToast(Strings.common_sensor, Strings.sensor_calibration_complete, InfoBarSeverity.Success);
                await InitializeAsync();
            });
        }

        [RelayCommand(CanExecute = nameof(HasSelectedSensor))]
        private void RetagSelectedSensor()
        {
            // No completion callback is passed, so this command does not reload the list after
            // retagging.
            FlowManager.Instance.StartFlow(new RetagSensorFlow(new RetagSensorFlowModel
            {
                SensorId = SelectedSensor!.SensorId,
                CurrentTag = SelectedSensor.Tag
            }, null));
        }

        [RelayCommand]
        private void SensorScanSuccess(SensorScanResultViewModel? scanResult)
        {
            // A scan without a sensor id leaves the list and the selection unchanged.
            if (string.IsNullOrWhiteSpace(scanResult?.SensorId)) 
                return;

            // A row matches on the same id or on the same tag ignoring case, and the first match
            // is replaced. For example, a scan tagged "ab1" replaces a row tagged "AB1" even if
            // the ids differ.
            var existingIndex = Sensors.FindIndex(x => x.SensorId == scanResult.SensorId ||
                                                       string.Equals(x.Tag, scanResult.SensorTag, System.StringComparison.OrdinalIgnoreCase));
            var updatedSensor = new SensorListItem
            {
                SensorId = scanResult.SensorId,
                Tag = scanResult.SensorTag,
                CalibratedAt = !string.IsNullOrWhiteSpace(scanResult.CalibrationId) ? scanResult.MeasuredAt : null,
                CalibrationId = scanResult.CalibrationId,
                SensorOffsetNs = scanResult.SensorOffsetNs,
                SerialNumber = scanResult.SensorSerialNumber,
                Frequency = scanResult.SensorFrequency,
                Size = scanResult.SensorSize
            };

            // A copy is built and assigned so the Sensors setter raises a change notification.
            // Editing the existing list in place would not notify.
            var updatedSensors = new List<SensorListItem>(Sensors);
            if (existingIndex < 0)
            {
                updatedSensors.Add(updatedSensor);
            }
            else
            {
                updatedSensors[existingIndex] = updatedSensor;
            }

            Sensors = updatedSensors;
            SelectedSensor = updatedSensor;
        }

        [RelayCommand]
        private void SensorScanError(SensorScanResultViewModel? scanResult)
        {
            // A failed scan only clears the selection and keeps the list as it is.
            SelectedSensor = null;
        }

        [RelayCommand]
        private void ToggleTagNo()
        {
            ShowTagNo = !ShowTagNo;
        }

        /// <summary>
        /// This is called by the generated setter. Both commands gate on HasSelectedSensor, so they
        /// must be told to re-query it.
        /// </summary>
        partial void OnSelectedSensorChanged(SensorListItem? value)
        {
            CalibrateSelectedSensorCommand.NotifyCanExecuteChanged();
            RetagSelectedSensorCommand.NotifyCanExecuteChanged();
        }
    }

    public sealed class SensorListItem
    {
        public string SensorId { get; set; } = string.Empty;

        public string Tag { get; set; } = string.Empty;

        public DateTimeOffset? CalibratedAt { get; set; }

        /// <summary>
        /// Uses the round-trip "O" format, or an empty string when there is no calibration date.
        /// </summary>
        public string CalibratedAtValue => CalibratedAt?.ToString("O") ?? string.Empty;

        public string? CalibrationId { get; set; }

        /// <summary>
        /// True only when both the id and the date are present. A scan without a calibration id
        /// therefore never counts as calibrated.
        /// </summary>
        public bool HasCalibration => !string.IsNullOrWhiteSpace(CalibrationId) && CalibratedAt.HasValue;

        public double SensorOffsetNs { get; set; }

        public object? Frequency { get; set; }

        public string? SerialNumber { get; set; }

        public object? Size { get; set; }

        public static SensorListItem FromDto(SensorReadDto sensor, CalibrationReadDto? calibration)
        {
            return new SensorListItem
            {
                SensorId = sensor.Id,
                Tag = sensor.CurrentTag?.TagId ?? string.Empty,
                CalibratedAt = calibration?.MeasuredAt,
                CalibrationId = calibration?.Id,
                SensorOffsetNs = calibration?.Normalized?.ResultTofNs ?? 0d,
                Frequency = sensor.Frequency,
                SerialNumber = sensor.SerialNo,
                Size = sensor.Size
            };
        }

        public SensorScanResultViewModel ToScanResult()
        {
            return new SensorScanResultViewModel
            {
                SensorId = SensorId,
                SensorTag = Tag,
                MeasuredAt = CalibratedAt?.DateTime ?? System.DateTime.Now.AddDays(-28),
                SensorSerialNumber = SerialNumber,
                SensorFrequency = Frequency,
                SensorSize = Size,
                CalibrationId = CalibrationId,
                SensorOffsetNs = SensorOffsetNs
            };
        }
    }
}
