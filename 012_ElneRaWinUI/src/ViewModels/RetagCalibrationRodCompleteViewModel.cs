/*
 * Retags a calibration rod when its retag flow completes. InitializeAsync wraps Save in a loading
 * indicator and hides it before navigating. On success it clears all flows and returns to the
 * calibration rod list. Save checks that the new tag is unused, resolves the rod's current tag,
 * sends the replace request and sets SaveFailed, which InitializeAsync reads afterwards. Save
 * itself shows the final success or failure toast. The current-tag lookup is skipped while
 * offline.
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

namespace ElneRa.WinUI.ViewModels
{
    public partial class RetagCalibrationRodCompleteViewModel : ObservableObject
    {
        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();
            await Save();
            AppControl.HideLoading();
            if (!SaveFailed)
            {
                FlowManager.Instance.ClearFlows();
                AppControl.NavigateToCalibrationRodListPage(false);
            }
        }

        private async Task Save()
        {
            // If CheckTag finds the new tag, that tag is taken. The error reuses the bolt
            // replacement message, formatted with the display name of the hardware type that owns
            // the tag.
            var tagContext = await DataContext.Instance.CheckTag(NewTag, showNotFoundToast: false);
            if (tagContext != null)
            {
                SaveFailed = true;
                AppControl.SetToast(Strings.common_tracability_tag, string.Format(Strings.select_bolt_tag_replacement_already_used, GetHardwareTypeDisplayName(tagContext.Value.type)), InfoBarSeverity.Error);
                return;
            }

            // When offline with no CurrentTag supplied, CurrentTag stays empty, so Save stops here
            // with the failure toast.
            await ResolveCurrentTagAsync();
            if (string.IsNullOrWhiteSpace(CurrentTag))
            {
                SaveFailed = true;
                AppControl.SetToast(Strings.common_calibration_rod, Strings.select_bolt_tag_replacement_fail, InfoBarSeverity.Error);
                return;
            }

            // The old tag identifies the rod on the server, and the body carries only the new tag.
            var response = await DataContext.Instance.TaggedHardwareApi()
                .ReplaceTaggedHardwareByTagV2Async(CurrentTag, TenantContext.Instance.CurrentOrganization.Id, new ReplaceTagDto
                {
                    NextTag = new TraceabilityTagDto
                    {
                        TagId = NewTag
                    }
                });

            // If the tag resolves to any kind other than a calibration rod, Save aborts with a
            // message built from the response.
            if (response.HasUnexpectedKind(TaggedHardwareKind.CalibrationRod))
            {
                SaveFailed = true;
                AppControl.SetToast(
                    Strings.common_tracability_tag,
                    response.ToTagBelongsToMessage(),
                    InfoBarSeverity.Error);
                return;
            }

            // A response without a rod counts as failure. The toast below reports either outcome,
            // which is why InitializeAsync shows none of its own.
            var calibrationRod = response.GetItem<CalibrationRodReadDto>();
            SaveFailed = calibrationRod == null;
            AppControl.SetToast(Strings.common_calibration_rod, SaveFailed ? Strings.select_bolt_tag_replacement_fail : Strings.select_bolt_tag_replacement_complete, SaveFailed ? InfoBarSeverity.Error : InfoBarSeverity.Success);
        }

        private async Task ResolveCurrentTagAsync()
        {
            // The server lookup is skipped when a current tag is already known or when the app is
            // offline.
            if (!string.IsNullOrWhiteSpace(CurrentTag) || DataContext.Instance.IsOffline)
                return;

            // A null response, or a rod without a current tag, leaves CurrentTag null.
            var response = await DataContext.Instance.TaggedHardwareApi(
                    HttpStatusCode.NotFound,
                    HttpStatusCode.NoContent)
                .GetCalibrationRodV2Async(CalibrationRodId, TenantContext.Instance.CurrentOrganization.Id);
            CurrentTag = response?.CurrentTag?.TagId;
        }

        [RelayCommand]
        private void Abort()
        {
            // Abort clears the flows before navigating, as the success path does, and shows the
            // failure text at informational severity.
            FlowManager.Instance.ClearFlows();
            AppControl.NavigateToCalibrationRodListPage(false);
            AppControl.SetToast(Strings.common_calibration_rod, Strings.select_bolt_tag_replacement_fail, InfoBarSeverity.Informational);
        }

        private static string GetHardwareTypeDisplayName(Type hardwareType)
        {
            if (hardwareType == typeof(SensorReadDto))
                return Strings.hardware_type_sensor;
            if (hardwareType == typeof(CalibrationRodReadDto))
                return Strings.hardware_type_calibration_rod;
            if (hardwareType == typeof(BoltReadDto))
                return Strings.hardware_type_bolt;

            // Unlisted types fall back to their type name without the ReadDto suffix, lowercased.
            // For example, FooReadDto gives foo.
            return hardwareType.Name.Replace("ReadDto", string.Empty, StringComparison.OrdinalIgnoreCase).ToLowerInvariant();
        }

        #region Properties
        public string? CalibrationRodId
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

        /// <summary>
        /// Save sets this on each of its return paths, and InitializeAsync navigates away only
        /// while it is false.
        /// </summary>
        public bool SaveFailed
        {
            get;
            set => SetProperty(ref field, value);
        }
        #endregion
    }
}
