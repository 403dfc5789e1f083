/*
 * Holds a from/to period for a step and checks that the end date lies no more than MaxDays days
 * after today. An automation hook can set the end date from the start date. GoNext is enabled only
 * for a valid period, and every property change makes the command re-check that.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels;

public partial class SelectPeriodViewModel : ObservableObject
{
    [ObservableProperty]
    private DateTimeOffset? periodFrom;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsWithinMaxDays))]
    private DateTimeOffset? periodTo;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PeriodTooLongDescription))]
    private int maxDays = 28;

    /// <summary>
    /// The limit counts from today's midnight, not from PeriodFrom. With MaxDays 28, a PeriodTo
    /// later than midnight on day 28 is outside.
    /// </summary>
    public bool IsWithinMaxDays => PeriodTo.HasValue && PeriodTo.Value <= DateTime.Today.AddDays(MaxDays);

    public string PeriodTooLongDescription => string.Format(Strings.offline_mode_flow_select_period_too_long, MaxDays);

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        ApplyAutomationPeriodOverride();
        AppControl.HideLoading();
    }

    private void ApplyAutomationPeriodOverride()
    {
        // The override applies only when the hook returns a day count and PeriodFrom is already
        // set. For example, a start date plus 7 gives an end date seven days later at midnight.
        var periodDays = AutomationTestHooks.GetGoOfflinePeriodDays();
        if (periodDays == null || PeriodFrom == null)
        {
            return;
        }

        PeriodTo = PeriodFrom.Value.Date.AddDays(periodDays.Value);
    }

    private bool ModelIsValid()
    {
        // Both ends are required before the range rule is checked.
        if (PeriodFrom == null || PeriodTo == null)
        {
            return false;
        }
        return IsWithinMaxDays;
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs args)
    {
        base.OnPropertyChanged(args);
        // PeriodFrom and PeriodTo carry no command notification of their own, so this re-check
        // after every change is what enables or disables GoNext.
        GoNextCommand.NotifyCanExecuteChanged();
    }

    [RelayCommand(CanExecute = nameof(ModelIsValid))]
    private void GoNext()
    {
        FlowManager.Instance.NextStep();
    }
}
