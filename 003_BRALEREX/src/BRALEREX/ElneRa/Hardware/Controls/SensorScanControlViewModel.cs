/*
 * Drives a sensor-tag scan control: a scanned tag is looked up, rejected if it belongs to other
 * hardware, is archived or is unknown, and otherwise paired with the sensor's newest calibration
 * for the configured device and current organization. The resulting SensorScanResultViewModel
 * decides whether a recalibration flow starts, a warning is shown or the sensor is accepted at
 * once. After each outcome, the info text and button text are recomputed and SuccessCommand or
 * ErrorCommand is invoked. A shared _scanVersion counter, bumped per scan and on deactivation,
 * lets work resuming after an await detect that it has been superseded and stop.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Helpers;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Hardware.Controls;

public partial class SensorScanControlViewModel : ObservableObject
{
    private bool _isActive = true;

    /// <summary>
    /// Setting this to false bumps _scanVersion, so any scan still awaiting a lookup sees a version
    /// mismatch and returns without changing state; setting it back to true resets nothing.
    /// </summary>
    public bool IsActive
    {
        get => _isActive;
        set
        {
            _isActive = value;
            if (!value)
                _scanVersion++;
        }
    }
    /// <summary>
    /// An empty result stands for no sensor, and the info and button text treat only a non-empty
    /// CalibrationId as a valid sensor.
    /// </summary>
    [ObservableProperty] public partial SensorScanResultViewModel ScanResult { get; set; } = new SensorScanResultViewModel();

    public ICommand? SuccessCommand { get; set; }
    public ICommand? ErrorCommand { get; set; }

    [ObservableProperty] public partial string ScannedSensorInfo { get; set; }

    [ObservableProperty] public partial bool RecalibrateWhenNeeded { get; set; } = true;

    [ObservableProperty] public partial bool ForceRecalibration { get; set; } = false;

    [ObservableProperty] public partial string TitleText { get; set; } = Strings.common_sensor;

    [ObservableProperty] public partial string ScanButtonText { get; set; } = Strings.sensor_control_add;

    [ObservableProperty] public partial string CurrentScanButtonText { get; set; } = Strings.sensor_control_add;

    [ObservableProperty]
    public partial bool ShowSensorInformation { get; set; } = true;

    private void SetSensorInfoText()
    {
        // A scanned sensor with no calibration has a null CalibrationId, so it still gets empty
        // info text here.
        if (ShowSensorInformation && !string.IsNullOrEmpty(ScanResult.CalibrationId))
        {
            ScannedSensorInfo = $"ⓘ {Strings.common_tag}: {ScanResult.SensorTag}{Environment.NewLine}"
                              + $"ⓘ {Strings.sensor_field_size}: {SensorBoltValidation.FormatSize(ScanResult.SensorSize)}{Environment.NewLine}"
                              + $"ⓘ {Strings.sensor_field_frequency}: {SensorBoltValidation.FormatFrequency(ScanResult.SensorFrequency)}{Environment.NewLine}"
                              + $"ⓘ {Strings.sensor_field_expiration}: {ScanResult.ValidUntil:dd-MM-yyyy}";
        }
        else
        {
            ScannedSensorInfo = "";
        }
    }
    private void SetButtonText()
    {
        // With a calibrated sensor this shows the "added" text, and otherwise it falls back to
        // whatever ScanButtonText holds.
        CurrentScanButtonText = ShowSensorInformation && !string.IsNullOrEmpty(ScanResult.CalibrationId)
                ? Strings.sensor_control_valid_sensor_added
                : ScanButtonText;
    }

    /// <summary>
    /// Identifies the newest scan: each scan takes the incremented value and compares it again
    /// after every await.
    /// </summary>
    private int _scanVersion = 0;

    [RelayCommand]
    private async Task SensorTagScanned(string tag)
    {
        // Clearing first means every new scan invokes ErrorCommand with an empty result before the
        // lookup begins.
        ClearScanResult();
        var version = ++_scanVersion;

        try
        {
            await ScanSensorAsync(tag, version);
        }
        catch (Exception ex)
        {
            // Failures from a superseded or deactivated scan are swallowed, so they cannot wipe a
            // newer result or show a stale toast.
            if (!IsActive || version != _scanVersion)
                return;

            ClearScanResult();
            AppControl.SetToast(Strings.common_sensor, ex.Message, InfoBarSeverity.Error);
        }
    }

    private async Task ScanSensorAsync(string tag, int version)
    {
        var lookup = await DataContext.Instance.GetTaggedHardwareByTagAsync(tag, true, true);
        if (!IsActive || version != _scanVersion)
            return;

        // The tag exists but is attached to hardware of another kind, so the message names what it
        // belongs to.
        if (lookup.HasUnexpectedKind(TaggedHardwareKind.Sensor))
        {
            AppControl.SetToast(
                Strings.common_tracability_tag,
                lookup.ToTagBelongsToMessage(),
                InfoBarSeverity.Error);
            ClearScanResult();
        }
        else if (lookup.GetItem<SensorReadDto>() is { } existing)
        {
            if (existing.ArchivedAt is not null)
            {
                AppControl.SetToast(
                    Strings.common_tracability_tag,
                    Strings.tag_lookup_archived_sensor_warning,
                    InfoBarSeverity.Error);
                ClearScanResult();
            }
            else
            {
                var settings = await UserSettingsService.GetCurrentSettings();
                var calibration = await DataContext.Instance.TaggedHardwareApi(new[] { HttpStatusCode.NoContent, HttpStatusCode.NotFound })
                    .GetNewestCalibrationOfDeviceAndSensorV2Async(
                        settings.DeviceId,
                        existing.Id,
                        TenantContext.Instance.CurrentOrganization.Id);

                // The calibration request can outlast a newer scan or deactivation, so the version
                // is rechecked before ScanResult is overwritten.
                if (!IsActive || version != _scanVersion)
                    return;

                // Without a calibration, MeasuredAt defaults to 28 days before now and the offset
                // to 0, and CalibrationId stays null.
                var newScanResult = new SensorScanResultViewModel
                {
                    SensorId = existing.Id,
                    SensorTag = existing.CurrentTag.TagId,
                    SensorSerialNumber = existing.SerialNo,
                    SensorSize = existing.Size,
                    SensorFrequency = existing.Frequency,
                    CalibrationId = calibration?.Id,
                    MeasuredAt = (calibration?.MeasuredAt ?? DateTimeOffset.UtcNow.AddDays(-28)).DateTime,
                    SensorOffsetNs = calibration?.Normalized?.ResultTofNs ?? 0,
                };
                ScanResult = newScanResult;

                // Recalibration is needed when there is no calibration, it is forced, or it is
                // older than 28 days; for example, one measured 30 days ago qualifies, while one
                // from 10 days ago goes to the ready branch.
                if (calibration is null || ForceRecalibration || calibration.MeasuredAt < DateTime.Now.AddDays(-28))
                {
                    if (RecalibrateWhenNeeded || ForceRecalibration)
                    {
                        AppControl.SetToast(
                            Strings.common_sensor, Strings.sensor_control_calibration_needed,
                            InfoBarSeverity.Warning);

                        // Info text, button text and SuccessCommand wait until the flow reports
                        // completion; the callback compares by reference, so it does nothing if a
                        // later scan or clear has replaced ScanResult.
                        AppControl.StartSensorCalibrationNeededFlow(newScanResult, () =>
                        {
                            if (ScanResult != newScanResult)
                                return;

                            SetSensorInfoText();
                            SetButtonText();
                            AppControl.SetToast(Strings.common_sensor,
                                Strings.sensor_control_calibration_ready,
                                InfoBarSeverity.Success);

                            if (SuccessCommand?.CanExecute(ScanResult) ?? false)
                                SuccessCommand.Execute(ScanResult);
                        });
                    }
                    else
                    {
                        // With recalibration disabled, the sensor is still accepted with only a
                        // warning that tells a missing calibration from an expired one.
                        AppControl.SetToast(
                            Strings.common_sensor,
                            calibration == null ? Strings.sensor_control_not_calibrated : Strings.sensor_control_calibration_expired,
                            InfoBarSeverity.Warning);
                        SetSensorInfoText();
                        SetButtonText();

                        if (SuccessCommand?.CanExecute(ScanResult) ?? false)
                            SuccessCommand.Execute(ScanResult);
                    }
                }
                else
                {
                    SetSensorInfoText();
                    SetButtonText();
                    AppControl.SetToast(
                        Strings.common_sensor,
                            Strings.sensor_control_calibration_ready,
                            InfoBarSeverity.Success);

                    if (SuccessCommand?.CanExecute(ScanResult) ?? false)
                        SuccessCommand.Execute(ScanResult);
                }
            }
        }
        else
        {
            // Neither a sensor item nor a foreign kind was found, so the scanned tag is inserted
            // into the not-found message.
            AppControl.SetToast(
                Strings.common_sensor,
                string.Format(Strings.sensor_control_not_found, tag),
                InfoBarSeverity.Error);
            ClearScanResult();
        }
    }

    /// <summary>
    /// Resets to an empty result, which empties the info text and restores ScanButtonText, then
    /// notifies ErrorCommand with that empty result.
    /// </summary>
    private void ClearScanResult()
    {
        ScanResult = new SensorScanResultViewModel();

        SetSensorInfoText();
        SetButtonText();

        if (ErrorCommand?.CanExecute(ScanResult) ?? false)
            ErrorCommand.Execute(ScanResult);
    }

    /// <summary>
    /// Toggling visibility recomputes both texts, because each is shown only while this flag is
    /// true.
    /// </summary>
    partial void OnShowSensorInformationChanged(bool value)
    {
        SetSensorInfoText();
        SetButtonText();
    }
}
