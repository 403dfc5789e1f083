/*
 * Calibrates a sensor together with the measuring device in four pages that share one
 * SensorAndDeviceCalbrationFlowModel: scan the sensor, scan a calibration rod, run the MultiMax
 * page in its sensor-and-device mode, then a completion page. Calibration, Reference and Settings
 * start as new objects, while Measurement and ExpectedSensorId start as null. Only the first step
 * has a completion check, and it waits on SensorScanConfirmed.
 */
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.CalbrationRod;
using ElneRa.WinUI.Views.CalibrationRod;
using ElneRa.WinUI.Views.Sensor;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;
public class SensorAndDeviceCalbrationFlowModel
{
    public CalibrationViewModel Calibration { get; set; } = new CalibrationViewModel();
    public MultiMaxReferenceViewModel Reference { get; set; } = new MultiMaxReferenceViewModel();
    public MultiMaxSettingsViewModel Settings { get; set; } = new MultiMaxSettingsViewModel();
    public CaptureMeasurement Measurement { get; set; }
    public string ExpectedSensorId { get; set; }
    /// <summary>
    /// Read by the sensor scan step's isComplete check. That step counts as finished only once
    /// something sets this to true.
    /// </summary>
    public bool SensorScanConfirmed { get; set; }
}
public class SensorAndDeviceCalbrationFlow : PageFlow<SensorAndDeviceCalbrationFlowModel>
{
    public SensorAndDeviceCalbrationFlow(SensorAndDeviceCalbrationFlowModel flowModel, Action<SensorAndDeviceCalbrationFlowModel> returnFlowAction = null) : base(flowModel, returnFlowAction)
    {
        Steps = new List<IFlowStep>()
        {
            new FlowStep<ScanSensorPage, ScanSensorViewModel>(
                customizeViewModel: (model) =>
                {
                    // Accepts an uncalibrated sensor, since this flow is about to calibrate it.
                    // The scan cannot be skipped, and the page does not continue on its own after
                    // a scan.
                    model.RequireCalibratedSensor = false;
                    model.AllowSkipSensorScan = false;
                    model.AutoContinueAfterScan = false;
                },
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel,
                isComplete: () => FlowModel.SensorScanConfirmed),

            new FlowStep<ScanCalibrationRodPage, ScanCalibrationRodViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),
               
            new FlowStep<Views.Shared.MultiMaxPage, MultiMaxViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel,
                customizeViewModel: (model) =>
                {
                    // As in rod registration, this mode gets no hardware collection constraints
                    // and no bolt.
                    model.Mode = MultiMaxMode.CalibrateSensorAndDevice;
                    model.HardwareCollectionConstraints = null;
                    model.BoltObject = null;
                }),

            new FlowStep<SensorCalibrationCompletePage, SensorCalibrationCompleteViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),
        };
    }
}
