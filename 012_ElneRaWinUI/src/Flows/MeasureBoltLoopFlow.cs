/*
 * Runs the repeated part of bolt measurement on a MeasureBoltFlowModel: the MultiMax gauge in
 * utility mode, then a measurement-complete page. Unlike BoltBatchLoopFlow, its gauge step sets
 * only the mode and leaves the measurement, bolt and constraint values as they are.
 */
using System;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Shared;

namespace ElneRa.WinUI.Flows;

public class MeasureBoltLoopFlow : PageFlow<MeasureBoltFlowModel>
{
    public MeasureBoltLoopFlow(MeasureBoltFlowModel flowModel, Action<MeasureBoltFlowModel>? returnFlowAction = null)
        : base(flowModel, returnFlowAction)
    {
        Steps =
        [
            new FlowStep<MultiMaxPage, MultiMaxViewModel>(
                configureModel: model =>
                {
                    model.Mode = MultiMaxMode.Utility;
                },
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<MeasureBoltCompletePage, MeasureBoltCompleteViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: ()=> FlowModel),
        ];
    }
}
