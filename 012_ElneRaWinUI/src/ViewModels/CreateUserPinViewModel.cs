/*
 * Lets a chosen user set a PIN. InitializeAsync loads the user named by SelectedUserId to fill the
 * prompt. PinEntered reloads that user, stores a hash of the PIN, saves, and then reports the
 * login to the host. SelectedUserId must be set before either method runs.
 */
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.ViewModels;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

public partial class CreateUserPinViewModel : ObservableObject
{
    [ObservableProperty] private string? selectedUserId;
    [ObservableProperty][NotifyPropertyChangedFor(nameof(CreateAndConfirmPinDescription))] private UserSettings? selectedUser;

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        // The null-forgiving operator only silences the warning, so SelectedUserId must already be
        // assigned.
        SelectedUser = await UserSettingsService.GetAsync(SelectedUserId!);
        AppControl.HideLoading();
    }

    public string CreateAndConfirmPinDescription
    {
        // Until the user is loaded, the name part of the text is empty.
        get => string.Format(Strings.user_create_pin_confirm, SelectedUser?.UserName ?? string.Empty);
    }

    [RelayCommand]
    private async Task PinEntered(string pin)
    {
        await AppControl.ShowLoadingAsync();
        var user = await UserSettingsService.GetAsync(SelectedUserId!);
        // The record is fetched again instead of reusing SelectedUser, and only the hash is
        // stored, never the raw PIN.
        user.PinCode = PinCodeHasher.Hash(pin);
        await UserSettingsService.SaveAsync(user, false);

        //send a notification to the host app that the user is logged; it opens the license
        //agreement or the dashboard
        await AppControl.NotifyLogin(SelectedUserId!);

        // The loading indicator stays up until the login notification has completed.
        AppControl.HideLoading();
    }
}
