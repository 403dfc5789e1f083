/*
 * Backs a bolt-selection step. It loads the bolts of the hardware collection named by
 * HardwareCollectionId for the current organization and exposes them in index order. It keeps the
 * chosen bolt's id and current tag, and enables Next only once a bolt id is set. Next then
 * advances the flow. InitializeAsync passes HardwareCollectionId to the API, so that id should be
 * set before it runs.
 */
using ElneRa.WinUI.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.WinUI.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels;

public partial class SelectBoltViewModel : ObservableObject
{
    [ObservableProperty]
    private string? hardwareCollectionId;

    [ObservableProperty]
    private string? boltId;

    [ObservableProperty]
    private string? currentTag;

    [ObservableProperty]
    private ICollection<BoltReadDto>? hardwareCollectionBolts;

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();

        var api = DataContext.Instance.TaggedHardwareApi();
        var bolts = await api.GetBoltsOfBoltConnectionV2Async(
            HardwareCollectionId,
            TenantContext.Instance.CurrentOrganization.Id,
            null, null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null, null, null,
            0,
            int.MaxValue,
            true);

        // The API items are reordered with OrderByIndex before being exposed, so the view gets
        // that order and not the server's.
        HardwareCollectionBolts = bolts.Items.OrderByIndex();

        AppControl.HideLoading();
    }

    private bool ModelIsValid() => !string.IsNullOrEmpty(BoltId);

    public void BoltSelected(BoltReadDto? bolt)
    {
        // A null bolt clears both BoltId and CurrentTag, which turns Next off again.
        BoltId = bolt?.Id;
        CurrentTag = bolt?.CurrentTag?.TagId;
        // Setting BoltId does not re-query ModelIsValid by itself, so the command is told to
        // re-check here.
        NextCommand.NotifyCanExecuteChanged();
    }

    [RelayCommand(CanExecute = nameof(ModelIsValid))]
    void Next()
    {
        FlowManager.Instance.NextStep();
    }
}
