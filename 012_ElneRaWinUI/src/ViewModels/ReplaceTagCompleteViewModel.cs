/*
 * Replaces a bolt's traceability tag when the replacement flow reaches its completion step.
 * InitializeAsync shows a loading indicator and runs Save. Only if Save succeeds does it advance
 * the flow and show a success toast, and it hides the indicator in every case. Save first rejects
 * a new tag that CheckTag already finds, then fills CurrentTag from the bolt if it is empty, and
 * finally sends the replace request addressed by that current tag. SaveFailed is the shared result
 * flag that Save sets on each return path and InitializeAsync reads afterwards.
 */
using System.Net;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Views.Shared;

namespace ElneRa.WinUI.ViewModels
{
    public partial class ReplaceTagCompleteViewModel : ObservableObject
    {
        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();
            await Save();
            if (!SaveFailed)
            {
                FlowManager.Instance.NextStep();
                AppControl.SetToast(Strings.replace_tag, Strings.select_bolt_tag_replacement_complete, InfoBarSeverity.Success);
            }
            AppControl.HideLoading();
        }

        private async Task Save()
        {
            // A non-null result means the new tag is already attached to some hardware, and its
            // type picks the name shown in the error toast. The not-found toast is suppressed
            // because an unknown tag is the case that lets the save go ahead.
            var tagContext = await DataContext.Instance.CheckTag(NewTag, showNotFoundToast: false);
            if (tagContext != null)
            {
                SaveFailed = true;
                AppControl.SetToast(Strings.common_tracability_tag, string.Format(Strings.select_bolt_tag_replacement_already_used, GetHardwareTypeDisplayName(tagContext.Value.type)), InfoBarSeverity.Error);
                return;
            }

            // The replace call is addressed by the old tag, so that tag must be known first. If
            // none can be found, no request is sent.
            await ResolveCurrentTagAsync();
            if (string.IsNullOrWhiteSpace(CurrentTag))
            {
                SaveFailed = true;
                AppControl.SetToast(Strings.common_tracability_tag, Strings.select_bolt_tag_replacement_fail, InfoBarSeverity.Error);
                return;
            }

            // The old tag selects the hardware, and the request body carries only the new tag.
            var response = await DataContext.Instance.TaggedHardwareApi()
                .ReplaceTaggedHardwareByTagV2Async(CurrentTag, TenantContext.Instance.CurrentOrganization.Id, new ReplaceTagDto
                {
                    NextTag = new TraceabilityTagDto
                    {
                        TagId = NewTag
                    }
                });

            // If the tag resolves to something other than a bolt, the error text is built from the
            // response itself.
            if (response.HasUnexpectedKind(TaggedHardwareKind.Bolt))
            {
                SaveFailed = true;
                AppControl.SetToast(
                    Strings.common_tracability_tag,
                    response.ToTagBelongsToMessage(),
                    InfoBarSeverity.Error);
                return;
            }

            var bolt = response.GetItem<BoltReadDto>();
            // A missing bolt in the response is treated as failure.
            SaveFailed = bolt == null;
        }

        private async Task ResolveCurrentTagAsync()
        {
            // A CurrentTag that is already set skips the server lookup.
            if (!string.IsNullOrWhiteSpace(CurrentTag))
                return;

            // NotFound and NoContent are passed to the API factory. A null response, or a bolt
            // without a current tag, leaves CurrentTag null, which Save then reports as a failure.
            var response = await DataContext.Instance.TaggedHardwareApi(
                    HttpStatusCode.NotFound,
                    HttpStatusCode.NoContent)
                .GetBoltV2Async(
                    BoltId,
                    TenantContext.Instance.CurrentOrganization.Id,
                    null,
                    false);
            CurrentTag = response?.CurrentTag?.TagId;
        }

        [RelayCommand]
        private void Abort()
        {
            // Abort leaves the flow for the dashboard and reuses the failure text, but at
            // informational severity.
            AppControl.NavigateTo<DashboardPage>(null, true);
            AppControl.SetToast(Strings.common_tracability_tag, Strings.select_bolt_tag_replacement_fail, InfoBarSeverity.Informational);
        }

        private static string GetHardwareTypeDisplayName(Type hardwareType)
        {
            if (hardwareType == typeof(SensorReadDto))
                return Strings.hardware_type_sensor;
            if (hardwareType == typeof(CalibrationRodReadDto))
                return Strings.hardware_type_calibration_rod;
            if (hardwareType == typeof(BoltReadDto))
                return Strings.hardware_type_bolt;

            // Types not listed above fall back to their type name with the ReadDto suffix removed
            // and lowercased. For example, a type named FooReadDto yields foo.
            return hardwareType.Name.Replace("ReadDto", string.Empty, StringComparison.OrdinalIgnoreCase).ToLowerInvariant();
        }

        #region Properties
        public bool SaveFailed
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? BoltId
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? NewTag
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? CurrentTag
        {
            get;
            set => SetProperty(ref field, value);
        }
        #endregion
    }
}
