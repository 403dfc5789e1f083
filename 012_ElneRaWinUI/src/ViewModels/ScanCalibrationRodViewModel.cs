/*
 * Handles a scanned calibration-rod tag and loads the rod's active reference measurement into the
 * calibration step. The tag is looked up including archived hardware. A tag belonging to another
 * hardware kind, a rod with no active reference, or an archived rod is rejected with an error
 * toast. Otherwise the reference values fill Reference and Settings, and the rod id and tag go to
 * Calibration before the flow advances. Calibration, Reference and Settings must be assigned
 * before a scan, because they are written without null checks.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.Extensions;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels
{
    public partial class ScanCalibrationRodViewModel : ObservableObject
    {
        [ObservableProperty]
        public partial CalibrationViewModel Calibration { get; set; }

        [ObservableProperty]
        public partial MultiMaxReferenceViewModel Reference { get; set; }

        [ObservableProperty]
        public partial MultiMaxSettingsViewModel Settings { get; set; }

        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();

            AppControl.HideLoading();
        }

        [RelayCommand]
        private async Task TagScanned(string tag)
        {
            await AppControl.ShowLoadingAsync();

            // Archived rods are included so they can be reported with the archived-rod message
            // instead of appearing unknown.
            var tagItem = await DataContext.Instance.GetTaggedHardwareByTagAsync(tag, includeArchived: true);

            // Every exit path hides the loading overlay before returning.
            if (tagItem.HasUnexpectedKind(TaggedHardwareKind.CalibrationRod))
            {
                AppControl.SetToast(Strings.common_tracability_tag, tagItem.ToTagBelongsToMessage(), InfoBarSeverity.Error);

                AppControl.HideLoading();

                return;
            }

            var rod = tagItem.GetItem<CalibrationRodReadDto>();

            if (rod is not null)
            {
                var reference = rod.ActiveReferenceMeasurement;

                // This runs before the archived check, so an archived rod without a reference gets
                // the no-reference message.
                if (reference is null)
                {
                    AppControl.SetToast(Strings.common_calibration_rod, Strings.calibration_rod_no_reference_measurment, InfoBarSeverity.Error);

                    AppControl.HideLoading();

                    return;
                }

                if (rod.ArchivedAt.HasValue)
                {
                    AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_calibration_rod_warning, InfoBarSeverity.Error);

                    AppControl.HideLoading();

                    return;
                }

                // Reference values are taken from the normalized measurement, and the waveform is
                // offset-adjusted using the rod's temperature coefficient.
                Reference.CalculatedLength = reference.Normalized.ResultMm;
                Reference.Temperature = reference.Normalized.TemperatureC;
                Reference.Graph = reference.GetWaveformOffsetAdjusted(rod.MaterialFactors.TempCoef);
                Reference.Trigger = reference.GetTriggerPointOffsetAdjusted();

                // The boolean polarity becomes a sign: true gives 1 and false gives -1.
                Settings.Polarity = reference.ReadingData.Settings.Polarity ? 1 : -1;
                Settings.ApxLength = rod.ApxTotalLengthMm;
                Settings.Delay = reference.ReadingData.Settings.DelayMm;
                Settings.Width = reference.ReadingData.Settings.RangeMm;
                // If Threshold is fractional, the cast truncates it, so 12.7 becomes 12.
                Settings.Threshold = (int)reference.ReadingData.Settings.Threshold;
                Settings.Gate = reference.ReadingData.Settings.GateMm;
                Settings.Gain = reference.ReadingData.Settings.Gain;

                AppControl.HideLoading();

                AppControl.SetToast(Strings.common_calibration_rod, Strings.calibration_rod_scan_success, InfoBarSeverity.Success);

                // The rod is recorded only after every check passed, just before moving to the
                // next flow step.
                Calibration.CalibrationRodId = rod.Id;
                Calibration.CalibrationRodTag = tag;

                FlowManager.Instance.NextStep();
            }
            else
            {
                // The tag matched no calibration rod, and no toast is shown.
                AppControl.HideLoading();
            }
        }
    }
}
