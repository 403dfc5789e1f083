/*
 * Walks the user through preparing offline work: choose a time period, pick projects and hardware
 * collections, choose sensors, go through a checklist, then sync data down. All five steps share
 * one GoOfflineFlowModel, which carries the period bounds, the selected collections and the
 * selected sensors from page to page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Offline;
using ElneRa.WinUI.Views.Project;

namespace ElneRa.WinUI.Flows;

public class GoOfflineFlowModel
{
    public DateTimeOffset? PeriodFrom { get; set; }
    public DateTimeOffset? PeriodTo { get; set; }
    public ICollection<TreeNodeReadDto>? SelectedHardwareCollections { get; set; }
    public ICollection<TreeNodeReadDto>? SelectedProjectCollections { get; set; }
    /// <summary>
    /// Starts as an empty collection instead of null, so sensors can be added without creating it
    /// first, though the nullable type still allows null to be assigned later.
    /// </summary>
    public ObservableCollection<SensorAndCalibration>? SelectedSensors { get; set; } = [];
}

public class GoOfflineFlow : PageFlow<GoOfflineFlowModel>
{
    public GoOfflineFlow(GoOfflineFlowModel flowModel, Action<GoOfflineFlowModel>? onCompleted = null)
        : base(flowModel, onCompleted)
    {
        Steps =
        [
            new FlowStep<SelectPeriodPage, SelectPeriodViewModel>(
                getConfigureCanGoNext: () => FlowModel, // data is required to continue
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<SelectProjectPage, SelectProjectViewModel>(
                configureModel: model =>
                {
                    // allow multiple selection for projects and collections.
                    model.CanSelectMultiple = true;
                },
                onFinished: model =>
                {
                    // The project page keeps its selections in its own view model. They reach the
                    // flow model only when that step finishes, so the later sensor, checklist and
                    // sync steps read them from FlowModel.
                    FlowModel.SelectedProjectCollections = model.SelectedProjectCollections;
                    FlowModel.SelectedHardwareCollections = model.SelectedHardwareCollections;
                },
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<SelectSensorsPage, SelectSensorsViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<ChecklistPage, ChecklistViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<SyncDownPage, SyncDownViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),
        ];
    }
}
