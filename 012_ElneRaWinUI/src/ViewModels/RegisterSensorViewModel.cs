/*
 * Handles the tag scan that starts sensor registration. TagScanned looks up the tag and advances
 * the flow only when the tag does not belong to other hardware and carries no sensor, whether
 * active or archived. ScannedTag is set only after both checks pass.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

public partial class RegisterSensorViewModel : ObservableObject, IViewModel
{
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
        // A tag that the lookup reports as a different kind of hardware is rejected, and the toast
        // text comes from the lookup.
        if (tagLookup.HasUnexpectedKind(TaggedHardwareKind.Sensor))
        {
            AppControl.SetToast(Strings.common_tracability_tag, tagLookup.ToTagBelongsToMessage(), InfoBarSeverity.Error);
            return;
        }

        var sensor = tagLookup.GetItem<SensorReadDto>();
        // Any sensor already on the tag blocks registration. Only the toast differs between an
        // active sensor and an archived one.
        if (sensor != null)
        {
            if (sensor.ArchivedAt == null)
            {
                AppControl.SetToast(Strings.common_sensor, Strings.sensor_registration_already_registered, InfoBarSeverity.Error);
            }
            else
            {
                AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_sensor_warning, InfoBarSeverity.Error);
            }
            return;
        }

        // This point is reached only for a tag with no sensor. The tag is stored, a success toast
        // is shown, and the flow moves on.
        ScannedTag = tag;

        AppControl.SetToast(Strings.common_sensor, Strings.sensor_registration_success_registered, InfoBarSeverity.Success);
        FlowManager.Instance.NextStep();
    }
}
