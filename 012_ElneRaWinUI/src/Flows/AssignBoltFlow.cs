/*
 * Builds a two-step bolt-assignment flow that shares one AssignBoltFlowModel. A directory page
 * limited to a single selection picks the target, and when it finishes, its first selected
 * project, hardware group and bolt constraint are copied into the flow model. The assign-bolt page
 * then works on that model, and the flow moves past the first step only once a hardware group id
 * has been set.
 */
using System;
using System.Linq;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Project;

namespace ElneRa.WinUI.Flows;

public class AssignBoltFlow : PageFlow<AssignBoltFlowModel>
{
    public AssignBoltFlow(AssignBoltFlowModel flowModel, Action<AssignBoltFlowModel>? onCompleted = null)
        : base(flowModel, onCompleted)
    {
        Steps =
        [
            new FlowStep<DirectoryPage, DirectoryViewModel>(
                configureModel: model =>
                {
                    // One selection is the limit, and with AutoContinueOnSelectNumberMet set,
                    // reaching that count is tied to continuing.
                    model.CanSelectNumber = 1;
                    model.AutoContinueOnSelectNumberMet = true;
                    model.FixedTitle = Strings.flow_assign_bolt_connection_title;
                    model.BrowsingEnabled = false;
                    model.ShowBackButton = true;
                    model.ShowFavorateButton = false;
                },
                onFinished: model =>
                {
                    // Each value falls back to an empty string. With no directory selected,
                    // HardwareGroupId stays empty and canContinue below blocks the step.
                    FlowModel.ProjectName = model.SelectedProjects?.FirstOrDefault()?.Name ?? "";
                    FlowModel.ProjectId = model.SelectedProjects?.FirstOrDefault()?.RefId ?? "";
                    FlowModel.HardwareGroupName = model.SelectedDirectories?.FirstOrDefault()?.Name ?? "";
                    FlowModel.HardwareGroupId = model.SelectedDirectories?.FirstOrDefault()?.RefId ?? "";
                    // Only the first constraint counts; with none selected the bolt count target
                    // becomes 0.
                    FlowModel.BoltCountTarget = model.SelectedBoltConnectionsConstraints?.FirstOrDefault()?.ExpectedNumberOfBolts ?? 0;
                },
                getConfigureCanGoNext: () => FlowModel, // data is required to continue
                getConfigureCheckInstances: () => FlowModel,
                canContinue: () => !string.IsNullOrWhiteSpace(FlowModel.HardwareGroupId)),

            new FlowStep<AssignBoltPage, AssignBoltViewModel>(
                getConfigureCanGoNext: () => FlowModel, // data is required to continue
                getConfigureCheckInstances: () => FlowModel)
        ];
    }
}
