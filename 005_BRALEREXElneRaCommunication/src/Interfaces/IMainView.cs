/*
 * Defines the main window's contract: root frame, outer grid and window, theme and wallpaper,
 * language, page navigation, flows, dialogs, toasts, the loading overlay, fullscreen, session
 * tokens and exit. AppControl forwards to the registered implementation of this interface, so a
 * new member here also needs a wrapper there before static callers can reach it.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;

namespace BRALEREX.ElneRa.Communication.Interfaces;

public interface IMainView
{
	Frame GetRootFrame();

	Window GetMainWindow();

	ElementTheme GetThemeColor();

	ElementTheme GetSystemThemeColor();

	void SetThemeColor(ElementTheme theme);

	/// <summary>
	/// Three overloads select the page by type argument, by type name string or by Type; the
	/// meaning of the returned object is left to the implementation.
	/// </summary>
	object NavigateTo<T>(object? data = null, bool resetFlow = true);

	object NavigateTo(string pageTypeName, object? data = null, bool resetFlow = true);

	object NavigateTo(Type type, object? data = null, bool resetFlow = true);

	void NavigateToStartupPage(bool promptForCancelFlow = true);

	void NavigateToDashboardPage(bool promptForCancelFlow = true);

	void NavigateToSettingsPage(bool promptForCancelFlow = true);

	void NavigateToMultiMaxPage(MultiMaxSettingsViewModel? settings = null);

	void NavigateToLogsPage(bool promptForCancelFlow = true);

	void NavigateToSystemLogsPage(bool promptForCancelFlow = true);

	void NavigateToWorkFileImportsPage(bool promptForCancelFlow = true);

	void NavigateToSelectUserPage(bool promptForCancelFlow = true);

	void NavigateToEulaPage(bool promptForCancelFlow = true);

	/// <summary>
	/// severity has no default here; AppControl supplies Informational when it forwards.
	/// </summary>
	void SetToast(string title, string message, InfoBarSeverity severity);

	void ShowNotSupportedOfflineDialog();

	/// <summary>
	/// okText and cancelText have no defaults, unlike the two translation fallback flags. Default
	/// values on an interface apply only to calls made through the interface type.
	/// </summary>
	void ShowDialog(string message, Action? okAction, Action? cancelAction, string okText, string cancelText, bool translationFallbackForOkButton = true, bool translationFallbackForCancelButton = true);

	void ShowDialog(string title, string message, Action? okAction, Action? cancelAction, string okText, string cancelText, bool translationFallbackForOkButton = true, bool translationFallbackForCancelButton = true);

	void GoBack(int? pageIndex = null);

	/// <summary>
	/// Returns bool, which AppControl hands back boxed as object.
	/// </summary>
	bool NavigateBackTo(Type pageType);

	void ShowLoading();

	Task ShowLoadingAsync();

	void HideLoading();

	void ResetLoading();

	void EnterFullscreen();

	void ExitFullscreen();

	void ToggleFullscreen();

	Task LogOut();

	Task<string> RefreshToken();

	bool CanGoBack(Type toPageType);

	Task NotifyLogin(string userId);

	Task AttachRefreshTokenHandlerAndValidate();

	void StartSensorCalibrationNeededFlow(SensorScanResultViewModel scanResult, Action? onCalibratedReturn = null);

	Grid GetOuterGrid();

	void NavigateToSensorListPage(bool promptForCancelFlow = true);

	void NavigateToCalibrationRodListPage(bool promptForCancelFlow = true);

	void SetTheme(string theme, IList<ResourceDictionary>? mergedDictionaries = null);
	void RestoreDefaultTheme(IList<ResourceDictionary>? mergedDictionaries = null, int minCount = 3);

	NavigationModel[] GetFlowNavigation(Type? currentPageType = null);

	void SetWallpaper();

	void SetLanguage();

	void ExitApp();

	bool HasFlow();

	void ToggleSideMenu();

	void StartRegisterSensorFlow();

	void StartRegisterCalibrationRodFlow();

	void NavigateToProjectsPage(bool promptForCancelFlow = true);

	void StartReplaceTagFlow();

	void StartGoOfflineFlow();

	void StartGoOnlineFlow();

	void StartBoltBatchFlow();

	void StartAssignBoltFlow();

	void StartMeasureBoltFlow();

	void NavigateToLookupTagPage(bool promptForCancelFlow = true);

	/// <summary>
	/// Returns a Task, unlike the other theme members, so holders of IMainView can await the theme
	/// load.
	/// </summary>
	Task LoadThemeColor();
}
