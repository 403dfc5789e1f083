/*
 * Replaces a sensor's traceability tag with a new tag as soon as the completion screen
 * initializes. Save first rejects a new tag that is already in use, then looks up the sensor's
 * current tag if none was given, then asks the server to move the sensor from the current tag to
 * the new one. Each failure sets SaveFailed and shows an error toast. InitializeAsync reads
 * SaveFailed afterwards to decide whether to leave the flow. Abort leaves the flow without saving.
 */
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
    public partial class RetagSensorCompleteViewModel : ObservableObject
    {
        [ObservableProperty]
        public partial string SensorId { get; set; }

        [ObservableProperty]
        public partial string NewTag { get; set; }

        [ObservableProperty]
        public partial string CurrentTag { get; set; }

        [ObservableProperty]
        public partial bool SaveFailed { get; set; }

        /// <summary>
        /// Wraps Save in the loading overlay. SensorId, NewTag and optionally CurrentTag must
        /// already be set.
        /// </summary>
        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();

            await Save();

            AppControl.HideLoading();

            // On failure the user stays on this page with the error toast and can still use Abort.
            if (SaveFailed is false)
            {
                FlowManager.Instance.ClearFlows();

                AppControl.NavigateToSensorListPage(false);
            }
        }

        private async Task Save()
        {
            // A non-null result means the new tag already belongs to some hardware. Item1 holds
            // that hardware's read-DTO type.
            var dupesResult = await DataContext.Instance.CheckTag(NewTag, null, false);

            if (dupesResult is not null)
            {
                SaveFailed = true;

                AppControl.SetToast(
                    Strings.common_tracability_tag,
                    string.Format(Strings.select_bolt_tag_replacement_already_used, GetHardwareTypeDisplayName(dupesResult.Value.Item1)), InfoBarSeverity.Error);

                return;
            }

            // Done after the duplicate check, so a taken tag never costs a sensor lookup.
            await ResolveCurrentTagAsync();

            // Either the sensor was not found or it has no tag, so there is nothing to replace.
            if (string.IsNullOrWhiteSpace(CurrentTag))
            {
                SaveFailed = true;

                AppControl.SetToast(Strings.common_tracability_tag, Strings.select_bolt_tag_replacement_fail, InfoBarSeverity.Error);

                return;
            }

            // The current tag, not SensorId, identifies which hardware record gets the new tag.
            var changeRes = await DataContext.Instance.TaggedHardwareApi().ReplaceTaggedHardwareByTagV2Async(
                CurrentTag,
                TenantContext.Instance.CurrentOrganization.Id,
                new ReplaceTagDto { NextTag = new TraceabilityTagDto { TagId = NewTag } });

            // Stops when the replaced hardware turns out not to be a sensor, and the toast names
            // what the tag belongs to.
            if (changeRes.HasUnexpectedKind(TaggedHardwareKind.Sensor))
            {
                SaveFailed = true;

                AppControl.SetToast(Strings.common_tracability_tag, changeRes.ToTagBelongsToMessage(), InfoBarSeverity.Error);

                return;
            }

            var sensor = changeRes.GetItem<SensorReadDto>();

            // A sensor-kind result that yields no SensorReadDto still counts as a failure.
            SaveFailed = sensor is null;

            AppControl.SetToast(
                Strings.common_tracability_tag,
                SaveFailed ? Strings.select_bolt_tag_replacement_fail : Strings.select_bolt_tag_replacement_complete,
                SaveFailed ? InfoBarSeverity.Error : InfoBarSeverity.Success);
        }

        /// <summary>
        /// A CurrentTag supplied by the caller is kept. Otherwise it is fetched from the sensor,
        /// and a missing sensor or tag leaves it null.
        /// </summary>
        private async Task ResolveCurrentTagAsync()
        {
            if (string.IsNullOrWhiteSpace(CurrentTag) is false)
            {
                return;
            }

            // NotFound and NoContent are passed to this API accessor. The null-conditional chain
            // below handles a null sensor.
            var sensor = await DataContext.Instance.TaggedHardwareApi(System.Net.HttpStatusCode.NotFound, System.Net.HttpStatusCode.NoContent)
                .GetSensorV2Async(SensorId, TenantContext.Instance.CurrentOrganization.Id);

            CurrentTag = sensor?.CurrentTag?.TagId;
        }

        /// <summary>
        /// Maps known read-DTO types to localized names and derives a name for any other type.
        /// </summary>
        private static string GetHardwareTypeDisplayName(Type hardwareType)
        {
            if (hardwareType == typeof(SensorReadDto))
            {
                return Strings.hardware_type_sensor;
            }

            if (hardwareType == typeof(CalibrationRodReadDto))
            {
                return Strings.hardware_type_calibration_rod;
            }

            if (hardwareType == typeof(BoltReadDto))
            {
                return Strings.hardware_type_bolt;
            }

            // For example, a type named WasherReadDto becomes "washer".
            return hardwareType.Name
                .Replace("ReadDto", string.Empty, StringComparison.OrdinalIgnoreCase)
                .ToLowerInvariant();
        }

        /// <summary>
        /// Uses the replacement-failed text with Informational severity, because nothing was saved.
        /// </summary>
        [RelayCommand]
        private void Abort()
        {
            FlowManager.Instance.ClearFlows();

            AppControl.NavigateToSensorListPage(false);

            AppControl.SetToast(Strings.common_tracability_tag, Strings.select_bolt_tag_replacement_fail, InfoBarSeverity.Informational);
        }
    }
}
