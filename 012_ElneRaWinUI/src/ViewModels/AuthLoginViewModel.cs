/*
 * Handles the result of an OpenID Connect sign-in. A successful LoginResult becomes stored user
 * settings, and its access token goes to the shared HTTP context. The tenant and device are then
 * set up before the user is sent on to create a PIN. Settings are saved before the device step and
 * deleted again on each path that rejects the sign-in, so a user turned away there keeps no stored
 * settings. A loading overlay covers the whole success flow, while a failed sign-in only raises an
 * error toast.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using Duende.IdentityModel.OidcClient;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Services;
using System.Linq;
using System.Security.Claims;
using BRALEREX.ElneRa.Client.Windows.Hardware;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using ElneRa.WinUI.Views.Shared;
using System;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels
{
    public partial class AuthLoginViewModel : ObservableObject
    {
        [ObservableProperty] private AuthenticationService authService = AuthenticationService.Instance;

        /// <summary>
        /// Shows the loading overlay and hides it once the show has completed; no other setup
        /// happens here.
        /// </summary>
        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();
            AppControl.HideLoading();
        }

        [RelayCommand]
        private async Task LoginSucceeded(LoginResult result)
        {
            await AppControl.ShowLoadingAsync();

            UserSettings settings = await SetLoginSettings(result);
            await UserSettingsService.SaveAsync(settings, true);

            // Set before the device registration below, so that request carries the new user's
            // token.
            HttpContext.Instance.SetAccessToken(result.AccessToken);
            // A sign-in is online, also after an offline user's session on this PC: the device is
            // registered over HTTP.
            DataContext.Instance.IsOffline = false;

            // On false, the settings saved above are deleted and an error toast is raised without
            // navigating anywhere.
            if (await TenantContext.Instance.OnLogInSuccessOnlineAsync())
            {
                var serialNumber = await MultiMaxSerialHostService.Instance.TryGetAsync<string>(MultiMaxCommand.SN);
                // A null or empty id leads to the else branch, which deletes the saved settings
                // and returns to the startup page.
                var deviceId = await DataContext.Instance.SetDevice(serialNumber);
                settings.DeviceId = deviceId;

                if (!string.IsNullOrEmpty(deviceId))
                {
                    // Saved a second time so the stored settings include the device id set just
                    // above.
                    await UserSettingsService.SaveAsync(settings, false);
                    AppControl.SetToast(
                        Strings.common_auth,
                        string.Format(Strings.user_pin_code_set, settings.UserName),
                        InfoBarSeverity.Success
                    );
                    AppControl.NavigateTo<CreateUserPinPage>(new CreateUserPinViewModel { SelectedUserId = settings.UserId }, true);
                }
                else
                {
                    await UserSettingsService.DeleteAsync(settings);
                    AppControl.NavigateToStartupPage(true);
                    AppControl.SetToast(
                        Strings.common_auth,
                        Strings.system_no_device_permission,
                        InfoBarSeverity.Error
                    );
                }
            }
            else
            {
                await UserSettingsService.DeleteAsync(settings);
                AppControl.SetToast(
                    Strings.common_auth,
                    Strings.user_no_organizations,
                    InfoBarSeverity.Error
                );
            }

            AppControl.HideLoading();
        }

        private async Task<UserSettings> SetLoginSettings(LoginResult result)
        {
            // Prefers the NameIdentifier claim and falls back to the raw sub claim; this id is the
            // key for the settings lookup.
            string userId = result.User.FindFirst(ClaimTypes.NameIdentifier)?.Value ?? result.User.FindFirst("sub")?.Value;
            // Fields not overwritten below keep whatever GetAsync returned for this id.
            UserSettings settings = await UserSettingsService.GetAsync(userId);
            settings.UserName = result.User.Identity.Name;
            settings.UserId = userId;
            settings.AccessToken = result.AccessToken;
            settings.RefreshToken = result.RefreshToken;
            settings.IdentityToken = result.IdentityToken;
            settings.Picture = result.User.Claims.FirstOrDefault(x => x.Type == "picture")?.Value;
            return settings;
        }

        /// <summary>
        /// Only reports the failure; settings and tokens are left untouched.
        /// </summary>
        [RelayCommand]
        private void LoginFailed(LoginResult result)
        {
            AppControl.SetToast(
                Strings.common_auth,
                Strings.user_login_fail,
                InfoBarSeverity.Error
            );
        }
    }
}
