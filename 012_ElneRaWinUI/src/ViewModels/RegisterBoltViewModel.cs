/*
 * Backs a bolt registration screen. Scanning a tag looks up the hardware and rejects tags of
 * another kind or archived bolts. For an existing bolt it reloads the details for the current
 * organization, then decides whether a registration flow may start. Once the flow starts, each
 * result it returns is added to FlowActivities as a summary, so the list grows as the loop
 * repeats. Abort asks for confirmation before going to the dashboard.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using ElneRa.WinUI.Flows;
using ElneRa.WinUI.Views.Shared;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels
{
    public partial class RegisterBoltViewModel : ObservableObject
    {
        [ObservableProperty] private BoltDiameter boltSize;
        [ObservableProperty] private IEnumerable<ListValueItem> boltSizes;
        [ObservableProperty] private double threadedLength;
        [ObservableProperty] private Material steelGrade;
        [ObservableProperty] private IEnumerable<ListValueItem> steelGrades;
        [ObservableProperty] private BoltType boltType;
        [ObservableProperty] private IEnumerable<ListValueItem> boltTypes;
        [ObservableProperty] private double calculatedApxTotalLength;
        [ObservableProperty] private CalibrationViewModel calibration;
        [ObservableProperty] private MultiMaxSettingsViewModel settings;
        [ObservableProperty] private string productionBatch;
        [ObservableProperty] private string boltTag;
        [ObservableProperty] private List<BoltReadDto> flowActivities;

        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();

            AppControl.HideLoading();
        }

        [RelayCommand]
        private async Task BoltTagScanned(string tag)
        {
            var lookup = await DataContext.Instance.GetTaggedHardwareByTagAsync(tag, true, false);
            // When the lookup reports a kind other than Bolt, an error toast is shown and the
            // method returns before BoltTag is set.
            if (lookup.HasUnexpectedKind(TaggedHardwareKind.Bolt))
            {
                AppControl.SetToast(Strings.common_tracability_tag, lookup.ToTagBelongsToMessage(), InfoBarSeverity.Error);
                return;
            }

            // When no bolt comes back, the archived and reference checks are skipped and
            // canAssociateBolt stays true, so the flow starts for a tag that has no bolt yet.
            var taggedHardware = lookup.GetItem<BoltReadDto>();

            if (taggedHardware != null)
            {
                if (taggedHardware.ArchivedAt == null)
                {
                    // A bolt that is not archived is fetched again by Id within the current
                    // organization, and the result replaces the lookup item; the second null check
                    // below handles a fetch that returns null.
                    taggedHardware = await DataContext.Instance.TaggedHardwareApi(new[] { HttpStatusCode.NotFound, HttpStatusCode.NoContent }).GetBoltV2Async(taggedHardware.Id, TenantContext.Instance.CurrentOrganization.Id, null, true);
                }
                else
                {
                    AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_bolt_warning, InfoBarSeverity.Error);
                    return;
                }
            }

            var canAssociateBolt = true;
            if (taggedHardware != null)
            {
                // An existing bolt with an active reference measurement blocks registration; one
                // without it gets only a warning and can still go ahead.
                if (taggedHardware.ActiveReferenceMeasurement != null)
                {
                    canAssociateBolt = false;
                    AppControl.SetToast(Strings.common_bolt, Strings.bolt_registration_already_created, InfoBarSeverity.Error);
                }
                else
                {
                    AppControl.SetToast(Strings.common_bolt, Strings.bolt_registration_no_reference_measurement, InfoBarSeverity.Warning);
                }
            }

            // BoltTag is set even when registration is blocked, so the scanned tag is kept in
            // either case.
            BoltTag = tag;

            if (canAssociateBolt)
            {
                FlowManager.Instance.StartFlow(new BoltBatchLoopFlow(returnFlowModel =>
                {
                    // A new list is built from the old entries plus the new summary, and a null
                    // list counts as empty; assigning a new instance rather than adding in place
                    // is what makes the generated setter report the change.
                    FlowActivities = [.. FlowActivities ?? [], returnFlowModel.BoltObject.ToActivitySummary()];
                }));
            }
        }

        [RelayCommand]
        private void Abort()
        {
            // Navigation and the ended toast run only in the confirm callback; promptForCancelFlow
            // is false because the user has already confirmed here.
            AppControl.ShowDialog(Strings.bolt_registration_end,
                () =>
                {
                    AppControl.NavigateToDashboardPage(promptForCancelFlow: false);
                    AppControl.SetToast(Strings.common_bolt, Strings.bolt_registration_ended);
                });
        }
    }
}
