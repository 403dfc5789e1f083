/*
 * Sets up the WinUI application: the constructor fixes the default culture and hooks the XAML,
 * AppDomain, first-chance and task-scheduler exception events, plus process exit. Each exception
 * handler first checks whether the app is offline and the exception chain, or its message, reports
 * an operation not supported offline; if so it shows a dedicated dialog and skips the normal
 * reporting. Otherwise the error is written to the automation context, logged and shown as an
 * error toast. OnLaunched builds configuration, registers services in the service locator, shows
 * the main window, starts the serial host service, and then either bootstraps an offline
 * automation smoke session or opens the startup page. The update and sound services are kept in
 * fields so that process exit and window close can dispose them.
 */
using ElneRa.WinUI.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.WinUI.Services;
using BRALEREX.ElneRa.WinUI.Helpers;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Client.Windows.Hardware;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Components.Services;
using BRALEREX.ElneRa.Shared.Localization;
using System;
using System.Threading.Tasks;

namespace ElneRa.WinUI;
/// <summary>
/// Application entry class.
/// </summary>
public partial class App : Application
{
    private const string AutomationSmokeArg = "--automation-smoke";
    private const string AutomationSmokeEnvVar = "ELNERA_AUTOMATION_SMOKE";
    private MsixUpdateService? _msixUpdateService;
    private ISoundService? _soundService;

    /// <summary>
    /// Application Constructor.
    /// </summary>
    public App()
    {
        // Setting both default cultures before any UI exists makes threads that set no culture of
        // their own format values and pick resources as en-US.
        var defaultCultureInfo = new System.Globalization.CultureInfo("en-US");
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = defaultCultureInfo;
        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = defaultCultureInfo;

        InitializeComponent();
        UnhandledException += App_UnhandledException;
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        // First-chance notifications fire for every thrown exception, including ones caught later,
        // so the offline dialog can appear even for an exception that never reaches an unhandled
        // handler.
        AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
        TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
        AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
    }

    private void CurrentDomain_FirstChanceException(object? sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
    {
        try
        {
            // Only the dialog is wanted here; the result is ignored because the exception keeps
            // propagating either way.
            TryShowNotSupportedOfflineDialog(e.Exception, e.Exception.Message);
        }
        catch
        {
            // Never let this handler fail during normal exception propagation.
        }
    }

    private void CurrentDomain_ProcessExit(object? sender, EventArgs e)
    {
        try
        {
            // Both services are created in OnLaunched, so the null-conditional calls cover an exit
            // before launch got that far; the sound service is disposed through an IDisposable
            // cast because the field is typed as ISoundService.
            _msixUpdateService?.Dispose();
            ((IDisposable?)_soundService)?.Dispose();
        }
        catch (Exception)
        {
            // Ignore failures related to cleaning up the services.
        }
    }

    private void TaskScheduler_UnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
    {
        try
        {
            // When the offline dialog was shown, the exception is marked observed and nothing is
            // logged or toasted.
            if (TryShowNotSupportedOfflineDialog(e.Exception, e.Exception.Message))
            {
                e.SetObserved();
                return;
            }

            RecordAutomationUnhandledException(e.Exception, e.Exception.Message);
            DumpError(Strings.system_unhandeled_task_exception, e.Exception);
            BRALEREX.ElneRa.Communication.Helpers.AppControl.SetToast(Strings.system_unhandeled_task_exception, e.Exception.Message, Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
            e.SetObserved();
        }
        catch (Exception)
        {
            // Ignore failures related to observing unobserved tasks.
        }
    }

    private void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
    {
        try
        {
            // ExceptionObject is typed as object, so the cast yields null when the thrown object
            // is not an Exception; the offline check and the automation record both accept null.
            var ex = e.ExceptionObject as Exception;
            if (TryShowNotSupportedOfflineDialog(ex, ex?.Message))
                return;

            RecordAutomationUnhandledException(ex, ex?.Message);
            DumpError(Strings.system_unhandeled_domain_exception, ex!);
            BRALEREX.ElneRa.Communication.Helpers.AppControl.SetToast(Strings.system_unhandeled_domain_exception, ex!.Message, Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
        }
        catch (Exception)
        {
            // Ignore failures related to notifying the user of domain exceptions.
        }
    }

    private void App_UnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
        try
        {
            if (!TryShowNotSupportedOfflineDialog(e.Exception, e.Message))
            {
                RecordAutomationUnhandledException(e.Exception, e.Message);
                BRALEREX.ElneRa.Communication.Helpers.AppControl.SetToast(Strings.system_unhandeled_general_exception, e.Exception.Message, Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
                DumpError(Strings.system_unhandeled_general_exception, e.Exception);
            }

            // Handled is set in both branches, so the XAML framework treats every exception
            // reaching this handler as handled.
            e.Handled = true;
        }
        catch (Exception)
        {
            // Ignore failures related to notifying the user of general exceptions.
        }
    }

    private static void RecordAutomationUnhandledException(Exception? exception, string? fallbackMessage)
    {
        // Produces one line of the form "TypeName: message"; with a null exception it becomes
        // "Exception: " followed by the fallback message.
        AutomationTestHooks.WriteContextValue(
            "unhandledException",
            $"{exception?.GetType().Name ?? "Exception"}: {exception?.Message ?? fallbackMessage}");
    }

    private static bool TryShowNotSupportedOfflineDialog(Exception? exception, string? fallbackMessage)
    {
        // Since && binds tighter than ||, this returns false when the app is online, or when
        // neither the exception chain nor the fallback message matches. Example: offline, with an
        // AggregateException whose inner message contains the phrase, gives true.
        if (!IsOfflineMode() || !IsNotSupportedOfflineException(exception) && !ContainsNotSupportedOfflineMessage(fallbackMessage))
            return false;

        BRALEREX.ElneRa.Communication.Helpers.AppControl.ShowNotSupportedOfflineDialog();
        return true;
    }

    private static bool IsOfflineMode()
    {
        try
        {
            return DataContext.Instance.IsOffline;
        }
        catch
        {
            // A failure while reading the offline flag counts as online, so the handlers fall back
            // to normal reporting instead of throwing.
            return false;
        }
    }

    private static string GetNotSupportedOfflineMessage(Exception? exception, string? fallbackMessage)
    {
        // Prefers the message of the matching exception in the chain, then the caller's message,
        // then the localized title.
        return FindNotSupportedOfflineException(exception)?.Message
               ?? fallbackMessage
               ?? Strings.offline_not_supported_title;
    }

    private static bool IsNotSupportedOfflineException(Exception? exception)
    {
        return FindNotSupportedOfflineException(exception) is not null;
    }

    private static Exception? FindNotSupportedOfflineException(Exception? exception)
    {
        if (exception is null)
            return null;

        // A match is either the dedicated exception type or any exception whose message contains
        // the offline phrase.
        if (exception is BRALEREX.ElneRa.OfflineResolver.Exceptions.NotSupportedOfflineException ||
            ContainsNotSupportedOfflineMessage(exception.Message))
        {
            return exception;
        }

        if (exception is AggregateException aggregateException)
        {
            // Flatten unwraps nested aggregates, so each inner exception is searched in order and
            // the first match wins.
            foreach (var innerException in aggregateException.Flatten().InnerExceptions)
            {
                var result = FindNotSupportedOfflineException(innerException);
                if (result is not null)
                    return result;
            }
        }

        // The search continues down InnerException until it reaches null; for an
        // AggregateException this is its first inner exception, which the loop above already
        // searched.
        return FindNotSupportedOfflineException(exception.InnerException);
    }

    private static bool ContainsNotSupportedOfflineMessage(string? message)
    {
        // A null message gives null, and the lifted comparison null >= 0 is false, so null counts
        // as no match.
        return message?.IndexOf("not supported in offline mode", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    private async void DumpError(string title, Exception ex)
    {
        // ToString on the exception includes its type, message and stack trace, written on the
        // line after the title.
        await LoggerService.LogError($"{title}{Environment.NewLine}{ex}");
    }

    /// <summary>
    /// Invoked when the application is launched.
    /// </summary>
    /// <param name="args">Details about the launch request and process.</param>
    protected override async void OnLaunched(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
    {
        // The command watcher starts before any awaited setup step.
        AutomationTestHooks.StartCommandWatcher();
        // The obsolete collection is dropped before the theme and configuration are loaded; its
        // own catch keeps launch going if the drop fails.
        await RemoveObsoleteQualityRulesAsync();
        await ThemeService.ApplySavedThemeAsync();
        // AddJsonFile without the optional flag requires appsettings.json, so a missing file makes
        // Build throw.
        IConfiguration configuration = new ConfigurationBuilder()
            .AddJsonFile("appsettings.json")
            .Build();

        HttpContext.Instance.Configure(configuration);
        ServiceLocator.Register<IConfiguration>(configuration);

        _soundService = new SoundService();
        ServiceLocator.Register<ISoundService>(_soundService);

        MainWindow m_window = new();
        // Closing the main window disposes the sound service and stops the serial host service;
        // the process-exit handler disposes the sound service through its own path as well.
        m_window.Closed += async (_, _) =>
        {
            ((IDisposable?)_soundService)?.Dispose();
            await StopMultiMaxSerialHostServiceAsync();
        };

        ServiceLocator.Register<BRALEREX.ElneRa.Communication.Interfaces.IMainView>(m_window);
        _msixUpdateService = new MsixUpdateService();
        ServiceLocator.Register<BRALEREX.ElneRa.Communication.Interfaces.UpdateServiceBase>(_msixUpdateService);
        // Theme color and language are applied before Activate, and fullscreen only after the
        // window is active.
        await m_window.LoadThemeColor();
        m_window.SetLanguage();
        m_window.Activate();
        await m_window.SetFullscreenOnStartupAsync();
        // Started without awaiting; its own catch keeps a failing serial host from stopping
        // launch.
        StartMultiMaxSerialHostService(m_window);

        if (!AutomationTestHooks.IsAutomationEnabled())
            ApplyStartWithWindowsPreferenceAsync();

        // The smoke session is bootstrapped only when automation is enabled, smoke mode is requested
        // and an existing user was not asked for.
        if (AutomationTestHooks.IsAutomationEnabled() && IsAutomationSmokeLaunch(args) && !UseExistingUserForAutomation())
        {
            BootstrapAutomationSmokeSession(m_window);
        }
        else
        {
            m_window.NavigateToStartupPage(true);
        }
    }

    private static async Task ApplyStartWithWindowsPreferenceAsync()
    {
        try
        {
            var settings = await CommonSettingsService.GetAsync();
            await WindowsStartupService.ApplyAsync(settings.StartWithWindows);
        }
        catch (Exception)
        {
            // Ignore failures related to applying the startup registry preference.
        }
    }

    private static async Task RemoveObsoleteQualityRulesAsync()
    {
        try
        {
            // Remove the obsolete quality rules collection.
            await CommonDatabaseCollection<dynamic>.DropCollectionAsync("QualityRules");
        }
        catch (Exception)
        {
            // Ignore failures related to removing the obsolete collection.
        }
    }

    private async void StartMultiMaxSerialHostService(MainWindow window)
    {
        try
        {
            await MultiMaxSerialHostService.Instance.StartAsync(window.DispatcherQueue);
        }
        catch (Exception)
        {
            // Never block app launch on the serial host service.
        }
    }

    private async Task StopMultiMaxSerialHostServiceAsync()
    {
        try
        {
            await MultiMaxSerialHostService.Instance.StopAsync();
        }
        catch (Exception)
        {
            // Do not let the serial host service prevent normal app shutdown.
        }
    }

    private static bool IsAutomationSmokeLaunch(Microsoft.UI.Xaml.LaunchActivatedEventArgs? args)
    {
        // Three sources are checked in order: a substring of the launch arguments, an exact
        // case-insensitive token on the process command line, then the environment variable, which
        // counts only as "1" or "true" in any case. Example: "TRUE" gives true, "yes" gives false.
        if (args?.Arguments?.IndexOf(AutomationSmokeArg, StringComparison.OrdinalIgnoreCase) >= 0)
            return true;

        foreach (var argument in Environment.GetCommandLineArgs())
        {
            if (string.Equals(argument, AutomationSmokeArg, StringComparison.OrdinalIgnoreCase))
                return true;
        }

        var envValue = Environment.GetEnvironmentVariable(AutomationSmokeEnvVar);
        return string.Equals(envValue, "1", StringComparison.OrdinalIgnoreCase) ||
               string.Equals(envValue, "true", StringComparison.OrdinalIgnoreCase);
    }

    private static bool UseExistingUserForAutomation()
    {
        var envValue = Environment.GetEnvironmentVariable("ELNERA_AUTOMATION_USE_EXISTING_USER");
        // Uses the same "1" or "true" rule and is also gated on automation being enabled, so it
        // has no effect in normal runs.
        return AutomationTestHooks.IsAutomationEnabled() &&
               (string.Equals(envValue, "1", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(envValue, "true", StringComparison.OrdinalIgnoreCase));
    }

    private async void BootstrapAutomationSmokeSession(MainWindow window)
    {
        try
        {
            const string userId = "automation-smoke-user";
            // Settings for the fixed smoke user are loaded, overwritten with fixed offline values
            // and saved before any runtime state depends on them.
            var settings = await UserSettingsService.GetAsync(userId);
            settings.UserId = userId;
            settings.UserName = "Automation Smoke";
            settings.AccessToken = "automation-offline-token";
            settings.RefreshToken = "automation-offline-token";
            settings.IdentityToken = "automation-offline-token";
            settings.PinCode = "0000";
            settings.IsOffline = true;
            await UserSettingsService.SaveAsync(settings);

            // The offline flag is set on the data context before the access token and offline
            // action builder are set up and before the tenant is loaded.
            DataContext.Instance.IsOffline = settings.IsOffline;
            if (settings.IsOffline)
            {
                HttpContext.Instance.SetAccessToken(settings.AccessToken);
                DataContext.Instance.CreateOfflineActionBuilder();
            }

            var tenantLoaded = await TenantContext.Instance.OnLogInSuccessAsync();
            // The tenant must already exist in offline storage; throwing here sends control to the
            // catch below.
            if (!tenantLoaded)
                throw new InvalidOperationException("Automation smoke user has no seeded offline tenant.");

            await window.LoadThemeColor();
            window.SetWallpaper();
            window.SetUserProfile(settings.UserName, settings.Picture);
            window.NavigateToDashboardPage(animated: false);
        }
        catch (Exception ex)
        {
            // Any failure in the bootstrap sequence returns to the startup page and shows the
            // exception message in an error toast.
            window.NavigateToStartupPage(true);
            window.SetToast(Strings.common_error, $"Automation smoke bootstrap failed: {ex.Message}", Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
        }
    }
}
