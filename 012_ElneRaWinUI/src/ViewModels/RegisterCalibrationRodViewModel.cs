/*
 * Handles the scan step of calibration-rod registration. TagScanned looks up the scanned tag,
 * stores it, and decides whether the flow may move on. A tag with no rod advances at once. A tag
 * with an active rod can continue to the reference step through a dialog. An archived rod, or a
 * tag that belongs to other hardware, stops here.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

public partial class RegisterCalibrationRodViewModel : ObservableObject
{
    [ObservableProperty] public partial CalibrationViewModel? Calibration { get; set; }

    [ObservableProperty] public partial string ScannedTag { get; set; }

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        AppControl.HideLoading();
    }

    [RelayCommand]
    private async Task TagScanned(string tag)
    {
        var tagLookup = await DataContext.Instance.GetTaggedHardwareByTagAsync(tag, true, false);
        if (tagLookup.HasUnexpectedKind(TaggedHardwareKind.CalibrationRod))
        {
            AppControl.SetToast(Strings.common_tracability_tag, tagLookup.ToTagBelongsToMessage(), InfoBarSeverity.Error);
            return;
        }

        var rod = tagLookup.GetItem<CalibrationRodReadDto>();
        // The tag is stored on ScannedTag and Calibration before the rod checks, so it stays set
        // even when the archived-rod branch stops the flow. Calibration must already be non-null.
        ScannedTag = tag;
        Calibration!.CalibrationRodTag = tag!;

        // For an active rod the flow does not stop outright: the dialog's callback advances it,
        // letting the user add a reference measurement to the existing rod.
        if (rod != null && rod.ArchivedAt == null)
        {
            AppControl.SetToast(Strings.common_calibration_rod, Strings.register_calibration_rod_already_exists, InfoBarSeverity.Error);
            AppControl.ShowDialog(Strings.register_calibration_rod_already_exists_continue_to_reference, () =>
            {
                FlowManager.Instance.NextStep();
            }, null, null, null, true, true);
            return;
        }

        if (rod != null && rod.ArchivedAt != null)
        {
            AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_calibration_rod_warning, InfoBarSeverity.Error);
            return;
        }

        // A tag with no rod advances. Save in RegisterCalibrationRodCompleteViewModel registers
        // the rod when its own lookup finds none.
        FlowManager.Instance.NextStep();
    }
}
