/*
 * Handles a tag-scanning step. It stores the scanned tag and asks DataContext whether that tag is
 * already in use. If it is, an error toast names the kind of hardware that already holds it. If
 * not, the flow moves on. The chosen hardware type feeds the title and description texts.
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
using System;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels
{
    public partial class ScanTagViewModel : ObservableObject
    {
        [ObservableProperty]
        public partial string NewTag { get; set; }

        /// <summary>
        /// A change of type also raises the three texts built from it.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ScanTagTitle))]
        [NotifyPropertyChangedFor(nameof(ScanTagDescription))]
        [NotifyPropertyChangedFor(nameof(PenScanText))]
        public partial ScanTagHardwareType ScanTagHardwareType { get; set; }

        public string ScanTagTitle => string.Format(Strings.scan_tag_new_title, GetHardwareTypeDisplayName(ScanTagHardwareType));
        public string ScanTagDescription => string.Format(Strings.scan_tag_new_description, GetHardwareTypeDisplayName(ScanTagHardwareType));

        /// <summary>
        /// Shows the same text as the description.
        /// </summary>
        public string PenScanText => ScanTagDescription;

        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();

            AppControl.HideLoading();
        }

        [RelayCommand]
        private async Task TagScanned(string tag)
        {
            // Set before the check, so NewTag keeps a rejected tag too.
            NewTag = tag;

            var check = await DataContext.Instance.CheckTag(tag, null, false);

            // A non-null result means the tag is already in use. Its first item picks the hardware
            // name for the message.
            if (check != null)
            {
                AppControl.SetToast(Strings.common_tracability_tag, string.Format(Strings.select_bolt_tag_replacement_already_used, GetHardwareTypeDisplayName(check.Value.Item1)), InfoBarSeverity.Error);
            }
            else
            {
                FlowManager.Instance.NextStep();
            }
        }

        /// <summary>
        /// Any value other than Sensor or CalibrationRod, Bolt included, shows the bolt name.
        /// </summary>
        private static string GetHardwareTypeDisplayName(ScanTagHardwareType hardwareType) => hardwareType switch
        {
            ScanTagHardwareType.Sensor => Strings.hardware_type_sensor,
            ScanTagHardwareType.CalibrationRod => Strings.hardware_type_calibration_rod,
            _ => Strings.hardware_type_bolt,
        };

        private static string GetHardwareTypeDisplayName(Type hardwareType)
        {
            if (hardwareType == typeof(SensorReadDto))
            {
                return GetHardwareTypeDisplayName(ScanTagHardwareType.Sensor);
            }

            if (hardwareType == typeof(CalibrationRodReadDto))
            {
                return GetHardwareTypeDisplayName(ScanTagHardwareType.CalibrationRod);
            }

            if (hardwareType == typeof(BoltReadDto))
            {
                return GetHardwareTypeDisplayName(ScanTagHardwareType.Bolt);
            }

            // Fallback for other DTO types: "GaugeReadDto" becomes "gauge". The suffix is removed
            // whatever its case.
            return hardwareType.Name.Replace("ReadDto", string.Empty, StringComparison.OrdinalIgnoreCase).ToLowerInvariant();
        }
    }
}
