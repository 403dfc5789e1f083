/*
 * Saves a captured bolt elongation measurement when the completion page initializes.
 * InitializeAsync clears the old state and shows the loading indicator while Save runs, then shows
 * a success toast and advances the flow only when the save worked. Save checks the measurement
 * window, builds a record from Calibration, Measurement and the current user settings, and sends
 * it to the tagged hardware API. Abort leaves the flow for the dashboard.
 */
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Communication.Helpers;
using CommunityToolkit.Mvvm.Input;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using ElneRa.WinUI.Views.Shared;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Components.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Hardware.Quality;
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels
{
    public partial class MeasureBoltCompleteViewModel : ObservableObject
    {
        [ObservableProperty]
        bool saveFailed;

        [ObservableProperty]
        CalibrationViewModel? calibration;

        [ObservableProperty]
        string? boltId;

        [ObservableProperty]
        CaptureMeasurement? measurement;

        [ObservableProperty]
        BoltReadDto? boltObject;

        public async Task InitializeAsync()
        {
            // Reset first so a failure flag or bolt summary from an earlier run cannot affect this
            // save or what the page shows.
            SaveFailed = false;
            BoltObject = null;
            await AppControl.ShowLoadingAsync();
            try
            {
                await Save();
            }
            finally
            {
                // Runs even if Save throws, so the indicator is removed. The exception then leaves
                // this method before the flag check, so the flow does not advance.
                AppControl.HideLoading();
            }

            // Save has already shown its own error toast for a bad window, so nothing more is
            // needed when it failed.
            if (!SaveFailed)
            {
                await AutomationTestHooks.DelayOnCompletionPageAsync();
                AppControl.SetToast(Strings.common_bolt, Strings.bolt_measure_complete_description, InfoBarSeverity.Success);
                FlowManager.Instance.NextStep();
            }
        }

        async Task Save()
        {
            // Comparing with true covers both a null Measurement, where the conditional call
            // yields null, and a window that fails the check.
            if (Measurement?.HasValidMeasurementWindow() != true)
            {
                SaveFailed = true;
                AppControl.SetToast(Strings.common_multimax, Strings.multimax_invalid_measurement_settings, InfoBarSeverity.Error);
                return;
            }

            var api = DataContext.Instance.TaggedHardwareApi();
            var id = BoltId!;
            var organizationId = TenantContext.Instance.CurrentOrganization.Id;

            // Calibration is dereferenced here, so it must be set whenever the measurement passes
            // the check. The device id is read from user settings while the record is being built.
            BoltReadDto? result = await api.RecordElongationBoltMeasurementV2Async(id, organizationId, new RecordMeasurementDto
            {
                SensorId = Calibration!.SensorId,
                CalibrationId = Calibration!.CalibrationId,
                DeviceId = (await UserSettingsService.GetCurrentSettings()).DeviceId,
                TemperatureC = Measurement!.TemperatureInDegreeCelcius,
                Comment = Measurement!.Comment,
                Graph = new GraphDto
                {
                    WaveformGraphBase64 = Measurement!.Graph,
                    TriggerStart = new PlotPoint
                    {
                        X = Measurement!.TriggerStart.X,
                        Y = Measurement!.TriggerStart.Y
                    },
                    TriggerEnd = new PlotPoint
                    {
                        X = Measurement!.TriggerEnd.X,
                        Y = Measurement!.TriggerEnd.Y
                    },
                    Version = "2.0.0",
                    OriginalWaveformDataBase64 = Measurement.RawGraph,
                    OverlayStart = Measurement.OverlayStart,
                    OverlayStop = Measurement.OverlayStop,
                    OverlayFlank = Measurement.OverlayFlank,
                    OverlayThreshold = Measurement.OverlayThreshold,
                    OverlayZeroX = Measurement.OverlayZeroX
                },
                Settings = new DeviceSettingsDto
                {
                    DelayMm = Measurement!.Delay,
                    Gain = Measurement.Gain,
                    GateMm = Measurement.Gate,
                    Polarity = MultiMaxPolarity.IsPositive(Measurement.Polarity),
                    RangeMm = Measurement.Width,
                    Threshold = Measurement.Threshold,
                },
                TimeOfFlightNs = Measurement.TimeValueInNS,
                Quality = Measurement.GetQualityRatingOrUnavailable(),
                MeasuredAt = DateTimeOffset.UtcNow
            });

            // A null result from the API counts as a failed save. Exceptions from the call are not
            // caught here and go up to InitializeAsync.
            SaveFailed = result == null;
            if (!SaveFailed)
            {
                BoltObject = BoltActivityHelper.ToActivitySummary(result!);
                // With Measurement cleared, any later Save call fails the null check at the top
                // instead of recording the same measurement twice.
                Measurement = null;
                // CurrentTag may be null, in which case a null tag id is written.
                AutomationTestHooks.WriteContextValue("elongationMeasuredTag", result!.CurrentTag?.TagId);
            }
        }

        /// <summary>
        /// The toolkit generates an AbortCommand property from this method for binding.
        /// </summary>
        [RelayCommand]
        void Abort()
        {
            AppControl.SetToast(Strings.common_bolt, Strings.bolt_measure_fail_description, InfoBarSeverity.Informational);
            // The cleared back stack keeps Back from reopening this page, which would run the save
            // again.
            AppControl.NavigateToDashboardPage(promptForCancelFlow: false);
        }
    }
}
