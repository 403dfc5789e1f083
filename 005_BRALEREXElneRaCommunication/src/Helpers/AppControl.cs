/*
 * Exposes the main window's navigation, dialogs, loading overlay, theme, fullscreen, session and
 * workflow operations as static calls, so code with no reference to the window can drive it. Every
 * member except the release-notes method resolves IMainView from ServiceLocator at the moment of
 * the call and forwards its arguments in the same order. Nothing is cached, so a registration made
 * later is picked up by the next call. An IMainView must be registered before any of those members
 * runs.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;

namespace BRALEREX.ElneRa.Communication.Helpers;

public static class AppControl
{
	public static Frame GetRootFrame()
	{
		return ServiceLocator.Resolve<IMainView>().GetRootFrame();
	}

	/// <summary>
	/// pageIndex is passed through as given; with the default null, the choice of target is left
	/// entirely to IMainView.
	/// </summary>
	public static void GoBack(int? pageIndex = null)
	{
		ServiceLocator.Resolve<IMainView>().GoBack(pageIndex);
	}

	public static bool CanGoBack(Type toPageType)
	{
		return ServiceLocator.Resolve<IMainView>().CanGoBack(toPageType);
	}

	public static Window GetMainWindow()
	{
		return ServiceLocator.Resolve<IMainView>().GetMainWindow();
	}

	public static Grid GetOuterGrid()
	{
		return ServiceLocator.Resolve<IMainView>().GetOuterGrid();
	}

	public static Microsoft.UI.Xaml.ElementTheme GetThemeColor()
	{
		return ServiceLocator.Resolve<IMainView>().GetThemeColor();
	}

	public static Microsoft.UI.Xaml.ElementTheme GetSystemThemeColor()
	{
		return ServiceLocator.Resolve<IMainView>().GetSystemThemeColor();
	}

	public static void SetThemeColor(Microsoft.UI.Xaml.ElementTheme theme)
	{
		ServiceLocator.Resolve<IMainView>().SetThemeColor(theme);
	}

	/// <summary>
	/// IMainView.NavigateBackTo returns bool, so the object returned here is that bool boxed, and
	/// callers must unbox it to read the result.
	/// </summary>
	public static object NavigateBackTo(Type pageType)
	{
		return ServiceLocator.Resolve<IMainView>().NavigateBackTo(pageType);
	}

	/// <summary>
	/// The three NavigateTo overloads pick the page by Type, by type argument or by name. Each
	/// forwards resetFlow, which defaults to true, and returns whatever object IMainView produces.
	/// </summary>
	public static object NavigateTo(Type pageType, object? data = null, bool resetFlow = true)
	{
		return ServiceLocator.Resolve<IMainView>().NavigateTo(pageType, data, resetFlow);
	}

	public static object NavigateTo<T>(object? data = null, bool resetFlow = true)
	{
		return ServiceLocator.Resolve<IMainView>().NavigateTo<T>(data, resetFlow);
	}

	/// <summary>
	/// This overload has no data parameter and always forwards null data, so navigating by name
	/// cannot carry a payload; use a Type-based overload for that.
	/// </summary>
	public static object NavigateTo(string pageName, bool resetFlow = true)
	{
		return ServiceLocator.Resolve<IMainView>().NavigateTo(pageName, null, resetFlow);
	}

	/// <summary>
	/// Each NavigateTo...Page helper forwards promptForCancelFlow, which defaults to true in all of
	/// them.
	/// </summary>
	public static void NavigateToDashboardPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToDashboardPage(promptForCancelFlow);
	}

	public static void NavigateToEulaPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToEulaPage(promptForCancelFlow);
	}

	public static void NavigateToStartupPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToStartupPage(promptForCancelFlow);
	}

	public static void NavigateToSettingsPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToSettingsPage(promptForCancelFlow);
	}

	public static void NavigateToLogsPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToLogsPage(promptForCancelFlow);
	}

	public static void NavigateToSystemLogsPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToSystemLogsPage(promptForCancelFlow);
	}

	public static void NavigateToWorkFileImportsPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToWorkFileImportsPage(promptForCancelFlow);
	}

	/// <summary>
	/// IMainView.SetToast declares no default severity; the Informational default exists only in
	/// this wrapper.
	/// </summary>
	public static void SetToast(string title, string message, InfoBarSeverity severity = InfoBarSeverity.Informational)
	{
		ServiceLocator.Resolve<IMainView>().SetToast(title, message, severity);
	}

	public static void ShowNotSupportedOfflineDialog()
	{
		ServiceLocator.Resolve<IMainView>().ShowNotSupportedOfflineDialog();
	}

	/// <summary>
	/// okText and cancelText default to null here and are forwarded as null. The interface declares
	/// them without defaults, so this wrapper is what makes them optional. Both translation
	/// fallback flags default to true.
	/// </summary>
	public static void ShowDialog(string message, Action? okAction = null, Action? cancelAction = null, string okText = null, string cancelText = null, bool translationFallbackForOkButton = true, bool translationFallbackForCancelButton = true)
	{
		ServiceLocator.Resolve<IMainView>().ShowDialog(message, okAction, cancelAction, okText, cancelText, translationFallbackForOkButton, translationFallbackForCancelButton);
	}

	public static void ShowDialog(string title, string message, Action? okAction = null, Action? cancelAction = null, string okText = null, string cancelText = null, bool translationFallbackForOkButton = true, bool translationFallbackForCancelButton = true)
	{
		ServiceLocator.Resolve<IMainView>().ShowDialog(title, message, okAction, cancelAction, okText, cancelText, translationFallbackForOkButton, translationFallbackForCancelButton);
	}

	/// <summary>
	/// Unlike every other member, this resolves UpdateServiceBase rather than IMainView, so it
	/// depends on an update service being registered. Awaiting lets an exception from the dialog
	/// surface in the caller.
	/// </summary>
	public static async Task ShowReleaseNotesDialogAsync()
	{
		await ServiceLocator.Resolve<UpdateServiceBase>().ShowReleaseNotesDialogAsync();
	}

	public static void ShowLoading()
	{
		ServiceLocator.Resolve<IMainView>().ShowLoading();
	}

	/// <summary>
	/// Forwards the view's Task and awaits it, so the caller resumes only after the view finishes
	/// showing the loading state.
	/// </summary>
	public static async Task ShowLoadingAsync()
	{
		await ServiceLocator.Resolve<IMainView>().ShowLoadingAsync();
	}

	public static void HideLoading()
	{
		ServiceLocator.Resolve<IMainView>().HideLoading();
	}

	public static void ResetLoading()
	{
		ServiceLocator.Resolve<IMainView>().ResetLoading();
	}

	public static void EnterFullscreen()
	{
		ServiceLocator.Resolve<IMainView>().EnterFullscreen();
	}

	public static void ExitFullscreen()
	{
		ServiceLocator.Resolve<IMainView>().ExitFullscreen();
	}

	public static void ToggleFullscreen()
	{
		ServiceLocator.Resolve<IMainView>().ToggleFullscreen();
	}

	/// <summary>
	/// LogOut, RefreshToken, NotifyLogin and AttachRefreshTokenHandlerAndValidate return the view's
	/// Task without awaiting it. A failure inside that task therefore appears when the caller
	/// awaits it, not inside the wrapper.
	/// </summary>
	public static Task LogOut()
	{
		return ServiceLocator.Resolve<IMainView>().LogOut();
	}

	/// <summary>
	/// Yields the string produced by the view's Task; nothing here checks or stores it.
	/// </summary>
	public static Task<string> RefreshToken()
	{
		return ServiceLocator.Resolve<IMainView>().RefreshToken();
	}

	public static void NavigateToMultiMaxPage(MultiMaxSettingsViewModel settings = null)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToMultiMaxPage(settings);
	}

	public static Task NotifyLogin(string userId)
	{
		return ServiceLocator.Resolve<IMainView>().NotifyLogin(userId);
	}

	public static void NavigateToSelectUserPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToSelectUserPage(promptForCancelFlow);
	}

	public static Task AttachRefreshTokenHandlerAndValidate()
	{
		return ServiceLocator.Resolve<IMainView>().AttachRefreshTokenHandlerAndValidate();
	}

	/// <summary>
	/// onCalibratedReturn is optional and is passed through with scanResult; whether and when it
	/// runs is decided by IMainView.
	/// </summary>
	public static void StartSensorCalibrationNeededFlow(SensorScanResultViewModel scanResult, Action? onCalibratedReturn = null)
	{
		ServiceLocator.Resolve<IMainView>().StartSensorCalibrationNeededFlow(scanResult, onCalibratedReturn);
	}

	public static void NavigateToSensorListPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToSensorListPage(promptForCancelFlow);
	}

	public static void NavigateToCalibrationRodListPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToCalibrationRodListPage(promptForCancelFlow);
	}

	public static void SetTheme(string theme, IList<ResourceDictionary>? mergedDictionaries = null)
	{
		ServiceLocator.Resolve<IMainView>().SetTheme(theme, mergedDictionaries);
	}

	/// <summary>
	/// minCount defaults to 3, the same default the interface declares, and mergedDictionaries
	/// defaults to null; both are forwarded unchanged.
	/// </summary>
	public static void RestoreDefaultTheme(IList<ResourceDictionary>? mergedDictionaries = null, int minCount = 3)
	{
		ServiceLocator.Resolve<IMainView>().RestoreDefaultTheme(mergedDictionaries, minCount);
	}

	/// <summary>
	/// currentPageType may be null. The array comes straight from the view and is not copied here.
	/// </summary>
	public static NavigationModel[] GetFlowNavigation(Type? currentPageType = null)
	{
		return ServiceLocator.Resolve<IMainView>().GetFlowNavigation(currentPageType);
	}

	public static void SetWallpaper()
	{
		ServiceLocator.Resolve<IMainView>().SetWallpaper();
	}

	public static void SetLanguage()
	{
		ServiceLocator.Resolve<IMainView>().SetLanguage();
	}

	public static void ExitApp()
	{
		ServiceLocator.Resolve<IMainView>().ExitApp();
	}

	public static bool HasFlow()
	{
		return ServiceLocator.Resolve<IMainView>().HasFlow();
	}

	public static void ToggleSideMenu()
	{
		ServiceLocator.Resolve<IMainView>().ToggleSideMenu();
	}

	/// <summary>
	/// The Start...Flow wrappers take no arguments and only ask the view to begin the named flow.
	/// </summary>
	public static void StartRegisterSensorFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartRegisterSensorFlow();
	}

	public static void StartRegisterCalibrationRodFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartRegisterCalibrationRodFlow();
	}

	public static void NavigateToProjectsPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToProjectsPage(promptForCancelFlow);
	}

	public static void StartReplaceTagFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartReplaceTagFlow();
	}

	public static void StartGoOfflineFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartGoOfflineFlow();
	}

	public static void StartGoOnlineFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartGoOnlineFlow();
	}

	public static void StartBoltBatchFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartBoltBatchFlow();
	}

	public static void StartAssignBoltFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartAssignBoltFlow();
	}

	public static void StartMeasureBoltFlow()
	{
		ServiceLocator.Resolve<IMainView>().StartMeasureBoltFlow();
	}

	public static void NavigateToLookupTagPage(bool promptForCancelFlow = true)
	{
		ServiceLocator.Resolve<IMainView>().NavigateToLookupTagPage(promptForCancelFlow);
	}

	/// <summary>
	/// The interface member returns a Task, but this wrapper returns nothing, so its callers cannot
	/// await the theme load.
	/// </summary>
	public static void LoadThemeColor()
	{
		ServiceLocator.Resolve<IMainView>().LoadThemeColor();
	}
}
