/*
 * Runs the repeated part of batch registration on a BoltBatchFlowModel: a MultiMax page in batch
 * mode, then a registration-complete page.
 */
using System;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Shared;

namespace ElneRa.WinUI.Flows;

public class BoltBatchLoopFlow : PageFlow<BoltBatchFlowModel>
{
    public BoltBatchLoopFlow(Action<BoltBatchFlowModel>? returnFlowAction = null) : base (returnFlowAction)
    {
        Steps =
        [
            new FlowStep<MultiMaxPage, MultiMaxViewModel>(
                configureModel: model =>
                {
                    // The gauge takes its approximate length and material from the batch model.
                    // The measurement, bolt and constraint values are cleared, so the page does
                    // not start with data set by an earlier bolt.
                    model.Settings.ApxLength = FlowModel.CalculatedApxTotalLength;
                    model.Settings.Material = FlowModel.SteelGrade;
                    model.Mode = MultiMaxMode.Batch;
                    model.Measurement = null;
                    model.BoltObject = null;
                    model.HardwareCollectionConstraints = null;
                },
                getConfigureCanGoNext: ()=> FlowModel,
                getConfigureCheckInstances:()=> FlowModel),

            new FlowStep<RegisterBoltCompletePage, RegisterBoltCompleteViewModel>(
                getConfigureCanGoNext: ()=> FlowModel, 
                getConfigureCheckInstances: () => FlowModel),

        ];
    }
}
