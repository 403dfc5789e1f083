/*
 * Re-tags an existing sensor with the same two-step shape as the calibration rod flow. ScanTagPage
 * is complete once NewTag is non-whitespace, then RetagSensorCompletePage follows, and both are
 * bound to one RetagSensorFlowModel.
 */
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Sensor;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;
public sealed class RetagSensorFlowModel
{
    public string SensorId { get; set; }
    public string CurrentTag { get; set; }
    public string NewTag { get; set; }
    /// <summary>
    /// Preset to Sensor, so the ScanTagPage shared with the other tag flows gets this hardware type
    /// without the caller setting it.
    /// </summary>
    public ScanTagHardwareType ScanTagHardwareType { get; set; } = ScanTagHardwareType.Sensor;
}
public sealed class RetagSensorFlow : PageFlow<RetagSensorFlowModel>
{
    public RetagSensorFlow(RetagSensorFlowModel flowModel, Action<RetagSensorFlowModel>? onCompleted = null) : base(flowModel, onCompleted)
    {
        Steps = new List<IFlowStep>()
        {
            new FlowStep<ScanTagPage, ScanTagViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel,
                isComplete: () => !string.IsNullOrWhiteSpace(FlowModel.NewTag)),

            new FlowStep<RetagSensorCompletePage, RetagSensorCompleteViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),
        };
    }
}
