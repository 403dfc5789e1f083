/*
 * Lists the organization's calibration rods and lets the operator choose one, either from the list
 * or by scanning its tag, and then start a retag flow for it. InitializeAsync loads the rods as
 * CalibrationRodListItem rows and restores the earlier selection by id. The tag-scan command
 * validates the looked-up hardware, reloads the list if the rod is missing, and then selects it.
 * Selecting a rod enables the retag command through OnSelectedCalibrationRodChanged.
 */
using System;
using Microsoft.UI.Xaml.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using ElneRa.WinUI.Flows;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

public sealed class CalibrationRodListItem
{
    public string? CalibrationRodId { get; set; }
    public string? Tag { get; set; }
    public string? SerialNumber { get; set; }
    public double ApxTotalLengthMm { get; set; }
    public object? Material { get; set; }
    public DateTimeOffset? LastUsedAt { get; set; }
    public DateTimeOffset? ReferenceMeasuredAt { get; set; }

    /// <summary>
    /// A rod with no current tag gets an empty Tag rather than null. ReferenceMeasuredAt stays null
    /// when there is no active reference measurement.
    /// </summary>
    public static CalibrationRodListItem FromDto(CalibrationRodReadDto rod)
    {
        return new CalibrationRodListItem
        {
            CalibrationRodId = rod.Id,
            Tag = rod.CurrentTag?.TagId ?? string.Empty,
            SerialNumber = rod.SerialNo,
            ApxTotalLengthMm = rod.ApxTotalLengthMm,
            Material = rod.Material,
            LastUsedAt = rod.LastUsedAt,
            ReferenceMeasuredAt = rod.ActiveReferenceMeasurement?.MeasuredAt
        };
    }
}

public partial class CalibrationRodListViewModel : ObservableObject
{
    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();

        try
        {
            // The id is read before the list is replaced, so a reload keeps the current choice. It
            // falls back to PreselectedCalibrationRodId when nothing is selected yet.
            var selectedRodId = SelectedCalibrationRod?.CalibrationRodId ?? PreselectedCalibrationRodId;
            var result = await DataContext.Instance.TaggedHardwareApi().GetAllCalibrationRodsV2Async(TenantContext.Instance.CurrentOrganization.Id);

            // A null response or a null item list yields an empty list, not null.
            CalibrationRods = result?.Items?.Select(CalibrationRodListItem.FromDto).ToList() ?? [];

            // The first rod with both a reference measurement and a non-blank tag is published for
            // automation; null is written when no rod qualifies.
            var testEligibleRod = CalibrationRods.FirstOrDefault(rod =>
                rod.ReferenceMeasuredAt.HasValue && !string.IsNullOrWhiteSpace(rod.Tag));

            AutomationTestHooks.WriteContextValue("bootstrapCalibrationRodTag", testEligibleRod?.Tag);
            // If the remembered rod is absent from the new list, the selection becomes null and
            // the retag command disables.
            SelectedCalibrationRod = CalibrationRods.FirstOrDefault(x => x.CalibrationRodId == selectedRodId);
        }
        finally
        {
            AppControl.HideLoading();
        }
    }

    [ObservableProperty]
    private List<CalibrationRodListItem> calibrationRods = [];

    [ObservableProperty]
    private CalibrationRodListItem? selectedCalibrationRod;

    [ObservableProperty]
    private string? preselectedCalibrationRodId;

    private bool HasSelectedCalibrationRod() => SelectedCalibrationRod != null;

    [RelayCommand(CanExecute = nameof(HasSelectedCalibrationRod))]
    private void RetagSelectedCalibrationRod()
    {
        FlowManager.Instance.StartFlow(
            new RetagCalibrationRodFlow(new RetagCalibrationRodFlowModel
            {
                CalibrationRodId = SelectedCalibrationRod!.CalibrationRodId!,
                CurrentTag = SelectedCalibrationRod.Tag
            }));
    }

    [RelayCommand]
    private async Task CalibrationRodTagScanned(string tag)
    {
        var taggedHardware = await DataContext.Instance.GetTaggedHardwareByTagAsync(tag);

        // A tag on another kind of hardware stops here, with an error toast naming what the tag
        // belongs to.
        if (taggedHardware.HasUnexpectedKind(TaggedHardwareKind.CalibrationRod))
        {
            AppControl.SetToast(
                Strings.common_tracability_tag,
                taggedHardware.ToTagBelongsToMessage(),
                InfoBarSeverity.Error);

            return;
        }

        var rod = taggedHardware.GetItem<CalibrationRodReadDto>();

        // A lookup that yields no rod ends without a toast.
        if (rod is null)
        {
            return;
        }

        if (rod.ArchivedAt.HasValue)
        {
            AppControl.SetToast(
                Strings.common_tracability_tag,
                Strings.tag_lookup_archived_calibration_rod_warning,
                InfoBarSeverity.Error);

            return;
        }

        // Matches by id, or by tag ignoring case, so a scanned "ab12" finds a row tagged "AB12".
        var selectedRod = CalibrationRods.FirstOrDefault(x =>
            x.CalibrationRodId == rod.Id ||
            string.Equals(x.Tag, tag, StringComparison.OrdinalIgnoreCase));

        if (selectedRod is null)
        {
            // An unlisted rod triggers one reload and a second search. The reload restores the old
            // selection first; the scanned rod replaces it only if it is now found.
            await InitializeAsync();

            selectedRod = CalibrationRods.FirstOrDefault(x =>
                x.CalibrationRodId == rod.Id ||
                string.Equals(x.Tag, tag, StringComparison.OrdinalIgnoreCase));
        }

        if (selectedRod is not null)
        {
            SelectedCalibrationRod = selectedRod;
        }
    }

    partial void OnSelectedCalibrationRodChanged(CalibrationRodListItem? value)
    {
        RetagSelectedCalibrationRodCommand.NotifyCanExecuteChanged();
    }
}
