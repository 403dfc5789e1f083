/*
 * Finishes registering a calibration rod: Save checks the captured measurement, looks up the rod's
 * traceability tag, registers a new rod if the tag has none, and then records the measurement as
 * that rod's reference measurement. SerialNumber, Measurement, Calibration and SteelGrade must be
 * set before Save runs, and Calibration supplies the tag, sensor id and calibration id. Each
 * return in Save hides the loading overlay it shows at the start. Only a successful recording
 * moves FlowManager to the next step. Abort leaves the flow and returns to the dashboard.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

public partial class RegisterCalibrationRodCompleteViewModel : ObservableObject
{
    /// <summary>
    /// Sent as SerialNo only when Save registers a new rod; it is ignored when the tag already has
    /// a rod.
    /// </summary>
    [ObservableProperty] public partial string SerialNumber { get; set; }

    /// <summary>
    /// Supplies the length, temperature, comment, waveform, overlay values, device settings and
    /// time of flight that Save records.
    /// </summary>
    [ObservableProperty] public partial CaptureMeasurement? Measurement { get; set; }

    /// <summary>
    /// Save dereferences this without a null check and reads CalibrationRodTag, SensorId and
    /// CalibrationId from it.
    /// </summary>
    [ObservableProperty] public partial CalibrationViewModel? Calibration { get; set; }

    /// <summary>
    /// Its Value becomes the Material of a newly registered rod, so it must be set whenever the tag
    /// has no rod yet.
    /// </summary>
    [ObservableProperty] public partial Material? SteelGrade { get; set; }

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        AppControl.HideLoading();
    }

    [RelayCommand]
    private async Task Save()
    {
        // The overlay is shown before any check, so every early return below must call HideLoading
        // or the overlay stays up.
        await AppControl.ShowLoadingAsync();

        // The null-conditional call gives null when Measurement is null, and `is not true` catches
        // both null and false. Past this block Measurement is known to be non-null, which is why
        // later lines use it without `?`.
        if (Measurement?.HasValidMeasurementWindow() is not true)
        {
            AppControl.SetToast(Strings.common_multimax, Strings.multimax_invalid_measurement_settings,
                InfoBarSeverity.Error);
            AppControl.HideLoading();
            return;
        }

        // The result of this lookup decides the path: reject the tag, reject an archived rod,
        // reuse an existing rod, or register a new one.
        var tagLookup =
            await DataContext.Instance.GetTaggedHardwareByTagAsync(Calibration!.CalibrationRodTag, true, false);
        // A tag that the lookup reports as a different kind of hardware is rejected, and the toast
        // text comes from the lookup itself.
        if (tagLookup.HasUnexpectedKind(TaggedHardwareKind.CalibrationRod))
        {
            AppControl.SetToast(Strings.common_tracability_tag, tagLookup.ToTagBelongsToMessage(),
                InfoBarSeverity.Error);
            AppControl.HideLoading();
            return;
        }

        // A null item means no rod is attached to the tag, so one is registered for the current
        // organization.
        var existingRod = tagLookup.GetItem<CalibrationRodReadDto>();
        if (existingRod == null)
        {
            // The returned DTO replaces existingRod, so the recording step below uses the new
            // rod's Id.
            existingRod = await DataContext.Instance.TaggedHardwareApi().RegisterCalibrationRodV2Async(
                TenantContext.Instance.CurrentOrganization.Id,
                new RegisterCalibrationRodDto
                {
                    SerialNo = SerialNumber,
                    ApxTotalLength = Measurement.ApxLength,
                    Material = SteelGrade!.Value,
                    Tag = new TraceabilityTagDto
                    {
                        TagId = Calibration!.CalibrationRodTag
                    }
                });
            // If registration returns null, Save stops without a toast of its own and the flow
            // does not advance.
            if (existingRod == null)
            {
                AppControl.HideLoading();
                return;
            }
        }
        else if (existingRod.ArchivedAt != null)
        {
            // Only a rod that is not archived may receive a reference measurement.
            AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_calibration_rod_warning,
                InfoBarSeverity.Error);
            AppControl.HideLoading();
            return;
        }

        // This call needs the rod's Id, so it must come after the lookup or registration above.
        // DeviceId is read from the current user settings inside the initializer, and Polarity is
        // converted to a bool by MultiMaxPolarity.IsPositive. MeasuredAt is stamped with the UTC
        // time at save, not at capture.
        var response = await DataContext.Instance.TaggedHardwareApi().RecordCalibrationRodReferenceMeasurementV2Async(
            existingRod.Id,
            TenantContext.Instance.CurrentOrganization.Id,
            new RecordMeasurementDto
            {
                SensorId = Calibration.SensorId,
                CalibrationId = Calibration.CalibrationId,
                DeviceId = (await UserSettingsService.GetCurrentSettings()).DeviceId,
                TemperatureC = Measurement.TemperatureInDegreeCelcius,
                Comment = Measurement.Comment,
                Graph = new GraphDto
                {
                    WaveformGraphBase64 = Measurement.Graph,
                    TriggerStart = new PlotPoint
                    {
                        X = Measurement.TriggerStart.X,
                        Y = Measurement.TriggerStart.Y
                    },
                    TriggerEnd = new PlotPoint
                    {
                        X = Measurement.TriggerEnd.X,
                        Y = Measurement.TriggerEnd.Y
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
                    DelayMm = Measurement.Delay,
                    Gain = Measurement.Gain,
                    GateMm = Measurement.Gate,
                    Polarity = MultiMaxPolarity.IsPositive(Measurement.Polarity),
                    RangeMm = Measurement.Width,
                    Threshold = Measurement.Threshold
                },
                TimeOfFlightNs = Measurement.TimeValueInNS,
                Quality = Measurement.GetQualityRatingOrUnavailable(),
                MeasuredAt = DateTimeOffset.UtcNow
            });

        // A null response hides the overlay and leaves the flow on this step with no toast here.
        if (response == null)
        {
            AppControl.HideLoading();
            return;
        }

        AppControl.HideLoading();
        AppControl.SetToast(Strings.common_calibration_rod, Strings.register_calibration_rod_flow_success,
            InfoBarSeverity.Success);
        // This is the only path in Save that advances the flow.
        FlowManager.Instance.NextStep();
    }

    [RelayCommand]
    private void Abort()
    {
        // Abort navigates away first, then shows an informational toast saying the registration
        // did not finish.
        AppControl.NavigateTo<Views.Shared.DashboardPage>(null, true);
        AppControl.SetToast(Strings.common_calibration_rod, Strings.register_calibration_rod_flow_fail,
            InfoBarSeverity.Informational);
    }
}
