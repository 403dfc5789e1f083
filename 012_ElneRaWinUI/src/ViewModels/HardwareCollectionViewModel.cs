/*
 * View model for a screen showing one bolt connection, its bolts and bolt details over a date
 * range. InitializeAsync loads the connection and its bolts, fills Bolts and GroupConstraints, and
 * sets the start date from the earliest measurement before calling OnDatesChanged to fetch
 * BoltDetails. Editing either date calls OnDatesChanged again. Selecting a bolt or toggling
 * CanExecuteBoltActions recomputes the derived flags and re-evaluates the four bolt commands.
 * These commands start flows through FlowManager, or call the unassign API after a confirmation
 * dialog and reload with InitializeAsync on success.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.Extensions;
using BRALEREX.ElneRa.Http.Structure;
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

namespace ElneRa.WinUI.ViewModels
{
    public partial class HardwareCollectionViewModel : ObservableObject
    {
        /// <summary>
        /// Setting this runs OnSelectedBoltChanged, which raises change events for every flag
        /// derived from it and refreshes the commands' CanExecute.
        /// </summary>
        [ObservableProperty]
        public partial BoltReadDto? SelectedBolt { get; set; }

        public bool HasSelectedBolt => SelectedBolt is not null;

        /// <summary>
        /// A selected entry whose Id is null or whitespace is not a real bolt, so HasSelectedBolt
        /// can be true while this is false.
        /// </summary>
        public bool SelectedBoltHasRealBolt => !string.IsNullOrWhiteSpace(SelectedBolt?.Id);

        /// <summary>
        /// Assigned requires a real Id and a non-blank BoltConnection on the assignment; a null
        /// Assignment counts as unassigned.
        /// </summary>
        public bool SelectedBoltIsAssigned =>
            SelectedBoltHasRealBolt &&
            !string.IsNullOrWhiteSpace(SelectedBolt?.Assignment?.BoltConnection);

        /// <summary>
        /// Unlike measuring, assigning does not require a real Id, so an entry without an Id can
        /// still be assigned.
        /// </summary>
        public bool CanAssignSelectedBolt =>
            CanExecuteBoltActions &&
            HasSelectedBolt &&
            !SelectedBoltIsAssigned;

        /// <summary>
        /// SelectedBoltIsAssigned implies SelectedBolt is non-null, which the Measure command
        /// relies on when it reads SelectedBolt without a null check.
        /// </summary>
        public bool CanMeasureSelectedBolt =>
            CanExecuteBoltActions &&
            SelectedBoltIsAssigned;

        public bool CanReplaceOrUnassignSelectedBolt =>
            CanExecuteBoltActions &&
            SelectedBoltIsAssigned;

        /// <summary>
        /// Must be set before InitializeAsync, because every API call in this class uses it.
        /// </summary>
        [ObservableProperty]
        public partial string HardwareCollectionId { get; set; }

        [ObservableProperty]
        public partial ICollection<BoltReadDto> Bolts { get; set; }

        [ObservableProperty]
        public partial BoltConnectionReadDto HardwareCollection { get; set; }

        [ObservableProperty]
        public partial BoltConstraintsDto GroupConstraints { get; set; }

        [ObservableProperty]
        public partial BoltConnectionBoltDetailsDto BoltDetails { get; set; }

        /// <summary>
        /// Set by InitializeAsync from the earliest measurement; any change re-queries BoltDetails.
        /// </summary>
        [ObservableProperty]
        public partial DateTimeOffset? CharacteristicPretensionFromDate { get; set; }

        /// <summary>
        /// Defaults to today's local date at midnight, so the first range ends today.
        /// </summary>
        [ObservableProperty]
        public partial DateTimeOffset? CharacteristicPretensionToDate { get; set; } = DateTimeOffset.Now.Date;

        /// <summary>
        /// Changing this runs OnCanExecuteBoltActionsChanged, which re-evaluates all four bolt
        /// commands.
        /// </summary>
        [ObservableProperty]
        public partial bool CanExecuteBoltActions { get; set; } = true;

        [ObservableProperty]
        public partial bool ShowBoltConnectionDetails { get; set; } = true;

        /// <summary>
        /// Controls only whether InitializeAsync shows and hides the overlay; OnDatesChanged shows
        /// it regardless.
        /// </summary>
        [ObservableProperty]
        public partial bool ShowLoading { get; set; } = true;

        [ObservableProperty]
        public partial bool BoltDisplayShowAltBackground { get; set; }

        /// <summary>
        /// When null, GoBack falls back to AppControl.GoBack.
        /// </summary>
        public Action? GoBackAction { get; set; }

        /// <summary>
        /// Invoked only after a successful load, not when the connection or bolt list is missing.
        /// </summary>
        public Action? OnInitializedAction { get; set; }

        public async Task InitializeAsync()
        {
            if (ShowLoading)
            {
                await AppControl.ShowLoadingAsync();
            }

            // Make api calls
            HardwareCollection = await DataContext.Instance
                .StructureApi()
                .GetBoltConnectionV2Async(
                    HardwareCollectionId,
                    TenantContext.Instance.CurrentOrganization.Id
                );

            var response = await DataContext.Instance
                .TaggedHardwareApi()
                .GetBoltsOfBoltConnectionV2Async(
                    HardwareCollectionId,
                    TenantContext.Instance.CurrentOrganization.Id,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    0,
                    int.MaxValue,
                    true
                );

            // On failure, a toast is shown and the method returns early, so the date range,
            // BoltDetails and OnInitializedAction are skipped. HardwareCollection may already have
            // been overwritten with null.
            if (HardwareCollection == null || response?.Items == null)
            {
                AppControl.SetToast(
                    Strings.common_bolt_connection,
                    Strings.common_not_found,
                    InfoBarSeverity.Error
                );

                if (ShowLoading)
                {
                    AppControl.HideLoading();
                }

                return;
            }

            // The same ordered list feeds both Bolts and the measurement scan below.
            var bolts = response.Items.OrderByIndex();

            GroupConstraints = HardwareCollection.BoltConstraints;
            Bolts = bolts.GetFullList(GroupConstraints?.ExpectedNumberOfBolts);

            // The empty case gets its own empty array so the Length check below can guard Min,
            // which throws on an empty sequence.
            var allMeasurements = bolts.Count == 0
                ? Array.Empty<MeasurementRecordReadDto>()
                : bolts.SelectMany(x => x.MeasurementHistory).ToArray();

            // Calculate the date and time of when the first Bolt was measured, which will be used as the initial start of the Date Range
            CharacteristicPretensionFromDate = allMeasurements.Length == 0 ? DateTimeOffset.Now.Date : allMeasurements.Min(x => x.MeasuredAt).Date;

            // Setting the From date only triggers its change handler when the value actually
            // differs, so this explicit call makes sure details load even when the date is
            // unchanged.
            await OnDatesChanged();

            if (ShowLoading)
            {
                AppControl.HideLoading();
            }

            OnInitializedAction?.Invoke();
        }

        /// <summary>
        /// Loads BoltDetails for the current date range. It always shows the overlay itself and
        /// hides it when the request completes.
        /// </summary>
        public async Task OnDatesChanged()
        {
            await AppControl.ShowLoadingAsync();
            // The two dates are normalised into an ordered range. For example, From 10 Mar and To
            // 5 Mar give from 5 Mar and to 10 Mar. If either date is null, the two swap slots:
            // From null with To 5 Mar gives from 5 Mar and to null.
            var from = (
                CharacteristicPretensionFromDate is not null &&
                CharacteristicPretensionToDate is not null &&
                CharacteristicPretensionFromDate <= CharacteristicPretensionToDate
            ) ? CharacteristicPretensionFromDate : CharacteristicPretensionToDate;
            var to = (
                CharacteristicPretensionToDate is not null &&
                CharacteristicPretensionFromDate is not null &&
                CharacteristicPretensionToDate >= CharacteristicPretensionFromDate
            ) ? CharacteristicPretensionToDate : CharacteristicPretensionFromDate;

            // The upper bound is moved one day past the later date, so measurements taken during
            // that day fall inside the range when the dates are midnight values.
            BoltDetails = await DataContext.Instance
                .TaggedHardwareApi()
                .GetBoltConnectionBoltDetailsV2Async(
                    HardwareCollectionId,
                    TenantContext.Instance.CurrentOrganization.Id,
                    from,
                    to?.AddDays(1)
                );
            AppControl.HideLoading();
        }

        /// <summary>
        /// Routes through the SelectedBolt setter so the change handler refreshes the flags and
        /// commands.
        /// </summary>
        public void BoltSelected(BoltReadDto bolt)
        {
            SelectedBolt = bolt;
        }

        [RelayCommand(CanExecute = nameof(CanAssignSelectedBoltAction))]
        private void AssignSelectedBolt()
        {
            var flowManager = FlowManager.Instance;
            // SelectedBoltIndex falls back to 0 when the bolt has no assignment index, yet
            // HasPreselectedBoltIndex is always true.
            flowManager.StartFlow(new Flows.AssignBoltFlow(new Flows.AssignBoltFlowModel
            {
                HardwareGroupId = HardwareCollectionId,
                HardwareGroupName = HardwareCollection?.Name,
                BoltCountTarget = GroupConstraints?.ExpectedNumberOfBolts ?? 0,
                SelectedBoltIndex = SelectedBolt?.Assignment?.Index ?? 0,
                HasPreselectedBoltIndex = true,
            }));
        }

        [RelayCommand(CanExecute = nameof(CanMeasureSelectedBoltAction))]
        private void MeasureSelectedBolt()
        {
            var flowManager = FlowManager.Instance;
            flowManager.StartFlow(new Flows.MeasureBoltFlow(new Flows.MeasureBoltFlowModel
            {
                BoltId = SelectedBolt.Id,
                ScannedTag = SelectedBolt.CurrentTag?.TagId,
                BoltObject = SelectedBolt
            }));
        }

        [RelayCommand(CanExecute = nameof(CanReplaceOrUnassignSelectedBoltAction))]
        private void ReplaceTagOfSelectedBolt()
        {
            var flowManager = FlowManager.Instance;
            // The connection id comes from the bolt's own assignment, not from
            // HardwareCollectionId.
            flowManager.StartFlow(new Flows.ReplaceTagFlow(new Flows.ReplaceTagFlowModel
            {
                BoltId = SelectedBolt.Id,
                CurrentTag = SelectedBolt.CurrentTag?.TagId,
                HardwareCollectionId = SelectedBolt.Assignment.BoltConnection,
            }));
        }

        [RelayCommand(CanExecute = nameof(CanReplaceOrUnassignSelectedBoltAction))]
        private void UnassignSelectedBolt()
        {
            // The first callback runs on confirmation and the second on cancel; only confirmation
            // calls the API.
            AppControl.ShowDialog(
                Strings.unassign_bolt_confirm,
                async () =>
                {
                    await AppControl.ShowLoadingAsync();
                    var bolt = await DataContext.Instance
                        .TaggedHardwareApi(
                            HttpStatusCode.NotFound,
                            HttpStatusCode.NoContent
                        )
                        .UnassignBoltV2Async(
                            SelectedBolt.Id,
                            TenantContext.Instance.CurrentOrganization.Id
                        );
                    AppControl.HideLoading();

                    // A null result is reported as a failure. On success the whole screen reloads
                    // through InitializeAsync, which honours ShowLoading.
                    if (bolt is not null)
                    {
                        AppControl.SetToast(Strings.common_bolt, Strings.unassign_bolt_success, InfoBarSeverity.Success);
                        await InitializeAsync();
                    }
                    else
                    {
                        AppControl.SetToast(Strings.common_bolt, Strings.unassign_bolt_fail, InfoBarSeverity.Error);
                    }
                },
                () =>
                {
                    AppControl.SetToast(Strings.common_bolt, Strings.unassign_bolt_canceled, InfoBarSeverity.Warning);
                }
            );
        }

        [RelayCommand]
        private void GoBack()
        {
            if (GoBackAction != null)
            {
                GoBackAction();
            }
            else
            {
                AppControl.GoBack();
            }
        }

        partial void OnSelectedBoltChanged(BoltReadDto? value)
        {
            NotifySelectedBoltStateChanged();
        }

        /// <summary>
        /// Every date edit triggers a new details request; these handlers are async void, so the
        /// property setter does not wait for the request.
        /// </summary>
        async partial void OnCharacteristicPretensionFromDateChanged(DateTimeOffset? value)
        {
            await OnDatesChanged();
        }

        async partial void OnCharacteristicPretensionToDateChanged(DateTimeOffset? value)
        {
            await OnDatesChanged();
        }

        partial void OnCanExecuteBoltActionsChanged(bool value)
        {
            NotifySelectedBoltStateChanged();
        }

        /// <summary>
        /// The derived flags have no backing fields, so their change events must be raised here by
        /// hand, and each command re-queries its CanExecute method.
        /// </summary>
        private void NotifySelectedBoltStateChanged()
        {
            OnPropertyChanged(nameof(HasSelectedBolt));
            OnPropertyChanged(nameof(SelectedBoltHasRealBolt));
            OnPropertyChanged(nameof(SelectedBoltIsAssigned));
            OnPropertyChanged(nameof(CanAssignSelectedBolt));
            OnPropertyChanged(nameof(CanMeasureSelectedBolt));
            OnPropertyChanged(nameof(CanReplaceOrUnassignSelectedBolt));

            AssignSelectedBoltCommand.NotifyCanExecuteChanged();
            MeasureSelectedBoltCommand.NotifyCanExecuteChanged();
            ReplaceTagOfSelectedBoltCommand.NotifyCanExecuteChanged();
            UnassignSelectedBoltCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// CanExecute target for AssignSelectedBoltCommand.
        /// </summary>
        private bool CanAssignSelectedBoltAction()
        {
            return CanAssignSelectedBolt;
        }

        private bool CanMeasureSelectedBoltAction()
        {
            return CanMeasureSelectedBolt;
        }

        /// <summary>
        /// Shared CanExecute target for both the replace-tag and unassign commands.
        /// </summary>
        private bool CanReplaceOrUnassignSelectedBoltAction()
        {
            return CanReplaceOrUnassignSelectedBolt;
        }
    }
}
