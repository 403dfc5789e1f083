/*
 * Holds the chosen user and the entered PIN for one step of a FlowManager flow that sets an
 * offline user's password. Description is recomputed whenever SelectedUser changes. Entering a PIN
 * stores it and advances the flow.
 */
using System.Threading.Tasks;
using BRALEREX.ElneRa.WinUI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.ViewModels
{
    public partial class SetOfflineUserPasswordViewModel : ObservableObject
    {
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(Description))]
        public partial GlobalUserReadDto? SelectedUser { get; set; }

        [ObservableProperty]
        public partial string? OfflineUserPinCode { get; set; }

        public string Description
        {
            get
            {
                // A null user or a blank name falls back to the localized default user name.
                var userName = string.IsNullOrWhiteSpace(SelectedUser?.Name) ? Strings.offline_user_set_password_default_user : SelectedUser.Name;
                return string.Format(Strings.offline_user_set_password_description_x, userName);
            }
        }

        [RelayCommand]
        private Task PinEntered(string pin)
        {
            OfflineUserPinCode = pin;
            // The PIN is stored before advancing, so it is already set when the flow moves to its
            // next step.
            FlowManager.Instance.NextStep();
            return Task.CompletedTask;
        }
    }
}
