/*
 * Holds one sensor, its newest calibration and the organization's sensor frequency and size
 * settings for display. InitializeAsync loads the settings behind a loading indicator, and
 * GetSensorDetails fetches the calibration for the current device and sensor, or clears it when no
 * sensor with an Id is set. Changes to Sensor or the calibration, and both load methods, re-raise
 * notifications for the computed HasSensor and Title so bound views refresh them.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Components.Controls
{
    public partial class SensorDisplayViewModel : ObservableObject
    {
        public bool HasSensor => Sensor != null && !string.IsNullOrEmpty(Sensor.Id);
        /// <summary>
        /// A missing sensor or one without an Id gives the no-information text, a sensor with a
        /// blank serial gives the generic sensor text, and otherwise the serial number is shown.
        /// </summary>
        public string Title => !HasSensor ? BRALEREX.ElneRa.Shared.Localization.Strings.common_no_sensor_information : string.IsNullOrWhiteSpace(Sensor.SerialNo) ? BRALEREX.ElneRa.Shared.Localization.Strings.common_sensor : Sensor.SerialNo;

        [ObservableProperty]
        private SensorReadDto? _sensor;
        [ObservableProperty]
        private ICollection<SensorFrequencySettingDto>? _sensorFrequencies;
        [ObservableProperty]
        private ICollection<SensorSizeSettingDto>? _sensorSizes;
        [ObservableProperty]
        private CalibrationReadDto? _sensorDeviceCalibration;

        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();
            try
            {
                // If this call throws, the frequency and size collections keep their earlier
                // values.
                var settings = await DataContext.Instance.CachedTaggedHardwareApi().GetSensorSettingsV2Async(TenantContext.Instance.CurrentOrganization.Id);
                SensorFrequencies = settings.Frequencies;
                SensorSizes = settings.Sizes;
                if (Sensor != null && !string.IsNullOrEmpty(Sensor.Id))
                {
                    // Ensure the selector on GUI layer has it's actual source before changing the selected value
                    OnPropertyChanged(nameof(Sensor));
                }
                OnSensorDisplayChanged();
            }
            finally
            {
                // Runs even if the settings call throws, so the loading indicator is always hidden.
                AppControl.HideLoading();
            }
        }

        public async Task GetSensorDetails()
        {
            if (Sensor != null && !string.IsNullOrEmpty(Sensor.Id))
            {
                UserSettings userSettings = await UserSettingsService.GetCurrentSettings();
                // The device Id comes from the user's current settings, and the query is scoped to
                // the same organization as the settings load.
                SensorDeviceCalibration = await DataContext.Instance.TaggedHardwareApi(HttpStatusCode.NoContent).GetNewestCalibrationOfDeviceAndSensorV2Async(userSettings.DeviceId, Sensor.Id, TenantContext.Instance.CurrentOrganization.Id);
            }
            else
            {
                SensorDeviceCalibration = null;
            }
            // Raised even when Sensor itself did not change, so bindings re-read it after the
            // calibration update.
            OnPropertyChanged(nameof(Sensor));
            OnSensorDisplayChanged();
        }

        /// <summary>
        /// The toolkit's generated setters call these hooks only when the new value differs from
        /// the old one.
        /// </summary>
        partial void OnSensorChanged(SensorReadDto? value) => OnSensorDisplayChanged();
        partial void OnSensorDeviceCalibrationChanged(CalibrationReadDto? value) => OnSensorDisplayChanged();
        /// <summary>
        /// HasSensor and Title are computed properties with no setters, so their change
        /// notifications must be raised by hand.
        /// </summary>
        private void OnSensorDisplayChanged()
        {
            OnPropertyChanged(nameof(HasSensor));
            OnPropertyChanged(nameof(Title));
        }
    }
}
