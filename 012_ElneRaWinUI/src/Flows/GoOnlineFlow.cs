/*
 * Takes the app back online in two steps, confirming and then syncing data up, both working on a
 * GoOnlineFlowModel whose only value is an integer upload mode.
 */
using System;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Offline;

namespace ElneRa.WinUI.Flows;

public class GoOnlineFlowModel
{
    public int UploadMode { get; set; }
}

public class GoOnlineFlow : PageFlow<GoOnlineFlowModel>
{
    public GoOnlineFlow(GoOnlineFlowModel flowModel, Action<GoOnlineFlowModel>? onCompleted = null)
        : base(flowModel, onCompleted)
    {
        Steps =
        [
            new FlowStep<ConfirmGoOnlinePage, ConfirmGoOnlineViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<SyncUpPage, SyncUpViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),
        ];
    }
}
