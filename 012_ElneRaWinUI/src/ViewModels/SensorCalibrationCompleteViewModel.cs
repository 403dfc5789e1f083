/*
 * Records a sensor calibration and writes the server's result back into the bound models. Save
 * checks that the captured measurement has a valid measurement window. It then sends the
 * measurement, its graph and overlays, and its device settings to the tagged hardware API, along
 * with the rod and sensor IDs. On success it stores the returned calibration ID, timestamp and
 * normalized time of flight, then advances the shared flow. Abort shows a cancel toast and returns
 * to the dashboard without saving. Calibration and Settings must be set before Save runs, since
 * both are dereferenced with null-forgiving operators.
 */
using System.Threading.Tasks;
using ElneRa.WinUI.Views.Shared;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.ViewModels;

public partial class SensorCalibrationCompleteViewModel : ObservableObject
{
	[ObservableProperty]
	private MultiMaxSettingsViewModel? settings;

	[ObservableProperty]
	private CalibrationViewModel? calibration;

    [ObservableProperty]
    private CaptureMeasurement? measurement;

	public async Task InitializeAsync()
	{
		await AppControl.ShowLoadingAsync();

		AppControl.HideLoading();
	}

	[RelayCommand]
	private async Task Save()
	{
		await AppControl.ShowLoadingAsync();

		// Comparing with true makes a missing measurement fail the check as well as an invalid
		// window; for example, a null Measurement gives null == true, which is false, so the error
		// path runs.
		if (!(Measurement?.HasValidMeasurementWindow() == true))
		{
			AppControl.SetToast(Strings.common_multimax,
				Strings.multimax_invalid_measurement_settings,
				InfoBarSeverity.Error);
			// The indicator was shown on entry, so every early return has to hide it again.
			AppControl.HideLoading();
			return;
		}

		// The device ID comes from the user's current settings, not from the bound Settings model.
		var settings = await UserSettingsService.GetCurrentSettings();

		// Past the window check Measurement is non-null, so its members are read directly; trigger
		// points are rebuilt as new PlotPoint values from X and Y.
		var calibrationResult = await DataContext.Instance.TaggedHardwareApi()
			.RecordCalibrationV2Async(TenantContext.Instance.CurrentOrganization!.Id, new RecordCalibrationDto()
            {
                CalibrationRodId = Calibration!.CalibrationRodId!,
                DeviceId = settings.DeviceId!,
                Graph = new GraphDto()
                {
                    WaveformGraphBase64 = Measurement.Graph,
                    TriggerStart = new PlotPoint()
                    {
                        X = Measurement.TriggerStart!.X,
                        Y = Measurement.TriggerStart!.Y,
                    },
                    TriggerEnd = new PlotPoint()
                    {
                        X = Measurement.TriggerEnd!.X,
                        Y = Measurement.TriggerEnd!.Y,
                    },
                    Version = "2.0.0",
                    OriginalWaveformDataBase64 = Measurement.RawGraph,
                    OverlayStart = Measurement.OverlayStart,
                    OverlayStop = Measurement.OverlayStop,
                    OverlayFlank = Measurement.OverlayFlank,
                    OverlayThreshold = Measurement.OverlayThreshold,
                    OverlayZeroX = Measurement.OverlayZeroX
                },
                MeasuredAt = DateTimeOffset.UtcNow,
                Quality = Measurement.GetQualityRatingOrUnavailable(),
                SensorId = Calibration!.SensorId!,
                TemperatureC = Measurement.TemperatureInDegreeCelcius,
                TimeOfFlightNs = Measurement.TimeValueInNS,
                Settings = new DeviceSettingsDto()
                {
                    DelayMm = Measurement.Delay,
                    Gain = Measurement.Gain,
                    GateMm = Measurement.Gate,
                    Polarity = MultiMaxPolarity.IsPositive(Measurement.Polarity),
                    RangeMm = Measurement.Width,
                    Threshold = Measurement.Threshold
                }
            });
		// A null result is reported as a generic error and leaves Calibration and Settings
		// untouched.
		if (calibrationResult == null)
		{
			AppControl.SetToast(Strings.common_calibration_rod, Strings.common_error, InfoBarSeverity.Error);
			AppControl.HideLoading();
			return;
		}
		// Calibration IDs and the sensor offset are written only after the server accepted the
		// record.
		Calibration.CalibrationId = calibrationResult.Id;
		// The DateTime property of the returned DateTimeOffset drops its offset.
		Calibration.CalibrationMeasuredAt = calibrationResult.MeasuredAt.DateTime;
		// The sensor offset takes the server's normalized time of flight, not the raw
		// TimeValueInNS that was sent.
		Settings!.SensorOffsetNs = calibrationResult.Normalized.ResultTofNs;
		// Loading is hidden before the success toast and the flow step, so the next step starts
		// without the indicator.
		AppControl.HideLoading();
        AppControl.SetToast(Strings.common_calibration_rod, Strings.calibration_rod_saved, InfoBarSeverity.Success);
		BRALEREX.ElneRa.WinUI.Helpers.FlowManager.Instance.NextStep();
	}

	[RelayCommand]
	private void Abort()
	{
        AppControl.SetToast(Strings.common_calibration_rod, Strings.calibration_rod_canceled, InfoBarSeverity.Informational);
        // Navigates straight to the dashboard page rather than through FlowManager.
        AppControl.NavigateTo<DashboardPage>();
    }
}
