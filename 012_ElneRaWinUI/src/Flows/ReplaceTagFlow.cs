/*
 * Replaces a bolt's tag through four pages that share one ReplaceTagFlowModel: pick a project,
 * pick a bolt, scan the new tag, then a completion page. Each of the first three steps has an
 * isComplete check on one model field, in order HardwareCollectionId, BoltId and then NewTag. A
 * later step can therefore rely on the fields checked before it.
 */
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Project;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;
public class ReplaceTagFlowModel
{
    /// <summary>
    /// Set from the RefId of the first selected hardware collection when the project step
    /// completes. First() throws if nothing was selected.
    /// </summary>
    public string HardwareCollectionId { get; set; }
    public string BoltId { get; set; }
    public string CurrentTag { get; set; }
    /// <summary>
    /// Counts as present only if it is not null, empty or whitespace. The id checks use
    /// IsNullOrEmpty, so for them whitespace passes.
    /// </summary>
    public string NewTag { get; set; }
    public ScanTagHardwareType ScanTagHardwareType { get; set; }
}
public class ReplaceTagFlow : PageFlow<ReplaceTagFlowModel>
{
    public ReplaceTagFlow(ReplaceTagFlowModel flowModel, Action<ReplaceTagFlowModel> onCompleted = null) : base(flowModel, onCompleted)
    {
        Steps = new List<IFlowStep>()
        {
            new FlowStep<SelectProjectPage, SelectProjectViewModel>(
                onCompleted: (model) => FlowModel.HardwareCollectionId = model.SelectedHardwareCollections.First().RefId,
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel,
                isComplete: () => !string.IsNullOrEmpty(FlowModel.HardwareCollectionId)),
            
            new FlowStep<SelectBoltPage, SelectBoltViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel,
                isComplete: () => !string.IsNullOrEmpty(FlowModel.BoltId)),
            
            new FlowStep<ScanTagPage, ScanTagViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel,
                isComplete: () => !string.IsNullOrWhiteSpace(FlowModel.NewTag)),

            new FlowStep<ReplaceTagCompletePage, ReplaceTagCompleteViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),
        };
    }
}
