/*
 * Defines a one-step flow on an AssignBoltFlowModel that shows the assign-bolt completion page and
 * hands the optional return action to the base flow.
 */
using System;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;

namespace ElneRa.WinUI.Flows;

public class AssignBoltLoopFlow : PageFlow<AssignBoltFlowModel>
{
    public AssignBoltLoopFlow(AssignBoltFlowModel flowModel, Action<AssignBoltFlowModel>? returnFlowAction = null) : base(flowModel, returnFlowAction)
    {
        Steps =
        [
            new FlowStep<AssignBoltCompletePage, AssignBoltCompleteViewModel>(
                getConfigureCanGoNext: ()=> FlowModel,
                getConfigureCheckInstances:()=> FlowModel),
        ];
    }
}
