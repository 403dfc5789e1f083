/*
 * Drives the assignment of bolts to one hardware group. It loads the group's bolts and connection
 * constraints, works out which assignment indexes are still free, and turns each scanned or
 * preselected bolt into a loop sub-flow. A flow entry calls ResetForNewFlowEntry and then
 * InitializeAsync, and scans are ignored until initialization succeeds. Scanned tags and
 * preselected bolts reach StartSubFlow, which first asks for a bolt number when more than one
 * index is free. When a sub-flow returns, its bolt is merged into BoltsInGroup and the free
 * indexes are recomputed for the next scan.
 */
using ElneRa.WinUI.Flows;
using ElneRa.WinUI.Views.Shared;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.Extensions;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Http.Structure;

namespace ElneRa.WinUI.ViewModels;

public partial class AssignBoltViewModel : ObservableObject, IFlowStateReset
{
    /// <summary>
    /// Session from the last ResetForNewFlowEntry, compared by reference so that re-entering the
    /// same session keeps the state already loaded.
    /// </summary>
    private object? _activeFlowSession;

    [ObservableProperty]
    public partial string? BoltId { get; set; }

    [ObservableProperty]
    public partial string? BoltTag { get; set; }

    [ObservableProperty]
    public partial string? ProjectName { get; set; }

    [ObservableProperty]
    public partial string? ProjectId { get; set; }

    [ObservableProperty]
    public partial string? HardwareGroupName { get; set; }

    [ObservableProperty]
    public partial string? HardwareGroupId { get; set; }

    /// <summary>
    /// When this is zero or negative after loading, GetBoltConnection fills it from the
    /// constraints' ExpectedNumberOfBolts.
    /// </summary>
    [ObservableProperty]
    public partial int BoltCountTarget { get; set; }

    [ObservableProperty]
    public partial List<BoltReadDto>? FlowActivities { get; set; }

    [ObservableProperty]
    public partial BoltConstraintsDto? GroupConstraints { get; set; }

    [ObservableProperty]
    public partial ICollection<BoltReadDto>? BoltsInGroup { get; set; }

    [ObservableProperty]
    public partial int BoltsInGroupCount { get; set; }

    [ObservableProperty]
    public partial ICollection<BoltReadDto>? BoltsInGroupList { get; set; }

    /// <summary>
    /// Free indexes in the group, recomputed by UpdateBoltTargets after loading and after each
    /// returned sub-flow; more than one of them makes StartSubFlow ask for a bolt number.
    /// </summary>
    [ObservableProperty]
    public partial IEnumerable<int>? BoltIndexTargets { get; set; }

    [ObservableProperty]
    public partial IEnumerable<int>? BoltNumberTargets { get; set; }

    /// <summary>
    /// Zero-based index; OnSelectedBoltIndexChanged keeps SelectedBoltNumber at this value plus
    /// one.
    /// </summary>
    [ObservableProperty]
    public partial int SelectedBoltIndex { get; set; }

    /// <summary>
    /// When true, UpdateBoltTargets keeps the current index while it is still free, and
    /// StartSubFlow never shows the number dialog.
    /// </summary>
    [ObservableProperty]
    public partial bool HasPreselectedBoltIndex { get; set; }

    [ObservableProperty]
    public partial int SelectedBoltNumber { get; set; }

    [ObservableProperty]
    public partial bool ShowSelectBoltNumberDialog { get; set; }

    [ObservableProperty]
    public partial string? BoltCollectionBreadcrumbs { get; set; }

    [ObservableProperty]
    public partial bool ViewAllBolts { get; set; }

    [ObservableProperty]
    public partial bool IsInitialized { get; set; }

    public void ResetForNewFlowEntry(object flowSession)
    {
        if (_activeFlowSession == flowSession)
        {
            return;
        }

        _activeFlowSession = flowSession;
        // The merge before this skips the flow model's nulls, so the bolt is taken from it here:
        // a new session starts with the bolt its caller gives, never one left from an earlier one.
        var flowModel = flowSession as AssignBoltFlowModel;
        BoltId = flowModel?.BoltId;
        BoltTag = flowModel?.BoltTag;
        // Clearing the constraints makes GetBoltConnection fetch them again, and resetting
        // IsInitialized lets InitializeAsync run again for the new session.
        GroupConstraints = null;
        BoltsInGroup = new List<BoltReadDto>();
        BoltsInGroupCount = 0;
        BoltsInGroupList = new List<BoltReadDto>();
        BoltIndexTargets = Array.Empty<int>();
        BoltNumberTargets = Array.Empty<int>();
        SelectedBoltNumber = 0;
        BoltCollectionBreadcrumbs = null;
        ViewAllBolts = false;
        ShowSelectBoltNumberDialog = false;
        IsInitialized = false;
    }

    /// <summary>
    /// Fetches every bolt of the group in a single page (offset 0, size int.MaxValue). An empty
    /// result or a missing connection returns without setting IsInitialized, so a later call
    /// retries. The loading overlay is hidden in finally, even when a call throws.
    /// </summary>
    public async Task InitializeAsync()
    {
        if (IsInitialized)
            return;

        await AppControl.ShowLoadingAsync();
        try
        {
            var organizationId = TenantContext.Instance.CurrentOrganization.Id;
            var boltPage = await DataContext.Instance.TaggedHardwareApi()
                .GetBoltsOfBoltConnectionV2Async(HardwareGroupId, organizationId,
                    null, null, null, null, null, null, null, null, null,
                    null, null, null, null, null, null, null, null, null,
                    0, int.MaxValue, false);
            if (boltPage?.Items == null)
                return;

            BoltsInGroup = new List<BoltReadDto>(boltPage.Items.OrderByIndex());
            BoltsInGroupCount = BoltsInGroup.Count;
            UpdateBoltTargets(BoltsInGroup);
            // Targets are computed before the connection is checked. A missing connection shows a
            // toast and skips the preselected bolt.
            if (!await GetBoltConnection())
                return;
            IsInitialized = true;

            // Runs only after IsInitialized is true, because StartSubFlow returns early otherwise.
            await ContinueWithPreselectedBoltAsync();
        }
        finally
        {
            AppControl.HideLoading();
        }
    }

    /// <summary>
    /// Fetches the connection once per session and returns true at once when constraints are
    /// already set. A path such as "A:B" becomes the breadcrumb "A / B".
    /// </summary>
    private async Task<bool> GetBoltConnection()
    {
        if (GroupConstraints is null)
        {
            var boltConnectionDto = await DataContext.Instance.CachedStructureApi(null, HttpStatusCode.NotFound)
                .GetBoltConnectionV2Async(HardwareGroupId, TenantContext.Instance.CurrentOrganization.Id);
            if (boltConnectionDto is null)
            {
                AppControl.SetToast(Strings.common_bolt_connection, Strings.common_not_found,
                    InfoBarSeverity.Error);
                return false;
            }

            GroupConstraints = boltConnectionDto.BoltConstraints;
            BoltCollectionBreadcrumbs = boltConnectionDto.DirectoryPosition?.NamePath?.Replace(":", " / ");
            // For example, a target of 0 and an ExpectedNumberOfBolts of 12 gives 12; missing
            // constraints give 0.
            if (BoltCountTarget <= 0)
                BoltCountTarget = GroupConstraints?.ExpectedNumberOfBolts ?? 0;
        }

        return true;
    }

    [RelayCommand]
    private async Task BoltTagScanned(string tag)
    {
        // While the number dialog is open, scans are dropped so the bolt waiting for a number is
        // not replaced.
        if (!IsInitialized || ShowSelectBoltNumberDialog)
            return;

        await UseBoltTagAsync(tag);
    }

    /// <summary>
    /// A tag takes precedence over an id. For an id with no bolt returned, the sub-flow still
    /// starts with just BoltId.
    /// </summary>
    private async Task ContinueWithPreselectedBoltAsync()
    {
        if (string.IsNullOrWhiteSpace(BoltId) && string.IsNullOrWhiteSpace(BoltTag))
            return;

        if (!string.IsNullOrWhiteSpace(BoltTag))
        {
            await UseBoltTagAsync(BoltTag);
            return;
        }

        var existingBolt = await DataContext.Instance.TaggedHardwareApi(HttpStatusCode.NotFound, HttpStatusCode.NoContent)
            .GetBoltV2Async(BoltId!, TenantContext.Instance.CurrentOrganization.Id, null, false);
        if (existingBolt is not null)
            UseBolt(existingBolt);
        else
            StartSubFlow();
    }

    /// <summary>
    /// A tag that belongs to another kind of hardware, or to an archived bolt, gives an error
    /// toast. A tag with no bolt item does nothing.
    /// </summary>
    private async Task UseBoltTagAsync(string tag)
    {
        var tagged = await DataContext.Instance.GetTaggedHardwareByTagAsync(tag, true, true);
        if (tagged.HasUnexpectedKind(TaggedHardwareKind.Bolt))
        {
            AppControl.SetToast(Strings.common_tracability_tag, tagged.ToTagBelongsToMessage(), InfoBarSeverity.Error);
            return;
        }

        var existingBolt = tagged.GetItem<BoltReadDto>();
        if (existingBolt is not null)
        {
            if (!existingBolt.ArchivedAt.HasValue)
                UseBolt(existingBolt);
            else
                AppControl.SetToast(Strings.common_tracability_tag,
                    Strings.tag_lookup_archived_bolt_warning, InfoBarSeverity.Error);
        }
    }

    private void UseBolt(BoltReadDto existingBolt)
    {
        BoltId = existingBolt.Id;
        // Keeps the earlier tag when the bolt has no current tag.
        BoltTag = existingBolt.CurrentTag?.TagId ?? BoltTag;
        // A bolt already assigned to a connection needs the dialog's callback before the sub-flow
        // starts.
        if (existingBolt.Assignment is not null && existingBolt.Assignment.BoltConnection is not null)
        {
            AppControl.ShowDialog(
                Strings.assign_bolt_flow_already_assigned,
                () => { StartSubFlow(); });
        }
        else
        {
            StartSubFlow();
        }
    }

    /// <summary>
    /// Converts the chosen one-based number to an index, so number 3 gives index 2. Passing true
    /// skips the free-index count so the dialog does not reopen.
    /// </summary>
    public void DialogPromptBoltNumberSelected(int boltNumber)
    {
        ShowSelectBoltNumberDialog = false;
        SelectedBoltIndex = boltNumber - 1;
        StartSubFlow(true);
    }

    [RelayCommand]
    private void DialogPromptBoltNumberSelectionCanceled()
    {
        ShowSelectBoltNumberDialog = false;
    }

    private void StartSubFlow(bool ignoreAmountOfIndexTargets = false)
    {
        if (!IsInitialized)
            return;

        // For example, free indexes {4, 7} without a preselected index show the dialog, and the
        // bolt stays in BoltId until a number is chosen.
        if (!ignoreAmountOfIndexTargets && !HasPreselectedBoltIndex && BoltIndexTargets!.Count() > 1)
        {
            ShowSelectBoltNumberDialog = true;
            return;
        }

        // The model copies BoltId before it is cleared, so the loop gets this bolt and the next
        // scan starts empty.
        var flowModel = CreateAssignmentLoopFlowModel();
        ClearSelectedBoltForNextScan();
        FlowManager.Instance.StartFlow(new AssignBoltLoopFlow(flowModel, returnFlowModel =>
        {
            AddRecentFlowActivity(returnFlowModel.BoltObject);
            RefreshAssignedBoltTargets(returnFlowModel.BoltObject);
        }));
    }

    private AssignBoltFlowModel CreateAssignmentLoopFlowModel()
    {
        return new AssignBoltFlowModel
        {
            HardwareGroupId = HardwareGroupId,
            BoltId = BoltId,
            SelectedBoltIndex = SelectedBoltIndex
        };
    }

    private void ClearSelectedBoltForNextScan()
    {
        BoltId = null;
        BoltTag = null;
    }

    private void AddRecentFlowActivity(BoltReadDto bolt)
    {
        var activities = FlowActivities ?? new List<BoltReadDto>();
        // Builds a new list instead of adding to the old one, so the setter receives a different
        // instance and raises its change notification.
        FlowActivities = [.. activities, bolt.ToActivitySummary()];
    }

    private void RefreshAssignedBoltTargets(BoltReadDto? assignedBolt)
    {
        if (assignedBolt == null)
            return;

        var existingBolts = BoltsInGroup ?? Enumerable.Empty<BoltReadDto>();
        // Replaces any entry with the same Id by the returned bolt's summary. It then sorts by
        // assignment index, with unassigned bolts (int.MaxValue) last.
        BoltsInGroup = existingBolts
            .Where(b => b.Id != assignedBolt.Id)
            .Append(assignedBolt.ToActivitySummary())
            .OrderBy(b => b.Assignment?.Index ?? int.MaxValue)
            .ToList();
        BoltsInGroupCount = BoltsInGroup.Count;
        UpdateBoltTargets(BoltsInGroup);
    }

    private void UpdateBoltTargets(IEnumerable<BoltReadDto> bolts)
    {
        var availableIndexes = bolts.FindAvailableIndexes().ToArray();
        var selectedBoltIndex = SelectedBoltIndex;

        BoltIndexTargets = availableIndexes;
        BoltNumberTargets = availableIndexes.ConvertIndexesToNumbers().ToArray();
        // With free indexes {0, 2, 5}, a preselected 2 stays 2. Without a preselection, or when 2
        // is taken, the index becomes 5, the last free one. No free index gives 0.
        SelectedBoltIndex = HasPreselectedBoltIndex && availableIndexes.Contains(selectedBoltIndex)
            ? selectedBoltIndex
            : availableIndexes.LastOrDefault();
        // Set directly because the change handler does not run when the index keeps its value.
        SelectedBoltNumber = SelectedBoltIndex + 1;
    }

    [RelayCommand]
    private void ViewAll()
    {
        ViewAllBolts = !ViewAllBolts;
    }

    [RelayCommand]
    private void Abort()
    {
        // Navigates only after this confirmation, passing promptForCancelFlow false since the user
        // has just confirmed here.
        AppControl.ShowDialog(Strings.assign_bolt_flow_confirm_end,
            () =>
            {
                AppControl.NavigateToDashboardPage(promptForCancelFlow: false);
                AppControl.SetToast(Strings.common_bolt, Strings.assign_bolt_flow_ended);
            });
    }

    partial void OnSelectedBoltIndexChanged(int value)
    {
        // Keeps the number one above the index, so index 0 shows as number 1.
        SelectedBoltNumber = value + 1;
    }
}
