/*
 * Checks an update server for a newer MSIX package of the running app, classifies the offer as
 * normal, optional or forced, stages the package and asks the user to apply it and restart. A
 * timer starts scheduled checks two seconds after construction and then every four hours, and
 * manual checks arrive through the public override. Both kinds share updateCheckLock, and they
 * also share _pendingCheckOrigin and _updateDeferredForFlow with the FlowsFinished handler, which
 * re-runs a check once the running flows end. Status properties are written through the dispatcher
 * captured at construction. At startup the installed version is compared with the stored one to
 * decide whether release notes are shown.
 */
using ElneRa.WinUI.Services;
using ElneRa.Shared.Helpers;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Interfaces.Updates;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Communication.Services.Updates;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Components.Services;
using BRALEREX.ElneRa.Http.Clients;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using BRALEREX.ElneRa.WinUI.Services;
using Microsoft.UI.Xaml;
using CommunityToolkit.WinUI.UI.Controls;
using Windows.Storage;
using Windows.System;
using DispatcherQueue = Microsoft.UI.Dispatching.DispatcherQueue;

namespace ElneRa.WinUI.Services;

public class MsixUpdateService : UpdateServiceBase, IDisposable
{
    /// <summary>
    /// Evaluated once per process; both the update check and the post-update release-notes logic
    /// stop early when the app is not packaged.
    /// </summary>
    static bool isPackage { get; } = Installation.IsPackaged();

    private Timer? timer { get; set; }
    private readonly MsixUpdateDeploymentCoordinator _deploymentCoordinator;
    private readonly DispatcherQueue _dispatcherQueue;
    private bool _disposed;
    /// <summary>
    /// Origin of the last check that got past the server queries; OnFlowsFinished reuses it so a
    /// deferred scheduled check stays silent when it is re-run.
    /// </summary>
    private UpdateCheckOrigin _pendingCheckOrigin;
    /// <summary>
    /// True while an update is staged but its prompt was held back because flows were running. It
    /// is written from timer threads and the UI thread, hence volatile, and it is cleared when a
    /// prompt is shown or the status is cleared.
    /// </summary>
    private volatile bool _updateDeferredForFlow;

    public MsixUpdateService()
        : this(
            new MsixUpdateDeploymentCoordinator(
                new WinRtUpdatePackageInstaller(null),
                new WinRtUpdateRestartManager(),
                new ContentDialogUpdateProgressDialogFactory(),
                null))
    {
    }

    /// <summary>
    /// DispatcherQueue.GetForCurrentThread returns null on a thread without a queue, in which case
    /// RunOnDispatcherAsync runs status updates inline on the calling thread.
    /// </summary>
    internal MsixUpdateService(MsixUpdateDeploymentCoordinator deploymentCoordinator)
    {
        ArgumentNullException.ThrowIfNull(deploymentCoordinator);

        _deploymentCoordinator = deploymentCoordinator;
        _dispatcherQueue = DispatcherQueue.GetForCurrentThread();

        // Fire-and-forget, so the constructor returns before the stored version is read or the
        // release notes appear.
        _ = CheckAndHandlePostUdate();

        FlowManager.Instance.FlowsFinished += OnFlowsFinished;

        // Each tick is a scheduled check, which does not wait for the lock, so a tick that
        // overlaps a running check is dropped rather than queued.
        timer = new Timer(async _ =>
        {
            await CheckForUpdatesAsync(UpdateCheckOrigin.Scheduled);
        }, null, TimeSpan.FromSeconds(2), TimeSpan.FromHours(4));
    }

    public override Task CheckForUpdatesAsync()
    {
        // A manual check waits for any running check to release the lock, and then performs its
        // own full check.
        return CheckForUpdatesAsync(UpdateCheckOrigin.Manual, waitForExistingCheck: true);
    }

    private async Task CheckForUpdatesAsync(UpdateCheckOrigin origin, bool waitForExistingCheck = false)
    {
        // Scheduled checks show no toasts; on failure they only log, while manual checks report
        // every outcome to the user.
        var silent = origin == UpdateCheckOrigin.Scheduled;
        if (waitForExistingCheck)
        {
            await updateCheckLock.WaitAsync();
        }
        else
        {
            // WaitAsync(0) returns false at once when the lock is held, so the check returns
            // without touching IsCheckingForUpdates.
            if (!await updateCheckLock.WaitAsync(0))
            {
                return;
            }
        }

        // Set before the try so that the finally block always resets it, whatever path the check
        // takes.
        await SetIsCheckingForUpdatesAsync(true);

        Exception? caughtException = null;
        try
        {
            if (!isPackage)
            {
                if (!silent)
                {
                    AppControl.SetToast(
                        Strings.common_update,
                        Strings.update_app_not_packaged,
                        InfoBarSeverity.Warning);
                }

                return;
            }

            if (DataContext.Instance.IsOffline)
            {
                if (!silent)
                {
                    AppControl.SetToast(
                        Strings.common_update,
                        Strings.update_offline_mode,
                        InfoBarSeverity.Warning);
                }

                return;
            }

            var updateApi = DataContext.Instance.CreateMsixUpdateServerApi();
            // new Version throws on a malformed version string; the catch below turns that into a
            // log entry or an error toast.
            var currentVersion = new Version(Installation.GetCurrentVersion());

            // Its Major value selects which major version's package info is fetched next; a null
            // result counts as a failed check.
            var minMajorVersion = await updateApi.GetLatestMajorVersionAsync();
            if (minMajorVersion is null)
            {
                ShowErrorToastIfNotSilent(silent);
                return;
            }

            var updateInfo = await updateApi.GetMajorVersionInfoAsync(minMajorVersion.Major);
            // Missing info and an unparsable version string both take the same failure path.
            if (updateInfo is null || !Version.TryParse(updateInfo.Version, out var availableVersion))
            {
                ShowErrorToastIfNotSilent(silent);
                return;
            }

            // The exclusion list is consulted only for scheduled checks, so a manual check can
            // still offer a version that the list suppresses.
            if (origin == UpdateCheckOrigin.Scheduled)
            {
                var promptExcludes =
                    await updateApi.GetPromptExcludesAsync();
                if (UpdatePromptExclusionPolicy.ShouldSuppressAutomaticUpdate(
                        availableVersion,
                        promptExcludes))
                {
                    await ClearUpdateStatusAsync();
                    // A null list can only reach this branch if the policy suppressed the update;
                    // that case is logged as an error, while a real match is logged as
                    // information.
                    if (promptExcludes is null)
                    {
                        await LoggerService.LogError(
                            "Could not retrieve the update prompt exclusion list. Automatic update check was suppressed.");
                    }
                    else
                    {
                        await LoggerService.LogInformation(
                            $"Automatic update to {updateInfo.Version} suppressed by prompt-excludes/excludes.txt.");
                    }

                    return;
                }
            }

            // Its Major value is passed to ClassifyLatestVersion together with the installed and
            // available versions to pick the offer kind.
            var latestMajorVersion = await updateApi.GetMinMajorVersionAsync();
            if (latestMajorVersion is null)
            {
                ShowErrorToastIfNotSilent(silent);
                return;
            }

            // Stored before any early return below, so a prompt that is held back can be re-run
            // later with the same origin.
            _pendingCheckOrigin = origin;
            var updateKind = UpdatePromptExclusionPolicy.ClassifyLatestVersion(
                currentVersion,
                availableVersion,
                latestMajorVersion.Major);

            // With automatic updates switched off in the settings, a scheduled check offers only a
            // mandatory update; a manual check offers every kind.
            if (silent && updateKind != UpdateOfferKind.Forced && !(await CommonSettingsService.GetAsync()).EnableAutoUpdates)
            {
                return;
            }

            switch (updateKind)
            {
                case UpdateOfferKind.Normal:
                    await HandleNormalUpdateAsync(updateInfo, silent);
                    break;
                case UpdateOfferKind.Optional:
                    await HandleOptionalUpdateAsync(updateInfo, silent);
                    break;
                case UpdateOfferKind.Forced:
                    await HandleForcedUpdateAsync(updateInfo);
                    break;
                // Any other classification is treated as up to date: the pending status is
                // cleared, and only a manual check shows a confirming toast.
                default:
                    await ClearUpdateStatusAsync();
                    if (!silent)
                    {
                        AppControl.SetToast(Strings.common_update, Strings.update_up_to_date, InfoBarSeverity.Informational);
                    }

                    break;
            }
        }
        catch (Exception ex)
        {
            // Exceptions from server calls, from version parsing and from staging all end here.
            if (silent)
            {
                await LoggerService.LogError($"{Strings.update_check_failed}: {ex}");
            }
            else
            {
                ShowErrorToastIfNotSilent(silent);
            }
        }
        finally
        {
            // The flag is reset before the lock is released, so the next check that takes the lock
            // cannot have its own flag overwritten by this reset.
            await SetIsCheckingForUpdatesAsync(false);
            try
            {
                updateCheckLock.Release();
            }
            catch (ObjectDisposedException)
            {
                // The service was disposed while this check was running, so the lock no longer exists.
            }
        }
    }

    private void ShowErrorToastIfNotSilent(bool silent)
    {
        if (!silent)
        {
            AppControl.SetToast(Strings.common_update, Strings.update_check_failed, InfoBarSeverity.Error);
        }
    }

    /// <summary>
    /// The timerTriggered parameter receives the silent value, which is true only for scheduled
    /// checks. The package is staged before any prompt appears, so Apply only has to deploy it.
    /// </summary>
    private async Task HandleNormalUpdateAsync(
        MajorVersionInfo updatedVersion,
        bool timerTriggered)
    {
        await StageUpdateAsync(updatedVersion);
        await SetUpdateStatusAsync(updatedVersion, UpdateStatus.PendingNormal);
        // Set before the flow count is read, so the flag stays true exactly when the prompt is
        // held back.
        _updateDeferredForFlow = true;

        if (FlowManager.Instance.Flows.Count <= 0)
        {
            _updateDeferredForFlow = false;
            AppControl.ShowDialog(
                Strings.update_available,
                () => StartApplyUpdateAndRestart(updatedVersion),
                null,
                Strings.settings_updates_update,
                Strings.update_restart_later,
                true,
                true);
        }
        else if (!timerTriggered)
        {
            AppControl.ShowDialog(
                Strings.update_available_finish_current_flow,
                null,
                null,
                null,
                null,
                true,
                true);
        }
    }

    /// <summary>
    /// Unlike a normal update, the notice that asks the user to finish the current flow is shown
    /// for both scheduled and manual checks.
    /// </summary>
    private async Task HandleForcedUpdateAsync(MajorVersionInfo forcedVersion)
    {
        await StageUpdateAsync(forcedVersion);
        await SetUpdateStatusAsync(forcedVersion, UpdateStatus.PendingForced);
        _updateDeferredForFlow = true;

        if (FlowManager.Instance.Flows.Count > 0)
        {
            AppControl.ShowDialog(
                Strings.update_mandatory_available_finish_current_flow,
                null,
                null,
                null,
                null,
                true,
                true);
        }
        else
        {
            _updateDeferredForFlow = false;
            // The only action offered here is update and restart; the last argument is false,
            // whereas the other dialogs pass true.
            AppControl.ShowDialog(
                Strings.update_mandatory_available,
                () => StartApplyUpdateAndRestart(forcedVersion),
                null,
                Strings.update_and_restart,
                null,
                true,
                false);
        }
    }

    /// <summary>
    /// The offered version is compared with the stored latest known version. For example, if 2.1.0
    /// is stored as rejected and 2.1.0 is offered again, a scheduled check clears the status and
    /// stops, while a manual check prompts anyway. If 2.2.0 is offered instead, it is stored as not
    /// rejected and a prompt is shown.
    /// </summary>
    private async Task HandleOptionalUpdateAsync(
        MajorVersionInfo optinalVersion,
        bool timerTriggered)
    {
        var knownAvailableVersion = await GetKnownAvailableVersionAsync();
        var latestKnownVersion = new Version(knownAvailableVersion.LatestKnownVersion);
        var isRejectedKnownVersion =
            new Version(optinalVersion.Version) == latestKnownVersion && knownAvailableVersion.LatestKnownRejected;

        if (isRejectedKnownVersion && timerTriggered)
        {
            await ClearUpdateStatusAsync();
            return;
        }

        // Saved before the dialog opens, so the skip action's RejectLatestKnownVersion marks this
        // version and no earlier one. A manual re-offer also resets an earlier rejection.
        await PackageVersionService.SaveKnownAvailableVersionAsync(
            new KnownAvailableVersion
            {
                LatestKnownVersion = optinalVersion.Version,
                LatestKnownRejected = false
            });

        await SetUpdateStatusAsync(optinalVersion, UpdateStatus.PendingOptional);

        _updateDeferredForFlow = true;

        if (FlowManager.Instance.Flows.Count <= 0)
        {
            _updateDeferredForFlow = false;
            AppControl.ShowDialog(
                $"{Strings.update_available_title}.\r\n\r\n{Strings.update_current_version}: v{Installation.GetCurrentVersion()}\r\n{Strings.update_available_version}: v{optinalVersion.Version}\r\n\r\n{Strings.update_available_actions}.",
                () => StartApplyUpdateAndRestart(optinalVersion),
                async () =>
                {
                    await ClearUpdateStatusAsync();
                    await RejectLatestKnownVersion();
                },
                Strings.update_and_restart,
                Strings.update_skip,
                true,
                true);
        }
        else if (!timerTriggered)
        {
            AppControl.ShowDialog(
                $"{Strings.update_available_title}\r\n    \r\n{Strings.update_current_version}: v{Installation.GetCurrentVersion()}\r\n{Strings.update_available_version}: v{optinalVersion.Version}\r\n\r\n{Strings.update_available_finish_current_flow}.",
                null,
                null,
                null,
                null,
                true,
                true);
        }
    }

    /// <summary>
    /// Event handler, so it is async void. It runs only when an update is pending, its prompt was
    /// held back, the service is not disposed and the app is not offline.
    /// </summary>
    private async void OnFlowsFinished(object? sender, EventArgs e)
    {
        if (_disposed)
        {
            return;
        }

        if (DataContext.Instance.IsOffline)
        {
            return;
        }

        if (Status == UpdateStatus.None || !_updateDeferredForFlow)
        {
            return;
        }

        // Acquiring and immediately releasing the lock only waits for a running check to finish,
        // because that check may change the status or the flag.
        await updateCheckLock.WaitAsync();
        updateCheckLock.Release();

        // Re-tested after the wait, because the check that just finished may have cleared the
        // status or already shown the prompt.
        if (Status == UpdateStatus.None || !_updateDeferredForFlow)
        {
            return;
        }

        // Cleared before the re-run so that a second FlowsFinished event arriving during the check
        // does not start another one.
        _updateDeferredForFlow = false;
        await CheckForUpdatesAsync(_pendingCheckOrigin, waitForExistingCheck: true);
    }

    /// <summary>
    /// A second call does nothing. The handler is unsubscribed and the timer stopped before the
    /// lock is disposed; a check still running swallows the ObjectDisposedException when it
    /// releases the lock.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        FlowManager.Instance.FlowsFinished -= OnFlowsFinished;
        timer?.Dispose();
        timer = null;
        updateCheckLock.Dispose();
        GC.SuppressFinalize(this);
    }

    private Task SetUpdateStatusAsync(MajorVersionInfo version, UpdateStatus status)
    {
        return RunOnDispatcherAsync(() =>
        {
            AvailableUpdateInfo = version;
            Status = status;
        });
    }

    /// <summary>
    /// Clearing the status also clears the deferred flag, so OnFlowsFinished ignores a cleared
    /// update.
    /// </summary>
    private Task ClearUpdateStatusAsync()
    {
        return RunOnDispatcherAsync(() =>
        {
            _updateDeferredForFlow = false;
            AvailableUpdateInfo = null;
            Status = UpdateStatus.None;
        });
    }

    private Task SetIsCheckingForUpdatesAsync(bool value)
    {
        return RunOnDispatcherAsync(() =>
        {
            IsCheckingForUpdates = value;
        });
    }

    /// <summary>
    /// Runs the action inline when there is no queue or the caller is already on the dispatcher
    /// thread. Otherwise it enqueues the action and returns a task that completes after the action
    /// runs or faults with its exception. If TryEnqueue fails, the task completes with false and
    /// the action never runs. RunContinuationsAsynchronously keeps the awaiting code off the
    /// dispatcher callback.
    /// </summary>
    private Task RunOnDispatcherAsync(Action action)
    {
        if (_dispatcherQueue is null || _dispatcherQueue.HasThreadAccess)
        {
            action();
            return Task.CompletedTask;
        }

        var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        if (!_dispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                action();
                completion.TrySetResult(true);
            }
            catch (Exception ex)
            {
                completion.TrySetException(ex);
            }
        }))
        {
            completion.TrySetResult(false);
        }

        return completion.Task;
    }

    /// <summary>
    /// With no stored record, the fallback is the installed version marked as not rejected, so the
    /// first optional check compares the offer with the running version.
    /// </summary>
    private static async Task<KnownAvailableVersion> GetKnownAvailableVersionAsync()
    {
        var knownAvailableVersion = await PackageVersionService.GetKnownAvailableVersionAsync();
        if (knownAvailableVersion is not null)
        {
            return knownAvailableVersion;
        }

        var currentVersion = Installation.GetCurrentVersion();
        return new KnownAvailableVersion
        {
            LatestKnownVersion = currentVersion,
            LatestKnownRejected = false
        };
    }

    /// <summary>
    /// Reads the record back from storage and marks it rejected; because of the save in
    /// HandleOptionalUpdateAsync, the record holds the version that was just offered.
    /// </summary>
    private static async Task RejectLatestKnownVersion()
    {
        var knownAvailableVersion = await GetKnownAvailableVersionAsync();
        knownAvailableVersion.LatestKnownRejected = true;
        await PackageVersionService.SaveKnownAvailableVersionAsync(knownAvailableVersion);
    }

    /// <summary>
    /// The fallback equals the running version, so on a first run CheckAndHandlePostUdate takes the
    /// equal branch and shows the notes because skip is false.
    /// </summary>
    private static async Task<KnownInstalledVersion> GetKnownInstalledVersionAsync()
    {
        var knownInstalledVersion = await PackageVersionService.GetKnownInstalledVersionAsync();
        if (knownInstalledVersion is not null)
        {
            return knownInstalledVersion;
        }

        var currentVersion = Installation.GetCurrentVersion();
        return new KnownInstalledVersion
        {
            LatestKnownVersion = currentVersion,
            SkipReleaseNotesForLatestKnown = false
        };
    }

    /// <summary>
    /// Uses the update info recorded by the last check that found an update, and does nothing when
    /// there is none.
    /// </summary>
    public override async Task ApplyAvailableVersionAndRestartAsync()
    {
        if (AvailableUpdateInfo is null)
        {
            return;
        }

        await ApplyUpdateAndRestartAsync(AvailableUpdateInfo);
    }

    /// <summary>
    /// Staging errors are not caught here; they propagate to the catch in CheckForUpdatesAsync.
    /// </summary>
    private async Task StageUpdateAsync(MajorVersionInfo updateVersionInfo)
    {
        await LoggerService.LogInformation($"Update scheduled with package url: {updateVersionInfo.PackageUrl}");
        await _deploymentCoordinator.StageAsync(updateVersionInfo.PackageUrl);
    }

    /// <summary>
    /// Dialog callbacks take a plain action, so the apply task is discarded here;
    /// ApplyUpdateAndRestartAsync catches its own exceptions and reports them.
    /// </summary>
    private void StartApplyUpdateAndRestart(MajorVersionInfo updateVersionInfo)
    {
        _ = ApplyUpdateAndRestartAsync(updateVersionInfo);
    }

    private async Task ApplyUpdateAndRestartAsync(MajorVersionInfo updateVersionInfo)
    {
        try
        {
            await LoggerService.LogInformation($"Applying update with package url: {updateVersionInfo.PackageUrl}");
            await _deploymentCoordinator.ApplyAndRestartAsync(
                updateVersionInfo.PackageUrl,
                Strings.settings_updates_preparing,
                Strings.settings_updates_please_wait,
                Strings.settings_updates_complete);
        }
        catch (UpdatePackageDeploymentException ex)
        {
            await LoggerService.LogError(ex.ToString());
            AppControl.SetToast(
                Strings.common_update,
                string.Format(
                    Strings.update_failed_status_error_code,
                    ex.DeploymentStatus,
                    ex.ErrorCode),
                InfoBarSeverity.Error);
        }
        catch (Exception ex)
        {
            await LoggerService.LogError(ex.ToString());
            AppControl.SetToast(Strings.common_update, Strings.common_failed, InfoBarSeverity.Error);
        }
    }

    /// <summary>
    /// For example, with 1.4.0 stored and 1.5.0 running, 1.5.0 is saved with skip off and the notes
    /// are shown. Later launches see matching versions and show the notes again until the user
    /// chooses don't show again.
    /// </summary>
    private async Task CheckAndHandlePostUdate()
    {
        if (!isPackage)
        {
            return;
        }

        var knownInstalledVersion = await GetKnownInstalledVersionAsync();
        var currentVersion = Installation.GetCurrentVersion();
        var currentParsedVersion = new Version(currentVersion);

        if (new Version(knownInstalledVersion.LatestKnownVersion) == currentParsedVersion)
        {
            if (!knownInstalledVersion.SkipReleaseNotesForLatestKnown)
            {
                await ShowReleaseNotesDialogAsync();
            }

            return;
        }

        knownInstalledVersion.LatestKnownVersion = currentVersion;
        knownInstalledVersion.SkipReleaseNotesForLatestKnown = false;
        await PackageVersionService.SaveKnownInstalledVersionAsync(knownInstalledVersion);
        await ShowReleaseNotesDialogAsync();
    }

    /// <summary>
    /// Sets the skip flag on the record of the current version, so the notes stay hidden until a
    /// different version is installed.
    /// </summary>
    private async Task SkipReleaseNotesForLatestKnown()
    {
        var knownInstalledVersion = await GetKnownInstalledVersionAsync();
        knownInstalledVersion.SkipReleaseNotesForLatestKnown = true;
        await PackageVersionService.SaveKnownInstalledVersionAsync(knownInstalledVersion);
    }

    /// <summary>
    /// Reads ReleaseNotes.md from the executable's folder, or uses the localized placeholder text
    /// when the file is absent. When reading the file fails, an error toast is shown instead of the
    /// dialog.
    /// </summary>
    public override async Task ShowReleaseNotesDialogAsync()
    {
        var processPath = Environment.ProcessPath!;
        var releaseNotesFilePath = Path.Combine(
            Path.GetDirectoryName(processPath)!,
            "ReleaseNotes.md");

        var releaseNotes = Strings.settings_updates_no_release_notes;
        if (File.Exists(releaseNotesFilePath))
        {
            try
            {
                var fileReleaseNotesText = await File.ReadAllTextAsync(releaseNotesFilePath);
                releaseNotes = fileReleaseNotesText;
            }
            catch (Exception)
            {
                AppControl.SetToast(
                    Strings.settings_updates_release_notes_title,
                    Strings.settings_updates_release_notes_error_title,
                    InfoBarSeverity.Error);
                return;
            }
        }

        var showMarkdown = () =>
        {
            var markdownTextBlock = new MarkdownTextBlock();
            markdownTextBlock.LinkClicked += async (sender, e) =>
            {
                // Only absolute http or https links are launched; relative links and other schemes
                // are ignored.
                if (Uri.TryCreate(e.Link, UriKind.Absolute, out var uri) &&
                    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    await Launcher.LaunchUriAsync(uri);
                }
            };

            markdownTextBlock.Text = releaseNotes;
            markdownTextBlock.Background = null;

            var dialog = new ContentDialogControl();

            // Both buttons close the dialog by removing it from the outer grid, which is cast to
            // Panel.
            RoutedEventHandler removeDialog = (sender, e) =>
            {
                ((Microsoft.UI.Xaml.Controls.Panel)AppControl.GetOuterGrid()).Children.Remove(dialog);
            };

            dialog.DialogContent = markdownTextBlock;

            dialog.CancelText = Strings.common_dont_show_again;
            dialog.Cancel += (sender, e) =>
            {
                // Don't show again persists the skip flag without waiting, then closes the dialog.
                _ = SkipReleaseNotesForLatestKnown();
                removeDialog(null, null);
            };

            dialog.OkText = Strings.common_ok;
            dialog.Ok += removeDialog;

            ((Microsoft.UI.Xaml.Controls.Panel)AppControl.GetOuterGrid()).Children.Add(dialog);
        };

        // The dialog is built on the main window's dispatcher thread: directly when already on it,
        // otherwise by enqueuing the work.
        var dispatcherQueue = AppControl.GetMainWindow().DispatcherQueue;
        if (dispatcherQueue.HasThreadAccess)
        {
            showMarkdown();
        }
        else
        {
            dispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Normal, () => showMarkdown());
        }
    }

    /// <summary>
    /// Scheduled checks come from the timer, stay silent and skip when the lock is busy; manual
    /// checks come from the public override and wait for the lock.
    /// </summary>
    private enum UpdateCheckOrigin
    {
        Scheduled,
        Manual
    }
}
