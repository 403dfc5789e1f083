/*
 * Runs a stand-alone MultiMax gauge session on a model the flow creates for itself. A sensor-scan
 * step that requires a calibrated sensor but may be skipped comes first, then the gauge in live
 * mode. The settings start at an approximate length of 152, and any settings the caller passes are
 * merged onto them first.
 */
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Sensor;
using ElneRa.WinUI.Views.Shared;

namespace ElneRa.WinUI.Flows;

public class DetachedMultiMaxFlowModel
{
    public bool SensorScanConfirmed { get; set; }

    public CalibrationViewModel Calibration { get; set; } = new();
    public MultiMaxSettingsViewModel Settings { get; set; } = new()
    {
        ApxLength = 152
    };
}

public class DetachedMultiMaxFlow : PageFlow<DetachedMultiMaxFlowModel>
{
    public DetachedMultiMaxFlow(MultiMaxSettingsViewModel? settings = null) : base(new DetachedMultiMaxFlowModel())
    {
        if (settings is not null)
        {
            AutoMapper.MapMerge(FlowModel.Settings, settings);
        }
        // Cleared after the merge, so no sensor offset carried in by the caller's settings is
        // kept.
        FlowModel.Settings.SensorOffsetNs = null;

        Steps =
        [
            new FlowStep<ScanSensorPage, ScanSensorViewModel>(
                configureModel: model =>
                {
                    // No particular sensor id is expected, so any calibrated sensor is accepted.
                    model.ExpectedSensorId = null;
                    model.RequireCalibratedSensor = true;
                    model.AllowSkipSensorScan = true;
                    model.AutoContinueAfterScan = true;
                },
                getConfigureCanGoNext: ()=> FlowModel,
                getConfigureCheckInstances:()=> FlowModel),

            new FlowStep<MultiMaxPage, MultiMaxViewModel>(
                configureModel: model =>
                {
                    model.ResetMeasurementContext();
                    model.Mode = MultiMaxMode.Live;
                    // The gauge's Close goes back to the scan step: with the scan still confirmed
                    // that step would continue straight back here, so it asks for a new scan.
                    FlowModel.SensorScanConfirmed = false;
                },
                getConfigureCanGoNext:()=> FlowModel),
        ];
    }
}
