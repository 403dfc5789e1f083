/*
 * Completes a bolt registration by resolving the scanned tag, registering a new bolt when the tag
 * is unknown, and then recording the captured reference measurement against that bolt.
 * InitializeAsync runs Save behind a loading indicator, and only when SaveFailed is still false
 * does it advance the flow and show a success toast. Save sets SaveFailed and returns early on
 * each rejection, which skips every later step. The bolt, batch, calibration and measurement
 * fields are only read here, so they must be set before InitializeAsync runs; Calibration is
 * dereferenced without a null check.
 */
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Services;
using ElneRa.WinUI.Views.Shared;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;


namespace ElneRa.WinUI.ViewModels;
public partial class RegisterBoltCompleteViewModel : ObservableObject
{
    [ObservableProperty] private CalibrationViewModel calibration;
    [ObservableProperty] private string boltTag;
    [ObservableProperty] private string productionBatch;
    [ObservableProperty] private Material steelGrade;
    [ObservableProperty] private CaptureMeasurement measurement;
    [ObservableProperty] private BoltDiameter boltSize;
    [ObservableProperty] private double threadedLength;
    [ObservableProperty] private BoltType boltType;
    [ObservableProperty] private bool saveFailed;
    [ObservableProperty] private BoltReadDto boltObject;

    public async Task InitializeAsync()
    {
        // Resetting both values means a repeated run does not carry over a failure flag or a bolt
        // from an earlier attempt.
        SaveFailed = false;
        BoltObject = null;
        await AppControl.ShowLoadingAsync();
        try
        {
            // The finally block hides the loading indicator even if an API call throws, but the
            // exception still propagates and skips the success path below.
            await Save();

        }
        finally
        {
            AppControl.HideLoading();
        }
        // A failed save leaves the user on this step with the error toast that Save already
        // showed.
        if (!SaveFailed)
        {
            await AutomationTestHooks.DelayOnCompletionPageAsync();
            FlowManager.Instance.NextStep();

            AppControl.SetToast(Strings.common_bolt,
                Strings.bolt_registration_complete_description, InfoBarSeverity.Success);
        }
    }

    private async Task Save()
    {
        // A null Measurement also fails this check, because ?. yields null and null != true.
        if (Measurement?.HasValidMeasurementWindow() != true)
        {
            SaveFailed = true;
            AppControl.SetToast(Strings.common_multimax,
                Strings.multimax_invalid_measurement_settings,
                InfoBarSeverity.Error);
            return;
        }
        // Archived bolts are included so that an archived tag is caught and rejected below rather
        // than treated as free. The not-found toast is suppressed because an unknown tag is the
        // normal case for a new bolt.
        var tagLookup = await DataContext.Instance.GetTaggedHardwareByTagAsync(BoltTag, includeArchived: true, showNotFoundToast: false);
        // Fails when the tag resolves to hardware of a kind other than a bolt.
        if (tagLookup.HasUnexpectedKind(TaggedHardwareKind.Bolt))
        {
            SaveFailed = true;
            AppControl.SetToast(Strings.common_tracability_tag, tagLookup.ToTagBelongsToMessage(), InfoBarSeverity.Error);
            return;
        }

        var existingBolt = tagLookup.GetItem<BoltReadDto>();
        if (existingBolt == null)
        {
            // An unknown tag leads to registering a new bolt from the entered form values, with
            // the total length taken from the measurement.
            existingBolt = await DataContext.Instance.TaggedHardwareApi().RegisterBoltV2Async(TenantContext.Instance.CurrentOrganization.Id, new BoltRegisterDto
            {
                NominalLengthMm = ThreadedLength,
                Batch = ProductionBatch,
                Diameter = BoltSize,
                Tag = new TraceabilityTagDto
                {
                    TagId = BoltTag
                },
                ApxTotalLength = Measurement.ApxLength,
                Material = SteelGrade,
                Type = BoltType
            });
            // A null result from registration counts as a failure, so no measurement is recorded.
            SaveFailed = existingBolt == null;
        }
        else if (existingBolt.ArchivedAt != null)
        {
            SaveFailed = true;
            AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_bolt_warning,
                InfoBarSeverity.Error);
            return;
        }

        if (!SaveFailed)
        {
            // Set before recording, so BoltObject still holds the found or created bolt if the
            // measurement call fails.
            BoltObject = existingBolt;
            // MeasuredAt is stamped with the time of saving, not the time of capture.
            var result = await DataContext.Instance.TaggedHardwareApi().RecordReferenceBoltMeasurementV2Async(existingBolt.Id,
                TenantContext.Instance.CurrentOrganization.Id, new RecordMeasurementDto
                {
                    SensorId = Calibration.SensorId,
                    CalibrationId = Calibration.CalibrationId,
                    DeviceId = (await UserSettingsService.GetCurrentSettings()).DeviceId,
                    TemperatureC = Measurement.TemperatureInDegreeCelcius,
                    Comment = Measurement.Comment,
                    MeasuredAt = DateTimeOffset.UtcNow,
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
                    
                    LocationAt = null
                });
            // A null result marks the save as failed and keeps BoltObject at the bolt found or
            // created above.
            SaveFailed = SaveFailed || (result == null);
            if (!SaveFailed)
            {
                BoltObject = result;
            }
        }

        if (!SaveFailed)
        {
            // Clearing Measurement after success means a repeated InitializeAsync fails the
            // measurement-window check instead of recording the same capture twice.
            BoltObject = BoltActivityHelper.ToActivitySummary(BoltObject);
            Measurement = null;
        }
    }

    /// <summary>
    /// Leaves the flow for the dashboard without saving and shows an informational toast; it does
    /// not reset any of the fields.
    /// </summary>
    [RelayCommand]
    private void Abort()
    {
        AppControl.NavigateTo<DashboardPage>(null, true);
        AppControl.SetToast(Strings.common_bolt,
            Strings.bolt_registration_fail_description, InfoBarSeverity.Informational);
    }
}
