/*
 * Lets the user choose how offline work goes back: online or by file export. InitializeAsync reads
 * the user settings and forces export mode for permanently offline users or when the automation
 * hooks return an export path. It also samples internet connectivity once. Any property change
 * re-queries both commands, and each one ends by advancing the shared flow.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.WinUI.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using Windows.Networking.Connectivity;

namespace ElneRa.WinUI.ViewModels;

public partial class ConfirmGoOnlineViewModel : ObservableObject
{
    [ObservableProperty] private bool? isOnline;
    [ObservableProperty] private int uploadMode;
    [ObservableProperty] private bool isPermanentOfflineUser;

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();

        var userSettings = await UserSettingsService.GetCurrentSettings();
        // Missing settings count as not permanently offline.
        IsPermanentOfflineUser = userSettings?.IsPermanentOfflineUser ?? false;
        if (IsPermanentOfflineUser)
            UploadMode = 1; //theh user is in permanent offline mode, so we need to force the file export mode
        // A non-null automation export path also sets export mode, whatever the user setting is.
        if (AutomationTestHooks.GetWorkFileExportPath() != null) UploadMode = 1;

        var connectionProfile = NetworkInformation.GetInternetConnectionProfile();
        // IsOnline is true only when a profile exists and reports InternetAccess. Having no
        // profile, or having only local or constrained access, gives false. It is checked once
        // here and not watched afterwards.
        IsOnline = connectionProfile != null &&
                   connectionProfile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess;

        AppControl.HideLoading();
    }

    protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
    {
        base.OnPropertyChanged(args);
        // Both predicates read IsOnline, UploadMode and IsPermanentOfflineUser, so both commands
        // are re-queried on any change.
        GoOnlineCommand.NotifyCanExecuteChanged();
        ExportFileCommand.NotifyCanExecuteChanged();
    }

    private bool OnlineModelIsValid()
    {
        if (IsPermanentOfflineUser) return false;
        // Permanently offline users cannot go online even with internet, and a null IsOnline
        // (before initialization) counts as offline.
        return IsOnline ?? false;
    }

    [RelayCommand(CanExecute = nameof(OnlineModelIsValid))]
    private void GoOnline()
    {
        FlowManager.Instance.NextStep();
    }

    private bool FileExportModelIsValid()
    {
        // With UploadMode 0 and a normal user, export stays disabled; with UploadMode 1 it is
        // enabled.
        return IsPermanentOfflineUser || UploadMode == 1;
    }

    [RelayCommand(CanExecute = nameof(FileExportModelIsValid))]
    private void ExportFile()
    {
        // The flow advances only inside the dialog's callback.
        AppControl.ShowDialog(Strings.offline_mode_flow_go_online_choice_file_dialog_text,
            () => { FlowManager.Instance.NextStep(); });
    }
}
