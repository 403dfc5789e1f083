/*
 * View model for the bolt-assignment completion step: InitializeAsync clears earlier state and
 * shows a loading indicator while Save sends the bolt, connection and index to the tagged-hardware
 * API, hiding it even if the call throws. A null reply sets SaveFailed; otherwise the flow
 * advances and a success toast appears. Abort returns to the dashboard with an informational
 * toast.
 */
using System.Threading.Tasks;
using ElneRa.WinUI.Views.Shared;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

public partial class AssignBoltCompleteViewModel : ObservableObject
{
    [ObservableProperty]
    private string _boltId;

    [ObservableProperty]
    private int _selectedBoltIndex;

    [ObservableProperty]
    private string _hardwareGroupId;

    [ObservableProperty]
    private BoltReadDto _boltObject;

    [ObservableProperty]
    private bool _saveFailed;

    public async Task InitializeAsync()
    {
        // Reset so that a repeated initialization does not show the previous attempt's outcome.
        SaveFailed = false;
        BoltObject = null;

        await AppControl.ShowLoadingAsync();
        try
        {
            await Save();
        }
        finally
        {
            AppControl.HideLoading();
        }

        // Only a null result counts as failure here; an exception from Save skips this block and
        // propagates once loading is hidden.
        if (!SaveFailed)
        {

            // For test, delay on the completion page
            await AutomationTestHooks.DelayOnCompletionPageAsync();

            // Update flow manager
            FlowManager.Instance.NextStep();

            AppControl.SetToast(Strings.common_bolt, Strings.bolt_assignment_complete_description, Microsoft.UI.Xaml.Controls.InfoBarSeverity.Success);
        }
    }

    async Task Save()
    {
        var dto = new AssignDto
        {
            BoltConnectionId = HardwareGroupId,
            Index = SelectedBoltIndex,
        };

        BoltReadDto result = await DataContext.Instance.TaggedHardwareApi().AssignBoltToBoltConnectionV2Async(BoltId, TenantContext.Instance.CurrentOrganization.Id, dto);
        SaveFailed = result == null;

        BoltObject = result;

        if (!SaveFailed)
        {
            // When the bolt has no current tag, null is written as the context value.
            AutomationTestHooks.WriteContextValue("assignedBoltTag", result.CurrentTag?.TagId);
        }
    }

    [RelayCommand]
    void Abort()
    {
        AppControl.NavigateTo<DashboardPage>();
        AppControl.SetToast(Strings.common_bolt, Strings.bolt_assignment_fail_description, Microsoft.UI.Xaml.Controls.InfoBarSeverity.Informational);
    }
}
