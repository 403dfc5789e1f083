/*
 * Re-tags an existing calibration rod with two pages that share one RetagCalibrationRodFlowModel.
 * The tag scan step's check becomes true once NewTag holds non-whitespace text, and a completion
 * page follows.
 */
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.CalibrationRod;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;
public sealed class RetagCalibrationRodFlowModel
{
    public string CalibrationRodId { get; set; }
    public string CurrentTag { get; set; }
    public string NewTag { get; set; }
    /// <summary>
    /// Preset to CalibrationRod. The ScanTagPage is shared with the bolt and sensor flows, so this
    /// way it gets the right hardware type without the caller setting it.
    /// </summary>
    public ScanTagHardwareType ScanTagHardwareType { get; set; } = ScanTagHardwareType.CalibrationRod;
}
public sealed class RetagCalibrationRodFlow : PageFlow<RetagCalibrationRodFlowModel>
{
    public RetagCalibrationRodFlow(RetagCalibrationRodFlowModel flowModel, Action<RetagCalibrationRodFlowModel>? onCompleted = null) : base(flowModel, onCompleted)
    {
        Steps = new List<IFlowStep>()
        {
            new FlowStep<ScanTagPage, ScanTagViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel,
                isComplete: () => !string.IsNullOrWhiteSpace(FlowModel.NewTag)),

            new FlowStep<RetagCalibrationRodCompletePage, RetagCalibrationRodCompleteViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),
        };
    }
}
