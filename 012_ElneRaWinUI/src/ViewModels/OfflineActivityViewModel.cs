using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Models;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.ViewModels;

/// <summary>
/// Controls the offline activity page navigation and actions.
/// </summary>
public partial class OfflineActivityViewModel : ObservableObject
{
	/// <summary>
	/// The current user offline settings.
	/// </summary>
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(OfflineActionButtonText))]
	private UserSettings? settings;

	/// <summary>
	/// The offline activity records shown on the page.
	/// </summary>
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(HasActivity))]
	[NotifyPropertyChangedFor(nameof(HasNoActivity))]
	private ObservableCollection<ActivityDisplayItem> activity = new();

	/// <summary>
	/// Gets a value indicating whether at least one offline activity record is available.
	/// </summary>
	public bool HasActivity => Activity.Count > 0;

	/// <summary>
	/// Gets a value indicating whether no offline activity records are available.
	/// </summary>
	public bool HasNoActivity => !HasActivity;

	/// <summary>
	/// Gets the action button label.
	/// </summary>
	public string OfflineActionButtonText {
		get {
			// A null Settings counts as not permanently offline, so the label defaults to going
			// online.
			return (Settings?.IsPermanentOfflineUser ?? false)
				? Strings.offline_mode_sync_up_export_data
				: Strings.offline_mode_flow_button_go_online;
		}
	}

	/// <summary>
	/// Initializes offline activity and user settings for the page.
	/// </summary>
	/// <returns>A task that completes when the page data has been loaded.</returns>
	public async Task InitializeAsync()
	{
		// Hidden in the finally block so a failed settings or queue load never leaves the loading
		// indicator showing.
		await AppControl.ShowLoadingAsync();

		try
		{
			Settings = await UserSettingsService.GetCurrentSettings();

			var activity = await OfflineActivityLoader.LoadAsync();
			// Replacing the whole collection raises the Activity change and with it HasActivity
			// and HasNoActivity, which adding items in place would not.
			Activity = new ObservableCollection<ActivityDisplayItem>(activity);
		}
		finally
		{
			AppControl.HideLoading();
		}
	}

	[RelayCommand]
	private static void GoOnline()
	{
		AppControl.StartGoOnlineFlow();
	}
}
