using ElneRa.WinUI.Views.Shared;
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Shared.Services;

namespace ElneRa.WinUI.ViewModels;

public partial class StartupViewModel : ObservableObject
{
    [ObservableProperty]
    private AuthenticationService authService = AuthenticationService.Instance;

    /// <summary>
    /// Shows the loading screen, applies wallpaper and theme, then routes to PIN entry, user
    /// selection or login; each route clears the back stack so the startup screen cannot be
    /// returned to.
    /// </summary>
    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        AppControl.SetWallpaper();
        AppControl.LoadThemeColor();

        // PIN entry needs current settings whose user has a stored PIN; with PINs but no such
        // current user (none chosen, or logged out) the user is picked first.
        if (await UserSettingsService.AnyWithPinCode())
        {
            var settings = await UserSettingsService.GetCurrentSettings();
            if (settings != null && await UserSettingsService.AnyWithPinCode(settings.UserId))
            {
                AppControl.NavigateTo<EnterUserPinPage>(new EnterUserPinViewModel()
                {
                    SelectedUserId = settings.UserId
                }, resetFlow: true);
            }
            else
            {
                AppControl.NavigateTo<SelectUserPage>(resetFlow: true);
            }
        }
        else
        {
            AppControl.NavigateTo<AuthLoginPage>(resetFlow: true);
        }
        AppControl.GetRootFrame().BackStack.Clear();

        // Hides the loading screen after navigating to any of the three routes; an exception above
        // leaves it shown.
        AppControl.HideLoading();
    }
}
