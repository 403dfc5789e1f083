/*
 * Loads a user's settings by id and checks a PIN entered for that user, passing each attempt
 * through a per-user lockout that records failures and clears them on success. InitializeAsync
 * must run after SelectedUserId is set and before PinEntered, because verification reads
 * SelectedUser.PinCode. After a correct PIN, a stored PIN that is not yet hashed is replaced by a
 * hash of the entered one and saved, and then the login is announced.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.ViewModels;

public partial class EnterUserPinViewModel : ObservableObject
{
    [ObservableProperty] private string selectedUserId;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(EnterPinDescription))] private UserSettings selectedUser;

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        SelectedUser = await UserSettingsService.GetAsync(SelectedUserId);
        AppControl.HideLoading();
    }

    /// <summary>
    /// Recomputed whenever SelectedUser changes; before the user has loaded, the name slot is
    /// filled with an empty string.
    /// </summary>
    public string EnterPinDescription => string.Format(Strings.user_enter_pin_confirm, SelectedUser?.UserName ?? string.Empty);

    [RelayCommand]
    private async Task PinEntered(string pin)
    {
        // The lockout is checked before verification, so a locked-out user's PIN is never checked.
        // The remaining time is rounded up to whole seconds, so 4.2 seconds shows as 5.
        if (PinAttemptLimiter.IsLockedOut(SelectedUserId, out var remainingLockout))
        {
            AppControl.SetToast(Strings.user_pin_code,
                string.Format(Strings.user_enter_pin_locked_out, Math.Ceiling(remainingLockout.TotalSeconds)),
                InfoBarSeverity.Error);
            return;
        }

        if (!PinCodeHasher.Verify(pin, SelectedUser.PinCode))
        {
            PinAttemptLimiter.RegisterFailure(SelectedUserId);
            AppControl.SetToast(Strings.user_pin_code, Strings.user_enter_pin_not_accepted, InfoBarSeverity.Error);
            return;
        }

        // Failures are cleared only after a successful match, so earlier wrong attempts still
        // count toward the lockout until then.
        PinAttemptLimiter.Reset(SelectedUserId);

        // Lazy rehash: pins not yet stored as a hash are upgraded
        // the next time the user successfully logs in.
        if (!PinCodeHasher.IsHashed(SelectedUser.PinCode))
        {
            SelectedUser.PinCode = PinCodeHasher.Hash(pin);
            await UserSettingsService.SaveAsync(SelectedUser, false);
        }

        await AppControl.ShowLoadingAsync();
        AppControl.SetToast(Strings.user_pin_code, Strings.user_enter_pin_accepted, InfoBarSeverity.Informational);
        await AppControl.NotifyLogin(SelectedUserId);
        AppControl.HideLoading();
    }
}
