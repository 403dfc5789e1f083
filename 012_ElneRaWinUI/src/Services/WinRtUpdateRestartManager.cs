/*
 * Restart hooks for the updater. RegisterForRestart registers the app for relaunch with no
 * arguments, and RestartApplication asks AppInstance.Restart to relaunch with empty arguments.
 */
using System;
using Microsoft.Windows.AppLifecycle;
using Windows.ApplicationModel.Core;
using BRALEREX.ElneRa.Communication.Services.Updates;
using BRALEREX.ElneRa.Components.Helpers;

namespace ElneRa.WinUI.Services;

public sealed class WinRtUpdateRestartManager : IUpdateRestartManager
{
    public void RegisterForRestart() =>
        RelaunchHelper.RegisterApplicationRestart(null, RelaunchHelper.RestartFlags.NONE);

    public void RestartApplication()
    {
        var reason = AppInstance.Restart(string.Empty);
        // RestartPending is the only result treated as success. Any other reason is thrown with
        // its name in the message.
        if (reason == AppRestartFailureReason.RestartPending)
        {
            return;
        }

        throw new InvalidOperationException($"Failed to restart application. Reason: {reason}");
    }
}
