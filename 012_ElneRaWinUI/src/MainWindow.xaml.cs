using ElneRa.WinUI.Flows;
using ElneRa.WinUI.Services;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Overview;
using ElneRa.WinUI.Views.Project;
using ElneRa.WinUI.Views.Shared;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.OfflineResolver.Exceptions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.Services;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;
using BRALEREX.ElneRa.WinUI.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace ElneRa.WinUI;

/// <summary>
/// The application window: title bar, side menu, the frame that holds the pages, toasts, the
/// loading overlay, dialogs and the PIN lock. It is the <see cref="IMainView"/> that AppControl
/// forwards to.
/// </summary>
public sealed partial class MainWindow : Window, IMainView
{
    /// <summary>
    /// App.xaml merges the WinUI controls, the application colours and the colour theme; a theme
    /// applied for a flow is added after these.
    /// </summary>
    private const int BaseDictionaryCount = 3;
    private const int MaxToasts = 5;

    private readonly SemaphoreSlim _dialogGate = new(1, 1);
    private readonly SessionNotificationManager _sessionNotifications;
    private int _loadingCount;
    private bool _isNotSupportedOfflineDialogOpen;
    private string? _lockedUserId;
    private string? _lockedUserPin;

    public MainWindow()
    {
        InitializeComponent();

        // API failures and retries reach the user as toasts, whichever client raised them.
        DataContext.Instance.OnException = OnApiException;
        DataContext.Instance.OnRetry = OnApiRetry;

        AutomationTestHooks.RegisterClearToastsHandler(ClearToastsAsync);

        // Locking Windows locks the app: the signed-in user enters the PIN again on unlock.
        _sessionNotifications = new SessionNotificationManager(this);
        _sessionNotifications.SessionLocked += SessionNotifications_SessionLocked;
        try
        {
            _sessionNotifications.Start();
        }
        catch (InvalidOperationException)
        {
            // Without session notifications the app does not lock itself with Windows.
        }

        Closed += MainWindow_Closed;
    }

    private void MainWindow_Closed(object sender, WindowEventArgs args)
    {
        DataContext.Instance.OnException = null!;
        DataContext.Instance.OnRetry = null!;
        _sessionNotifications.Dispose();
    }

    #region Window parts

    public Frame GetRootFrame() => RootFrame;

    public Window GetMainWindow() => this;

    public Grid GetOuterGrid() => OuterGrid;

    public void ExitApp()
    {
        // Closing the only window ends the application; App's Closed handler releases the sound
        // and serial services.
        Close();
    }

    public void ToggleSideMenu()
    {
        RunOnUi(() =>
        {
            if (!AppTitleBar.IsMainMenuEnabled)
                return;

            SideMenu.IsPaneOpen = !SideMenu.IsPaneOpen;
        });
    }

    public void SetUserProfile(string userName, string? picture)
    {
        AppTitleBar.Username = userName;
        AppTitleBar.Picture = picture ?? string.Empty;
    }

    #endregion

    #region Navigation

    public object NavigateTo<T>(object? data = null, bool resetFlow = true)
    {
        return NavigateTo(typeof(T), data, resetFlow);
    }

    public object NavigateTo(string pageTypeName, object? data = null, bool resetFlow = true)
    {
        // Accepts a full type name or the bare class name of a page in this assembly.
        var pageType = typeof(MainWindow).Assembly.GetTypes()
            .FirstOrDefault(t => t.FullName == pageTypeName || t.Name == pageTypeName)
            ?? throw new ArgumentException($"No page named {pageTypeName}.", nameof(pageTypeName));
        return NavigateTo(pageType, data, resetFlow);
    }

    public object NavigateTo(Type type, object? data = null, bool resetFlow = true)
    {
        return Navigate(type, data, resetFlow, null);
    }

    /// <summary>
    /// A navigation to the page of the current flow step belongs to that flow and never ends it;
    /// any other navigation ends the flows when resetFlow is set.
    /// </summary>
    private object Navigate(Type type, object? data, bool resetFlow, NavigationTransitionInfo? transition)
    {
        if (resetFlow && FlowManager.Instance.CurrentStep?.PageType != type)
            FlowManager.Instance.ClearFlows();

        SideMenu.IsPaneOpen = false;
        if (transition is null)
            RootFrame.Navigate(type, data);
        else
            RootFrame.Navigate(type, data, transition);

        return RootFrame.Content;
    }

    /// <summary>
    /// Runs the navigation at once, or, while a flow runs and the caller asks for it, after the user
    /// confirms that the flow ends.
    /// </summary>
    private void LeaveFlowAnd(Action navigate, bool promptForCancelFlow)
    {
        if (promptForCancelFlow && HasFlow())
        {
            ShowDialog(Strings.flow_cancel_confirm, navigate, null, Strings.flow_exit, null!);
            return;
        }

        navigate();
    }

    /// <summary>
    /// The start page, with no way back: it routes to PIN entry, user selection or sign-in.
    /// </summary>
    public void NavigateToStartupPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() =>
        {
            ResetLoading();
            NavigateTo(typeof(StartupPage));
            RootFrame.BackStack.Clear();
        }, promptForCancelFlow);
    }

    public void NavigateToDashboardPage(bool promptForCancelFlow = true)
    {
        NavigateToDashboardPage(promptForCancelFlow, animated: true);
    }

    /// <summary>
    /// The dashboard is the root of the signed-in pages, so the history before it is dropped.
    /// Without a signed-in user the start page stands in for it.
    /// </summary>
    public void NavigateToDashboardPage(bool promptForCancelFlow = true, bool animated = true)
    {
        LeaveFlowAnd(() =>
        {
            if (!TenantContext.Instance.IsUserLoaded)
            {
                NavigateToStartupPage(false);
                return;
            }

            Navigate(typeof(DashboardPage), null, true, animated ? null : new SuppressNavigationTransitionInfo());
            RootFrame.BackStack.Clear();
        }, promptForCancelFlow);
    }

    public void NavigateToSettingsPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(SettingsPage)), promptForCancelFlow);
    }

    /// <summary>
    /// The gauge on its own runs as a flow of its own; inside another flow it is nested and returns
    /// to that flow when it ends.
    /// </summary>
    public void NavigateToMultiMaxPage(MultiMaxSettingsViewModel? settings = null)
    {
        FlowManager.Instance.StartFlow(new DetachedMultiMaxFlow(settings));
    }

    public void NavigateToLogsPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(LogsPage)), promptForCancelFlow);
    }

    public void NavigateToSystemLogsPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(SystemLogsPage)), promptForCancelFlow);
    }

    public void NavigateToWorkFileImportsPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(WorkFileImportsPage)), promptForCancelFlow);
    }

    public void NavigateToSelectUserPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(SelectUserPage)), promptForCancelFlow);
    }

    public void NavigateToEulaPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(EulaPage)), promptForCancelFlow);
    }

    public void NavigateToSensorListPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(SensorListPage)), promptForCancelFlow);
    }

    public void NavigateToCalibrationRodListPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(CalibrationRodListPage)), promptForCancelFlow);
    }

    public void NavigateToProjectsPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(DirectoryPage)), promptForCancelFlow);
    }

    public void NavigateToLookupTagPage(bool promptForCancelFlow = true)
    {
        LeaveFlowAnd(() => NavigateTo(typeof(TagLookupPage)), promptForCancelFlow);
    }

    /// <summary>
    /// Inside a flow, back is the previous step (or, from the first step, the flow before it).
    /// Otherwise pageIndex counts the pages after the dashboard, as the breadcrumbs show them, and
    /// back returns to that page.
    /// </summary>
    public void GoBack(int? pageIndex = null)
    {
        if (HasFlow())
        {
            FlowManager.Instance.PrevStep();
            return;
        }

        if (pageIndex is int index)
        {
            int target = FirstPageAfterDashboard() + index;
            while (RootFrame.BackStack.Count > target + 1)
                RootFrame.BackStack.RemoveAt(RootFrame.BackStack.Count - 1);
        }

        if (RootFrame.CanGoBack)
            RootFrame.GoBack();
        else
            NavigateToDashboardPage(false);
    }

    public bool NavigateBackTo(Type pageType)
    {
        int index = RootFrame.BackStack.ToList().FindLastIndex(entry => entry.SourcePageType == pageType);
        if (index < 0)
            return false;

        while (RootFrame.BackStack.Count > index + 1)
            RootFrame.BackStack.RemoveAt(RootFrame.BackStack.Count - 1);
        RootFrame.GoBack();
        return true;
    }

    /// <summary>
    /// The dashboard and the start page are where back ends.
    /// </summary>
    public bool CanGoBack(Type toPageType)
    {
        if (toPageType == typeof(DashboardPage) || toPageType == typeof(StartupPage))
            return false;

        return HasFlow() || RootFrame.CanGoBack;
    }

    /// <summary>
    /// The breadcrumbs: the steps of the running flow, or else the dashboard, the pages opened
    /// after it and the current page. The sign-in pages have none.
    /// </summary>
    public NavigationModel[] GetFlowNavigation(Type? currentPageType = null)
    {
        var flow = FlowManager.Instance.CurrentFlow;
        if (flow is not null)
        {
            IFlowStep? current;
            try
            {
                current = flow.CurrentStep;
            }
            catch (ArgumentOutOfRangeException)
            {
                // The flow has not entered its first step yet.
                current = null;
            }

            return flow.Steps.Select(step => new NavigationModel
            {
                PageName = step.StepName ?? PageTitle(step.PageType),
                Type = step.PageType,
                IsCurrentFlow = true,
                IsCurrentStep = current is not null && step == current,
                IsPreviousStep = current is not null && FlowManager.Instance.IsPrevStep(step),
                IsNextStep = current is not null && FlowManager.Instance.IsNextStep(step),
            }).ToArray();
        }

        var pageType = currentPageType ?? RootFrame.CurrentSourcePageType;
        if (pageType is null || IsSignInPage(pageType))
            return [];

        var navigation = new List<NavigationModel>
        {
            new() { PageName = Strings.common_dashboard, Type = typeof(DashboardPage), IsPreviousStep = pageType != typeof(DashboardPage), IsCurrentStep = pageType == typeof(DashboardPage) }
        };
        if (pageType != typeof(DashboardPage))
        {
            foreach (var entry in RootFrame.BackStack.Skip(FirstPageAfterDashboard()))
                navigation.Add(new NavigationModel { PageName = PageTitle(entry.SourcePageType), Type = entry.SourcePageType, IsPreviousStep = true });
            navigation.Add(new NavigationModel { PageName = PageTitle(pageType), Type = pageType, IsCurrentStep = true });
        }

        return [.. navigation];
    }

    private int FirstPageAfterDashboard()
    {
        return RootFrame.BackStack.ToList().FindLastIndex(entry => entry.SourcePageType == typeof(DashboardPage)) + 1;
    }

    /// <summary>
    /// A readable name from the page type, until the page's own title replaces it: "WorkFileImportsPage"
    /// gives "Work file imports".
    /// </summary>
    private static string PageTitle(Type pageType)
    {
        string name = Regex.Replace(pageType.Name, "Page$", string.Empty);
        string words = Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " ").ToLowerInvariant();
        return words.Length == 0 ? pageType.Name : char.ToUpperInvariant(words[0]) + words[1..];
    }

    private static bool IsSignInPage(Type pageType)
    {
        return pageType == typeof(StartupPage)
            || pageType == typeof(AuthLoginPage)
            || pageType == typeof(EnterUserPinPage)
            || pageType == typeof(CreateUserPinPage)
            || pageType == typeof(SelectUserPage);
    }

    private void RootFrame_Navigated(object sender, NavigationEventArgs e)
    {
        // The side menu serves a signed-in user only.
        AppTitleBar.IsMainMenuEnabled = TenantContext.Instance.IsUserLoaded && !IsSignInPage(e.SourcePageType);
        SideMenu.IsPaneOpen = false;
    }

    private async void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
    {
        e.Handled = true;
        SetToast(Strings.common_error, e.Exception.Message, InfoBarSeverity.Error);
        await LoggerService.LogError($"Navigation to {e.SourcePageType?.FullName} failed{Environment.NewLine}{e.Exception}");
    }

    #endregion

    #region Flows

    public bool HasFlow() => FlowManager.Instance.CurrentFlow is not null;

    /// <summary>
    /// A flow started from the menu or the dashboard replaces a running one, once the user agrees.
    /// </summary>
    private void StartFlow(PageFlow flow)
    {
        LeaveFlowAnd(() =>
        {
            FlowManager.Instance.ClearFlows();
            FlowManager.Instance.StartFlow(flow);
        }, promptForCancelFlow: true);
    }

    public void StartRegisterSensorFlow()
    {
        StartFlow(new RegisterSensorFlow(new RegisterSensorFlowModel()));
    }

    public void StartRegisterCalibrationRodFlow()
    {
        StartFlow(new RegisterCalibrationRodFlow(new RegisterCalbrationRodFlowModel()));
    }

    public void StartReplaceTagFlow()
    {
        StartFlow(new ReplaceTagFlow(new ReplaceTagFlowModel()));
    }

    public void StartGoOfflineFlow()
    {
        StartFlow(new GoOfflineFlow(new GoOfflineFlowModel()));
    }

    public void StartGoOnlineFlow()
    {
        StartFlow(new GoOnlineFlow(new GoOnlineFlowModel()));
    }

    public void StartBoltBatchFlow()
    {
        StartFlow(new BoltBatchFlow(new BoltBatchFlowModel()));
    }

    public void StartAssignBoltFlow()
    {
        StartFlow(new AssignBoltFlow(new AssignBoltFlowModel()));
    }

    public void StartMeasureBoltFlow()
    {
        StartFlow(new MeasureBoltFlow(new MeasureBoltFlowModel()));
    }

    /// <summary>
    /// Calibrates the scanned sensor (or, with no sensor id, the one scanned first in the flow) as a
    /// flow nested in the running one; when the calibration completes, the scan result takes the
    /// new calibration and onCalibratedReturn runs. For a known sensor the flow opens with the page
    /// that says why it is needed.
    /// </summary>
    public void StartSensorCalibrationNeededFlow(SensorScanResultViewModel scanResult, Action? onCalibratedReturn = null)
    {
        var flow = new SensorAndDeviceCalbrationFlow(
            new SensorAndDeviceCalbrationFlowModel { ExpectedSensorId = scanResult?.SensorId! },
            model =>
            {
                if (scanResult is not null)
                {
                    scanResult.CalibrationId = model.Calibration.CalibrationId;
                    scanResult.MeasuredAt = model.Calibration.CalibrationMeasuredAt;
                    scanResult.SensorOffsetNs = model.Settings.SensorOffsetNs ?? scanResult.SensorOffsetNs;
                }
                onCalibratedReturn?.Invoke();
            });

        if (!string.IsNullOrEmpty(scanResult?.SensorId))
        {
            flow.Steps.Insert(0, new FlowStep<SensorAndDeviceCalibrationNeededPage, SensorAndDeviceCalibrationNeededViewModel>(
                Strings.sensor_calibration_needed_title,
                mappingIn: viewModel => viewModel.Calibration = flow.FlowModel.Calibration));
        }

        FlowManager.Instance.StartFlow(flow);
    }

    #endregion

    #region Sign-in and sign-out

    /// <summary>
    /// Opens the session of a user who has signed in, entered the PIN or synced as an offline user:
    /// tokens (online) or the offline outbox, the user and organizations, the user's theme and
    /// wallpaper, then the license agreement if a newer one waits for acceptance, else the
    /// dashboard.
    /// </summary>
    public async Task NotifyLogin(string userId)
    {
        FlowManager.Instance.ClearFlows();

        var settings = await UserSettingsService.GetAsync(userId);
        await UserSettingsService.SetCurrentSettings(settings);

        // Offline mode is set before the tenant loads, so the load goes through the offline
        // resolver.
        DataContext.Instance.IsOffline = settings.IsOffline;
        if (settings.IsOffline)
        {
            HttpContext.Instance.SetAccessToken(settings.AccessToken);
            DataContext.Instance.CreateOfflineActionBuilder();
        }
        else
        {
            await AttachRefreshTokenHandlerAndValidate();
        }

        if (!await TenantContext.Instance.OnLogInSuccessAsync())
        {
            SetToast(Strings.common_auth, Strings.user_no_organizations, InfoBarSeverity.Error);
            NavigateToStartupPage(false);
            return;
        }

        SetUserProfile(settings.UserName, settings.Picture);
        LoadOrganizations();
        MainMenu.ShowAdminTools = TenantContext.Instance.CurrentUser.IsAdmin;
        await LoadThemeColor();
        SetWallpaper();

        bool eulaPending;
        try
        {
            eulaPending = await IsEulaAcceptancePendingAsync();
        }
        catch (Exception ex)
        {
            // The agreement could not be checked: the agreement page asks again, rather than
            // letting the user past it.
            await LoggerService.LogError($"{Strings.eula_title}{Environment.NewLine}{ex}");
            eulaPending = true;
        }

        if (eulaPending)
        {
            NavigateToEulaPage(false);
            RootFrame.BackStack.Clear();
        }
        else
        {
            NavigateToDashboardPage(false);
        }
    }

    /// <summary>
    /// The agreement is served online only; offline the user works under the one accepted online.
    /// </summary>
    private static async Task<bool> IsEulaAcceptancePendingAsync()
    {
        if (DataContext.Instance.IsOffline)
            return false;

        var eula = await DataContext.Instance.UserManagementApi().GetActiveEulaV2Async();
        return eula is not null && eula.Id != TenantContext.Instance.CurrentUser.SignedEula?.EulaId;
    }

    private void LoadOrganizations()
    {
        var current = TenantContext.Instance.CurrentOrganization;
        AppTitleBar.Organizations = TenantContext.Instance.AvailableOrganizations
            .Select(o => new Organization { Id = o.Id, Name = o.Name, IsSelected = o.Id == current.Id })
            .ToList();
        AppTitleBar.Title = current.Name;
    }

    private void AppTitleBar_OrganizationChanged(object? sender, BRALEREX.ElneRa.Components.Controls.TitleBar.OrganizationChangedEventArgs e)
    {
        var organization = e.SelectedOrganization;
        if (organization.Id == TenantContext.Instance.CurrentOrganization.Id)
            return;

        // The data of the other organization starts from the dashboard; a running flow belongs to
        // the organization it started in.
        FlowManager.Instance.ClearFlows();
        TenantContext.Instance.OnChangeOrganization(organization.Id);
        AppTitleBar.Title = organization.Name;
        SetToast(Strings.common_organization, organization.Name, InfoBarSeverity.Informational);
        NavigateToDashboardPage(false);
    }

    /// <summary>
    /// Ends the session at the identity provider (online), clears the user's tokens and PIN on this
    /// PC and returns to the start page.
    /// </summary>
    public async Task LogOut()
    {
        await ShowLoadingAsync();
        try
        {
            var settings = await UserSettingsService.GetCurrentSettings();
            if (settings is not null)
            {
                if (!settings.IsOffline && !string.IsNullOrEmpty(settings.IdentityToken))
                {
                    try
                    {
                        await AuthenticationService.Instance.LogoutAsync(settings.IdentityToken);
                    }
                    catch (Exception ex)
                    {
                        // The provider session could not be ended; the tokens on this PC are
                        // cleared all the same.
                        await LoggerService.LogWarning($"{Strings.common_logout}{Environment.NewLine}{ex.Message}");
                    }
                }

                settings.ClearToken();
                await UserSettingsService.SaveAsync(settings);
            }

            await EndSessionAsync();
            NavigateToStartupPage(false);
        }
        finally
        {
            ResetLoading();
        }
    }

    /// <summary>
    /// Closes the session in memory (tokens, tenant, flows, profile); the stored user stays as it is.
    /// </summary>
    private async Task EndSessionAsync()
    {
        FlowManager.Instance.ClearFlows();
        HttpContext.Instance.RefreshAccessTokenHandler = null;
        HttpContext.Instance.ClearAccessToken();
        await TenantContext.Instance.OnLogOutSuccessAsync();

        SetUserProfile(string.Empty, null);
        AppTitleBar.Organizations = [];
        AppTitleBar.Title = string.Empty;
        AppTitleBar.IsMainMenuEnabled = false;
        MainMenu.ShowAdminTools = false;
        SideMenu.IsPaneOpen = false;
    }

    /// <summary>
    /// Renews the tokens of the current user with the refresh token and stores them; an empty
    /// string when that is not possible, which ends the use of the old token.
    /// </summary>
    public async Task<string> RefreshToken()
    {
        var settings = await UserSettingsService.GetCurrentSettings();
        if (settings is null || string.IsNullOrEmpty(settings.RefreshToken))
            return string.Empty;

        var result = await AuthenticationService.Instance.RefreshTokenAsync(settings.RefreshToken);
        if (result.IsError || string.IsNullOrEmpty(result.AccessToken))
        {
            await LoggerService.LogWarning($"{Strings.common_auth}: {result.Error}");
            return string.Empty;
        }

        // A provider that does not rotate refresh tokens sends none back; the old one stays valid.
        settings.SetNewToken(result.AccessToken, result.RefreshToken ?? settings.RefreshToken, result.IdentityToken ?? settings.IdentityToken!);
        await UserSettingsService.SaveAsync(settings);
        return result.AccessToken;
    }

    /// <summary>
    /// Lets HttpContext renew the token before it expires, and renews it now if it already has.
    /// </summary>
    public async Task AttachRefreshTokenHandlerAndValidate()
    {
        HttpContext.Instance.RefreshAccessTokenHandler = RefreshToken;
        var settings = await UserSettingsService.GetCurrentSettings();
        await HttpContext.Instance.SetAccessTokenAsync(settings?.AccessToken ?? string.Empty);
    }

    #endregion

    #region PIN lock

    private async void SessionNotifications_SessionLocked()
    {
        if (!TenantContext.Instance.IsUserLoaded)
            return;

        var settings = await UserSettingsService.GetCurrentSettings();
        if (settings is null || string.IsNullOrEmpty(settings.PinCode))
            return;

        _lockedUserId = settings.UserId;
        _lockedUserPin = settings.PinCode;
        LockDescription.Text = string.Format(Strings.user_enter_pin_confirm, settings.UserName);
        LockPin.EnteredPin = string.Empty;
        SideMenu.IsPaneOpen = false;
        LockOverlay.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// The same rules as PIN entry at start: a lockout after repeated wrong PINs, and only the
    /// stored PIN unlocks.
    /// </summary>
    private void LockPin_PinEntered(object? sender, PinEnteredEventArgs e)
    {
        if (PinAttemptLimiter.IsLockedOut(_lockedUserId!, out var remainingLockout))
        {
            SetToast(Strings.user_pin_code,
                string.Format(Strings.user_enter_pin_locked_out, Math.Ceiling(remainingLockout.TotalSeconds)),
                InfoBarSeverity.Error);
            LockPin.EnteredPin = string.Empty;
            return;
        }

        if (!PinCodeHasher.Verify(e.Pin, _lockedUserPin!))
        {
            PinAttemptLimiter.RegisterFailure(_lockedUserId!);
            SetToast(Strings.user_pin_code, Strings.user_enter_pin_not_accepted, InfoBarSeverity.Error);
            LockPin.EnteredPin = string.Empty;
            return;
        }

        PinAttemptLimiter.Reset(_lockedUserId!);
        LockOverlay.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Another user takes over: the locked session ends without signing its user out.
    /// </summary>
    private async void LockSwitchUser_Click(object sender, RoutedEventArgs e)
    {
        LockOverlay.Visibility = Visibility.Collapsed;
        await EndSessionAsync();
        NavigateTo(typeof(SelectUserPage));
        RootFrame.BackStack.Clear();
    }

    #endregion

    #region Theme, wallpaper, language, fullscreen

    /// <summary>
    /// Light or dark as actually shown, never Default.
    /// </summary>
    public ElementTheme GetThemeColor() => OuterGrid.ActualTheme;

    public ElementTheme GetSystemThemeColor()
    {
        return Application.Current.RequestedTheme == ApplicationTheme.Dark ? ElementTheme.Dark : ElementTheme.Light;
    }

    public void SetThemeColor(ElementTheme theme)
    {
        RunOnUi(() =>
        {
            OuterGrid.RequestedTheme = theme;
            AppWindow.TitleBar.PreferredTheme = theme == ElementTheme.Dark ? TitleBarTheme.Dark : TitleBarTheme.Light;
        });
    }

    /// <summary>
    /// The stored choice, or the system's when none is stored.
    /// </summary>
    public async Task LoadThemeColor()
    {
        var settings = await CommonSettingsService.GetAsync();
        SetThemeColor(settings.DarkMode switch
        {
            true => ElementTheme.Dark,
            false => ElementTheme.Light,
            null => GetSystemThemeColor(),
        });
    }

    /// <summary>
    /// Applies a colour theme (Themes/{theme}.xaml) to the application, or to the given merged
    /// dictionaries of one control. The application keeps its base dictionaries; a control's
    /// list holds only its theme.
    /// </summary>
    public void SetTheme(string theme, IList<ResourceDictionary>? mergedDictionaries = null)
    {
        var dictionaries = mergedDictionaries ?? Application.Current.Resources.MergedDictionaries;
        RestoreDefaultTheme(dictionaries, mergedDictionaries is null ? BaseDictionaryCount : 0);
        dictionaries.Add(new ResourceDictionary
        {
            Source = new Uri($"ms-appx:///Themes/{ThemeService.NormalizeThemeName(theme)}.xaml")
        });
    }

    /// <summary>
    /// Removes what stands after the first minCount merged dictionaries: for the application, the
    /// theme a flow applied, which leaves the user's own theme.
    /// </summary>
    public void RestoreDefaultTheme(IList<ResourceDictionary>? mergedDictionaries = null, int minCount = BaseDictionaryCount)
    {
        var dictionaries = mergedDictionaries ?? Application.Current.Resources.MergedDictionaries;
        while (dictionaries.Count > minCount)
            dictionaries.RemoveAt(dictionaries.Count - 1);
    }

    public async void SetWallpaper()
    {
        try
        {
            var settings = await CommonSettingsService.GetAsync();
            WallpaperLayer.Image = settings.Wallpaper ?? string.Empty;
            WallpaperLayer.Opacity = settings.WallpaperOpacity;
            WallpaperLayer.Animate = settings.WallpaperAnimate;
        }
        catch (Exception ex)
        {
            await LoggerService.LogError(ex.ToString());
        }
    }

    /// <summary>
    /// The user interface language from the settings: the localised Strings, and the language of
    /// the x:Uid resources (applied by Windows at the next start). Numbers and dates keep the
    /// en-US format App sets.
    /// </summary>
    public async void SetLanguage()
    {
        try
        {
            var settings = await CommonSettingsService.GetAsync();
            var culture = new CultureInfo(string.IsNullOrWhiteSpace(settings.Language) ? "en-US" : settings.Language);
            Strings.Culture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.CurrentUICulture = culture;
            if (global::ElneRa.Shared.Helpers.Installation.IsPackaged())
                global::Windows.Globalization.ApplicationLanguages.PrimaryLanguageOverride = culture.Name;
        }
        catch (Exception ex)
        {
            await LoggerService.LogError(ex.ToString());
        }
    }

    public void EnterFullscreen()
    {
        RunOnUi(() => AppWindow.SetPresenter(AppWindowPresenterKind.FullScreen));
    }

    public void ExitFullscreen()
    {
        RunOnUi(() => AppWindow.SetPresenter(AppWindowPresenterKind.Overlapped));
    }

    public void ToggleFullscreen()
    {
        RunOnUi(() =>
        {
            if (AppWindow.Presenter.Kind == AppWindowPresenterKind.FullScreen)
                ExitFullscreen();
            else
                EnterFullscreen();
        });
    }

    public async Task SetFullscreenOnStartupAsync()
    {
        var settings = await CommonSettingsService.GetAsync();
        if (settings.StartInFullScreen)
            EnterFullscreen();
    }

    #endregion

    #region Toasts, dialogs, loading

    public void SetToast(string title, string message, InfoBarSeverity severity)
    {
        RunOnUi(() =>
        {
            var toast = new ToastControl
            {
                Title = title,
                Message = message,
                Severity = severity,
                // Errors and warnings stay longer to be read.
                AutoCloseSeconds = severity switch
                {
                    InfoBarSeverity.Error => 10,
                    InfoBarSeverity.Warning => 8,
                    _ => 5,
                },
            };

            ToastHost.Items.Insert(0, toast);
            while (ToastHost.Items.Count > MaxToasts)
                ((ToastControl)ToastHost.Items[ToastHost.Items.Count - 1]).Destroy();
        });
    }

    private Task<int> ClearToastsAsync()
    {
        var cleared = new TaskCompletionSource<int>();
        bool queued = DispatcherQueue.TryEnqueue(() =>
        {
            var toasts = ToastHost.Items.OfType<ToastControl>().ToList();
            foreach (var toast in toasts)
                toast.Destroy();
            cleared.SetResult(toasts.Count);
        });
        if (!queued)
            cleared.SetResult(0);
        return cleared.Task;
    }

    private void OnApiException((Exception Exception, HttpStatusCode StatusCode, string Title, string Description) error)
    {
        // Offline, an action the server alone can do shows the not-supported dialog instead.
        if (error.Exception is NotSupportedOfflineException)
            return;

        SetToast(error.Title, error.Description, InfoBarSeverity.Error);
        _ = LoggerService.LogError($"{error.Title} ({(int)error.StatusCode}){Environment.NewLine}{error.Description}{Environment.NewLine}{error.Exception}");
    }

    private void OnApiRetry((Exception Exception, HttpStatusCode StatusCode, string Title, string Description) error)
    {
        SetToast(error.Title, error.Description, InfoBarSeverity.Warning);
    }

    /// <summary>
    /// One at a time: it can be raised by every failing call of an action that is not available
    /// offline.
    /// </summary>
    public void ShowNotSupportedOfflineDialog()
    {
        RunOnUi(async () =>
        {
            if (_isNotSupportedOfflineDialogOpen)
                return;

            _isNotSupportedOfflineDialogOpen = true;
            try
            {
                await ShowDialogAsync(Strings.offline_not_supported_title, Strings.offline_not_supported_description,
                    null, null, null, null, true, false);
            }
            finally
            {
                _isNotSupportedOfflineDialogOpen = false;
            }
        });
    }

    public void ShowDialog(string message, Action? okAction, Action? cancelAction, string okText, string cancelText, bool translationFallbackForOkButton = true, bool translationFallbackForCancelButton = true)
    {
        ShowDialog(string.Empty, message, okAction, cancelAction, okText, cancelText, translationFallbackForOkButton, translationFallbackForCancelButton);
    }

    /// <summary>
    /// A button whose text is not given shows the translated "OK" or "Cancel" when its fallback is
    /// set, and is left out otherwise. okAction runs on OK, cancelAction on Cancel or Escape.
    /// </summary>
    public void ShowDialog(string title, string message, Action? okAction, Action? cancelAction, string okText, string cancelText, bool translationFallbackForOkButton = true, bool translationFallbackForCancelButton = true)
    {
        RunOnUi(() => _ = ShowDialogAsync(title, message, okAction, cancelAction, okText, cancelText,
            translationFallbackForOkButton, translationFallbackForCancelButton));
    }

    private async Task ShowDialogAsync(string? title, string message, Action? okAction, Action? cancelAction, string? okText, string? cancelText, bool translationFallbackForOkButton, bool translationFallbackForCancelButton)
    {
        // WinUI shows one content dialog at a time; the others wait their turn.
        await _dialogGate.WaitAsync();
        ContentDialogResult result;
        try
        {
            var dialog = new ContentDialog
            {
                Title = string.IsNullOrEmpty(title) ? null : title,
                Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap },
                PrimaryButtonText = okText ?? (translationFallbackForOkButton ? Strings.common_ok : string.Empty),
                CloseButtonText = cancelText ?? (translationFallbackForCancelButton ? Strings.common_cancel : string.Empty),
                DefaultButton = ContentDialogButton.Primary,
                XamlRoot = OuterGrid.XamlRoot,
                RequestedTheme = OuterGrid.ActualTheme,
            };
            result = await dialog.ShowAsync();
        }
        finally
        {
            _dialogGate.Release();
        }

        if (result == ContentDialogResult.Primary)
            okAction?.Invoke();
        else
            cancelAction?.Invoke();
    }

    /// <summary>
    /// Counted: the overlay stays while any caller that showed it has not hidden it yet.
    /// </summary>
    public void ShowLoading()
    {
        RunOnUi(() =>
        {
            _loadingCount++;
            LoadingOverlay.Visibility = Visibility.Visible;
        });
    }

    /// <summary>
    /// Shows the overlay and returns once it has had a chance to draw, before the caller's work
    /// takes the thread.
    /// </summary>
    public async Task ShowLoadingAsync()
    {
        ShowLoading();
        var drawn = new TaskCompletionSource();
        if (!DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, () => drawn.SetResult()))
            drawn.SetResult();
        await drawn.Task;
    }

    public void HideLoading()
    {
        RunOnUi(() =>
        {
            _loadingCount = Math.Max(0, _loadingCount - 1);
            if (_loadingCount == 0)
                LoadingOverlay.Visibility = Visibility.Collapsed;
        });
    }

    public void ResetLoading()
    {
        RunOnUi(() =>
        {
            _loadingCount = 0;
            LoadingOverlay.Visibility = Visibility.Collapsed;
        });
    }

    /// <summary>
    /// Window members may be called from background work (API events, update checks); the visual
    /// tree is touched on the window's thread only.
    /// </summary>
    private void RunOnUi(Action action)
    {
        if (DispatcherQueue.HasThreadAccess)
            action();
        else
            DispatcherQueue.TryEnqueue(() => action());
    }

    #endregion
}
