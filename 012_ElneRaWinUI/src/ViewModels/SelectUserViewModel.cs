/*
 * Shows the users that have a PIN code, plus one extra entry for adding a new user. A click on an
 * entry with an empty or null id, which the extra entry carries, opens the login page. Any other
 * id opens the PIN entry page for that user.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Shared.Localization;
using ElneRa.WinUI.Views.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels
{
    public partial class SelectUserViewModel : ObservableObject
    {
        [ObservableProperty]
        private ICollection<UserSettings> _availableUsers;

        public async Task InitializeAsync() {
            await AppControl.ShowLoadingAsync();

            var availUsers = await UserSettingsService.GetAllWithPinCodeAsync();
            AddNewUserButton(availUsers);
            AvailableUsers = availUsers;

            AppControl.HideLoading();
        }

        /// <summary>
        /// The extra entry is marked by an empty UserId and uses UserName and DeviceId to hold the
        /// button label and description; it is added to the fetched collection itself before that
        /// collection is published.
        /// </summary>
        private void AddNewUserButton(ICollection<UserSettings> availUsers) {
            availUsers.Add(
                new UserSettings {
                    UserId = "",
                    UserName = Strings.select_user_new_user,
                    DeviceId = Strings.select_user_add_new_user_description
                }
            );
        }

        [RelayCommand]
        public void UserClicked(string userId) {
            // An empty id can only come from the add-new-user entry created above.
            if (string.IsNullOrEmpty(userId)) {
                AppControl.NavigateTo<AuthLoginPage>(null, true);
                return;
            }

            AppControl.NavigateTo<EnterUserPinPage>(new EnterUserPinViewModel {
                SelectedUserId = userId
            }, true);
        }
    }
}
