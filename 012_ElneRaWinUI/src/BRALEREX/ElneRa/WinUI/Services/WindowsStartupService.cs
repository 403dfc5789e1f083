/*
 * Reads and changes whether the app starts with Windows. Packaged installs use the StartupTask
 * with the ID ElneRaStartupTask, while unpackaged installs use a value in the current user's Run
 * registry key. Every failure in either path is reported as NotSupported rather than thrown.
 */
using Microsoft.Win32;
using Windows.ApplicationModel;

namespace BRALEREX.ElneRa.WinUI.Services;

public static class WindowsStartupService
{
    private const string StartupTaskId = "ElneRaStartupTask";
    private const string RunKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
    private const string RunValueName = "ElneRa";

    public static async Task<WindowsStartupStatus> GetStatusAsync()
    {
        try
        {
            if (global::ElneRa.Shared.Helpers.Installation.IsPackaged())
            {
                var startupTask = await StartupTask.GetAsync(StartupTaskId);
                return ToStatus(startupTask.State);
            }

            using var runKey = Registry.CurrentUser.OpenSubKey(RunKeyPath);
            // Any string value counts as enabled, whatever path it holds.
            return runKey?.GetValue(RunValueName) is string
                ? WindowsStartupStatus.Enabled
                : WindowsStartupStatus.Disabled;
        }
        catch (Exception)
        {
            return WindowsStartupStatus.NotSupported;
        }
    }

    public static async Task<WindowsStartupStatus> ApplyAsync(bool enabled)
    {
        try
        {
            if (global::ElneRa.Shared.Helpers.Installation.IsPackaged())
            {
                var startupTask = await StartupTask.GetAsync(StartupTaskId);
                if (enabled)
                {
                    // The returned state reflects what Windows allowed, which may differ from the
                    // request. For example, it is DisabledByUser when the user has turned startup
                    // off in Settings.
                    var state = await startupTask.RequestEnableAsync();
                    return ToStatus(state);
                }

                startupTask.Disable();
                return WindowsStartupStatus.Disabled;
            }

            using var runKey = Registry.CurrentUser.CreateSubKey(RunKeyPath, writable: true);
            if (enabled)
            {
                var executablePath = Environment.ProcessPath;
                if (string.IsNullOrWhiteSpace(executablePath))
                {
                    return WindowsStartupStatus.NotSupported;
                }

                // The path is quoted so that a path containing spaces runs as a single command.
                runKey.SetValue(RunValueName, $"\"{executablePath}\"");
                return WindowsStartupStatus.Enabled;
            }

            // Passing false makes disabling idempotent when no value exists.
            runKey.DeleteValue(RunValueName, throwOnMissingValue: false);
            return WindowsStartupStatus.Disabled;
        }
        catch (Exception)
        {
            return WindowsStartupStatus.NotSupported;
        }
    }

    /// <summary>
    /// EnabledByPolicy counts as enabled. Any other state not listed, such as DisabledByPolicy,
    /// becomes NotSupported.
    /// </summary>
    private static WindowsStartupStatus ToStatus(StartupTaskState state) => state switch
    {
        StartupTaskState.Enabled => WindowsStartupStatus.Enabled,
        StartupTaskState.EnabledByPolicy => WindowsStartupStatus.Enabled,
        StartupTaskState.Disabled => WindowsStartupStatus.Disabled,
        StartupTaskState.DisabledByUser => WindowsStartupStatus.DisabledByUser,
        _ => WindowsStartupStatus.NotSupported
    };
}
