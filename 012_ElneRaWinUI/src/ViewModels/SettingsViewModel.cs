/*
 * Backs the settings page. InitializeAsync loads common and user settings, the Windows startup
 * state, the admin flag, the wallpaper choices and update availability while a loading indicator
 * is shown. The commands then save settings and apply their side effects: language change with
 * restart, wallpaper, a theme restart prompt, and startup registration. A flag keeps the
 * update-service subscription to one handler across repeated InitializeAsync calls, and Dispose
 * removes it. The offline work-file upload reads a picked .jsonl file, validates it, uploads it
 * and reports the outcome as a toast.
 */
#nullable enable
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ElneRa.WinUI.Flows;
using ElneRa.WinUI.Services;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using Microsoft.Windows.Storage.Pickers;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.Offline.WorkFile;
using BRALEREX.ElneRa.OfflineResolver.Services;
using ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.WinUI.Helpers;
using BRALEREX.ElneRa.WinUI.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels
{
    public partial class SettingsViewModel : ObservableObject
    {
        /// <summary>
        /// True while UpdateService_PropertyChanged is attached. Repeated InitializeAsync calls
        /// cannot stack handlers, and Dispose only detaches when one is attached.
        /// </summary>
        private bool _isUpdateServiceHooked;
        /// <summary>
        /// Normalized theme as last loaded or saved. SaveTheme compares against it
        /// case-insensitively to skip both the save and the restart prompt when nothing changed.
        /// </summary>
        private string? _lastSavedColorTheme;


        [ObservableProperty]
        public partial UserSettings UserSettings { get; set; }
        [ObservableProperty]
        public partial CommonSettings CommonSettings { get; set; }
        [ObservableProperty]
        public partial IEnumerable<ListValueItem> Wallpapers { get; set; }
        [ObservableProperty]
        public partial IEnumerable<ListValueItem> Themes { get; set; } = ThemeService.ThemeOptions;
        /// <summary>
        /// Re-read on every access and never raises change notification.
        /// </summary>
        public string? CurrentVersion => Installation.GetCurrentVersion();
        [ObservableProperty]
        public partial UpdateServiceBase? UpdateService { get; set; } = ServiceLocator.Resolve<UpdateServiceBase>();

        /// <summary>
        /// Also notifies HasAvailableUpdate, so bindings to the bool refresh whenever the
        /// visibility changes.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(HasAvailableUpdate))]
        [ObservableProperty]
        public partial Visibility AvailableUpdateVisible { get; set; }

        public bool HasAvailableUpdate => AvailableUpdateVisible == Visibility.Visible;

        [ObservableProperty]
        public partial IEnumerable<ListValueItem> Languages { get; set; } = new List<ListValueItem>
        {
            new ListValueItem { DisplayName=Strings.language_english,Value="en-US"},
            new ListValueItem { DisplayName=Strings.language_danish,Value="da-DK"},
            new ListValueItem { DisplayName=Strings.language_chinese,Value="zh-CN"}
        };
        [ObservableProperty]
        public partial IEnumerable<ListValueItem> PenTypes { get; set; } = new List<ListValueItem>
        {
            new ListValueItem { DisplayName=Strings.rfid_pen_type_wired_iid_pen_contactless,Value=0},
            new ListValueItem { DisplayName=Strings.rfid_pen_type_wireless_iid_pen_pro_hid_mode,Value=1}
        };
        [ObservableProperty]
        public partial bool ShowAdminTools { get; set; }

        /// <summary>
        /// The indicator is shown before the first await and hidden in finally, so a failing load
        /// step still dismisses it; the exception then reaches the caller.
        /// </summary>
        public async Task InitializeAsync()
        {
            await AppControl.ShowLoadingAsync();
            try
            {
                CommonSettings = await CommonSettingsService.GetAsync();
                // Normalizing here makes _lastSavedColorTheme match the form SaveTheme produces. A
                // stored non-normalized name would not then count as a change on the first
                // SaveTheme.
                CommonSettings.ColorTheme = ThemeService.NormalizeThemeName(CommonSettings.ColorTheme);
                _lastSavedColorTheme = CommonSettings.ColorTheme;
                var startupStatus = await WindowsStartupService.GetStatusAsync();
                // When startup is NotSupported, the stored value is kept; otherwise the actual
                // Windows state overrides it.
                if (startupStatus != WindowsStartupStatus.NotSupported)
                    CommonSettings.StartWithWindows = startupStatus == WindowsStartupStatus.Enabled;
                UserSettings = await  UserSettingsService.GetCurrentSettings();
                ShowAdminTools = TenantContext.Instance.CurrentUser.IsAdmin;
                // Each image becomes an item whose value is its absolute URI string.
                var wallpapers = (await ImageService.GetImagesAsync())
                        .Select(x => new ListValueItem
                        {
                            DisplayName = x.FileName,
                            Value = x.Url.AbsoluteUri
                        }).ToList();
                // An empty-valued "none" item, inserted first, lets the user choose no wallpaper.
                var noneItem = new ListValueItem
                {
                    DisplayName = Strings.common_none,
                    Value = string.Empty
                };

                // 插入到 List 的第一个位置
                wallpapers.Insert(0, noneItem);

                // Assigned only after the insert, so bindings receive the complete list in one
                // notification.
                Wallpapers = wallpapers;
                if (!_isUpdateServiceHooked)
                {
                    UpdateService!.PropertyChanged += UpdateService_PropertyChanged;
                    _isUpdateServiceHooked = true;
                }
                // Sets the initial state directly, because the handler only reacts to later
                // changes.
                AvailableUpdateVisible = UpdateService!.AvailableUpdateInfo == null ? Visibility.Collapsed : Visibility.Visible;
            }
            finally
            {
                AppControl.HideLoading();
            }

        }

        public void Dispose()
        {
            // Calling this when not hooked does nothing. Clearing the flag lets a later
            // InitializeAsync attach the handler again.
            if (!_isUpdateServiceHooked)
                return;

            UpdateService!.PropertyChanged -= UpdateService_PropertyChanged;
            _isUpdateServiceHooked = false;
        }

        private void UpdateService_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only these two properties affect availability; other property changes are ignored.
            if (e.PropertyName is nameof(UpdateServiceBase.Status) or nameof(UpdateServiceBase.AvailableUpdateInfo))
            {
                AvailableUpdateVisible = UpdateService!.AvailableUpdateInfo == null ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        [RelayCommand]
        private async Task Logout()
        {
            await AppControl.LogOut();
        }
        [RelayCommand]
        private async Task ShowReleaseNotes()
        {
            await AppControl.ShowReleaseNotesDialogAsync();
        }
        [RelayCommand]
        private async Task CheckForUpdates()
        {
            await UpdateService!.CheckForUpdatesAsync();
        }

        [RelayCommand]
        private async Task UpdateAndRestart()
        {
            await UpdateService!.ApplyAvailableVersionAndRestartAsync();
        }

        [RelayCommand]
        private async Task SaveChanges()
        {
            // User settings are saved first; if that save throws, common settings are not saved.
            await UserSettingsService.SaveAsync(UserSettings);
            await CommonSettingsService.SaveAsync(CommonSettings);
        }
        [RelayCommand]
        private async Task SaveStartWithWindows()
        {
            var status = await WindowsStartupService.ApplyAsync(CommonSettings.StartWithWindows);

            // Enabling can be refused by Windows. The checkbox is then turned back off and a
            // warning is shown, so the value saved below matches the real startup state.
            if (CommonSettings.StartWithWindows
                && status == WindowsStartupStatus.DisabledByUser)
            {
                CommonSettings.StartWithWindows = false;
                AppControl.SetToast(
                    Strings.settings_start_with_windows_title,
                    Strings.settings_start_with_windows_disabled_by_windows,
                    Microsoft.UI.Xaml.Controls.InfoBarSeverity.Warning);
            }

            await SaveChanges();
        }

        [RelayCommand]
        private async Task SaveLanguage()
        {
            // Settings are persisted before the restart so the new language survives it.
            await SaveChanges();
            AppControl.SetLanguage();
            AppInstance.Restart("");
        }

        [RelayCommand]
        public async Task SaveWallpaper()
        {
            await SaveChanges();
            AppControl.SetWallpaper();
        }

        [RelayCommand]
        private async Task SaveTheme()
        {
            // Normalizing before the comparison keeps the comparison consistent with the value
            // stored at load time.
            CommonSettings.ColorTheme = ThemeService.NormalizeThemeName(CommonSettings.ColorTheme);
            if (string.Equals(CommonSettings.ColorTheme, _lastSavedColorTheme, StringComparison.OrdinalIgnoreCase))
                return;

            // Unlike SaveChanges, only common settings are saved. The last-saved value is updated
            // only after the save returns, so after a failed save the next attempt still compares
            // against the old theme.
            await CommonSettingsService.SaveAsync(CommonSettings);
            _lastSavedColorTheme = CommonSettings.ColorTheme;

            // The restart happens only when the dialog's confirm callback runs.
            AppControl.ShowDialog(
                Strings.settings_theme_restart_prompt,
                () => AppInstance.Restart(""));
        }

        [RelayCommand]
        private async Task UploadOfflineFile()
        {
            // Every failure, including offline mode aside, validation, file reading, upload and a
            // null response, is reported as an error toast with the exception message, so the
            // command does not throw.
            try
            {
                // Checked before the picker opens, so an offline user is never asked to pick a
                // file.
                if (UserSettings.IsOffline)
                {
                    AppControl.SetToast(
                        Strings.common_file,
                        Strings.offline_mode_flow_go_file_require_online,
                        Microsoft.UI.Xaml.Controls.InfoBarSeverity.Warning);
                    return;
                }

                // The picker is tied to the main window's AppWindow id.
                var picker = new FileOpenPicker(AppControl.GetMainWindow().AppWindow.Id)
                {
                    SuggestedStartLocation = PickerLocationId.DocumentsLibrary,
                    FileTypeFilter = { ".jsonl" }
                };

                var file = await picker.PickSingleFileAsync();
                // A cancelled picker yields null and ends the command without a message.
                if (file == null)
                    return;

                // Runs after a file was picked and before any upload work.
                await AppControl.AttachRefreshTokenHandlerAndValidate();

                // The file is read once. Validation and upload each get their own read-only stream
                // over the same bytes, so the validator consuming its stream does not affect the
                // upload.
                var workFileBytes = await File.ReadAllBytesAsync(file.Path);
                await using (var validationStream = new MemoryStream(workFileBytes, writable: false))
                {
                    await OfflineWorkFileValidator.ValidateAsync(validationStream);
                }

                var fileName = Path.GetFileName(file.Path);
                // The factory gives the parameter a fresh stream every time it needs one; the
                // using disposes the parameter after the upload.
                using var uploadFile = new ReplayableFileParameter(
                    () => new MemoryStream(workFileBytes, writable: false),
                    fileName,
                    "application/x-ndjson");

                var response = await DataContext.Instance.WorkFileImportApi().UploadWorkFileAsync(
                    TenantContext.Instance.CurrentOrganization.Id,
                    uploadFile);
                // A null response counts as failure. Throwing routes it through the catch, which
                // shows the message with the file name.
                if (response == null)
                {
                    throw new InvalidOperationException(
                        string.Format(Strings.offline_mode_sync_up_uploading_failed, fileName));
                }

                AppControl.SetToast(
                    Strings.common_file,
                    Strings.offline_mode_flow_go_online_file_success,
                    Microsoft.UI.Xaml.Controls.InfoBarSeverity.Success);
            }
            catch (Exception ex)
            {
                AppControl.SetToast(
                    Strings.common_file,
                    ex.Message,
                    Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
            }
        }

        [RelayCommand]
        private void StartOfflineUserPreparation()
        {
            // Each call starts the flow with a new, empty model.
            var flow = new SetOfflineUserFlow(new OfflineUserFlowModel());
            FlowManager.Instance.StartFlow(flow);
        }
    }
}
