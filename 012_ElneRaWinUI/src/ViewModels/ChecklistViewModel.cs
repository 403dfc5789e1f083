/*
 * Backs a checklist step: it formats localized texts from a date period and the sensors and
 * hardware collections chosen for the step, and lets the user move on only after the "all checked"
 * flag is set. Any property change re-queries GoNextCommand's CanExecute, so the button follows
 * AllIsChecked without extra wiring.
 */
namespace ElneRa.WinUI.ViewModels;

using System.Collections.ObjectModel;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.WinUI.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Helpers;

public partial class ChecklistViewModel : ObservableObject
{
    [ObservableProperty] private bool allIsChecked;
    /// <summary>
    /// Setting either date raises a change for PeriodCheckText, so the bound period text is
    /// formatted again.
    /// </summary>
    [ObservableProperty][NotifyPropertyChangedFor(nameof(PeriodCheckText))] private DateTimeOffset? periodFrom;
    [ObservableProperty][NotifyPropertyChangedFor(nameof(PeriodCheckText))] private DateTimeOffset? periodTo;
    public ObservableCollection<SensorAndCalibration> SelectedSensors { get; set; } = [];

    /// <summary>
    /// The generated setter raises the notification only when a new collection is assigned, so the
    /// bolt count text refreshes on assignment.
    /// </summary>
    [ObservableProperty][NotifyPropertyChangedFor(nameof(StepBoltConnectionsDescription))] private ICollection<TreeNodeReadDto> selectedHardwareCollections = [];

    [ObservableProperty] private ICollection<TreeNodeReadDto> selectedProjectCollections = [];

    public string StepSensorsDescription
    {
        // The count is read on each get; for example, three selected sensors put 3 into the
        // localized placeholder.
        get => string.Format(Strings.offline_checklist_sensors_check, SelectedSensors.Count);
    }

    public string StepBoltConnectionsDescription
    {
        get => string.Format(Strings.offline_checklist_bolt_connection_check, SelectedHardwareCollections.Count);
    }

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();


        AppControl.HideLoading();
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs args)
    {
        base.OnPropertyChanged(args);
        // This runs for every property, whatever its name, so GoNext becomes enabled as soon as
        // AllIsChecked turns true.
        GoNextCommand.NotifyCanExecuteChanged();
    }

    public string PeriodCheckText
    {
        // Both dates are nullable and are passed to ConvertToDisplayDate as they are.
        get => string.Format(Strings.offline_checklist_period_check,
            DateTimeHelpers.ConvertToDisplayDate(PeriodFrom),
            DateTimeHelpers.ConvertToDisplayDate(PeriodTo));
    }

    private bool ModelIsValid()
    {
        // Only the checklist flag gates navigation; the period and the selections take no part.
        return AllIsChecked;
    }

    [RelayCommand(CanExecute = nameof(ModelIsValid))]
    private void GoNext()
    {
        FlowManager.Instance.NextStep();
    }
}
