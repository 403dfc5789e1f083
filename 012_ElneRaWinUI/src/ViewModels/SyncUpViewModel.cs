/*
 * Sends the changes queued while offline out of the app, either by uploading them to the server or
 * by saving them as a JSON-lines work file, and tracks each stage in a progress manager whose rows
 * are exposed as SyncProgressItems. InitializeAsync picks the route from UploadMode, which is
 * forced to the file route for permanent offline users. Both routes build the work file from every
 * OfflineRequestQueueItem and mark the unresolved ones resolved only after the upload or the write
 * succeeds. After that, a user who is not permanently offline is switched back online and the
 * offline database is backed up and destroyed. Each server-side step runs through
 * OperationManager, and its HasFailed flag decides whether later steps run. A nested stream
 * wrapper counts the bytes read during the upload so the progress row can show them on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ElneRa.WinUI.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Windows.Storage.Pickers;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.Offline.WorkFile;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Views.Shared;

namespace ElneRa.WinUI.ViewModels;

public partial class SyncUpViewModel : ObservableObject
{
    /// <summary>
    /// Holds one progress row per stage group. InitializeAsync resets it first, so a repeated run
    /// does not show stale stages.
    /// </summary>
    private readonly SyncUpProgressManager syncProgress = new();

    /// <summary>
    /// A value of 0 sends InitializeAsync to the server upload, and any other value sends it to the
    /// file export. Permanent offline users are set to 1 whatever was chosen.
    /// </summary>
    [ObservableProperty]
    private int uploadMode;

    /// <summary>
    /// Each server-side step is started through this manager, and its HasFailed flag is checked to
    /// decide whether later steps may run.
    /// </summary>
    public OperationManager OperationManager { get; set; } = new();

    public ObservableCollection<SyncUpProgressItem> SyncProgressItems => syncProgress.Items;

    protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
    {
        base.OnPropertyChanged(args);
    }

    /// <summary>
    /// Resets progress, blocks sleep, resolves the mode and then runs exactly one route.
    /// </summary>
    public async Task InitializeAsync()
    {
        syncProgress.Reset();
        // The blocker is disposed only when this method returns, so it covers every awaited step
        // of either route.
        using var blocker = new SleepBlocker(true);

        var settings = await UserSettingsService.GetCurrentSettings();
        if (settings?.IsPermanentOfflineUser == true)
        {
            UploadMode = 1;
        }

        if (UploadMode == 0)
        {
            await SyncToServer();
            return;
        }

        await SyncToFile();
    }

    /// <summary>
    /// The content is generated before a path is chosen, so a cancelled picker simply discards it.
    /// Items are marked resolved only after the file write succeeds.
    /// </summary>
    private async Task SyncToFile()
    {
        var settings = await UserSettingsService.GetCurrentSettings();
        syncProgress.Start(SyncUpProgressGroup.PrepareWorkFile, Strings.offline_mode_sync_up_progress_prepare_active);
        // Reads every queue item, resolved or not, and hands all of them to the generator.
        var queueItems = await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync();
        var content = GenerateWorkFileContent(queueItems, settings);
        syncProgress.Complete(SyncUpProgressGroup.PrepareWorkFile, Strings.offline_mode_sync_up_progress_prepare_complete);

        var isPermanentOfflineUser = settings?.IsPermanentOfflineUser == true;
        string path;

        // A non-blank automation path replaces the picker. Its folder is created first so that the
        // write cannot fail on a missing directory.
        var automationWorkFilePath = AutomationTestHooks.GetWorkFileExportPath();
        if (!string.IsNullOrWhiteSpace(automationWorkFilePath))
        {
            var directory = Path.GetDirectoryName(automationWorkFilePath);
            if (!string.IsNullOrWhiteSpace(directory))
            {
                Directory.CreateDirectory(directory);
            }

            path = automationWorkFilePath;
        }
        else
        {
            // The suggested name carries the UTC file time, counted in 100-ns ticks, so each
            // export gets a distinct name.
            var picker = new FileSavePicker(AppControl.GetMainWindow().AppWindow.Id)
            {
                SuggestedFileName = $"ElneRa-WorkFile-{DateTime.UtcNow.ToFileTimeUtc()}",
                SuggestedFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
            };
            picker.FileTypeChoices.Add(Strings.file_type_json_lines, new List<string> { ".jsonl" });
            picker.DefaultFileExtension = ".jsonl";

            // A cancelled picker yields null here, which leads to the error toast below.
            path = (await picker.PickSaveFileAsync())?.Path;
        }

        if (!string.IsNullOrWhiteSpace(path))
        {
            syncProgress.Start(SyncUpProgressGroup.UploadWorkFile, Strings.offline_mode_sync_up_progress_export_active);
            // Replaces any existing file at the path. If the write throws, no item is marked
            // resolved and the exception leaves InitializeAsync.
            await File.WriteAllTextAsync(path, content);
            syncProgress.Complete(SyncUpProgressGroup.UploadWorkFile, Strings.offline_mode_sync_up_progress_export_complete);
            await MarkQueueItemsResolvedAsync(queueItems);

            // Permanent offline users stay offline. Only the request queue is emptied, the rest of
            // the offline database is kept, and the app returns to the dashboard.
            if (isPermanentOfflineUser)
            {
                await ClearCreatedDataQueue();
                AppControl.SetToast(
                    Strings.offline_mode_sync_up_export_data,
                    Strings.offline_mode_sync_up_permanent_export_success,
                    InfoBarSeverity.Success);
                AppControl.NavigateToDashboardPage(false);
                return;
            }

            await AppControl.AttachRefreshTokenHandlerAndValidate();
            await GoOnlineAndClearLocalData();
        }
        else
        {
            // On a cancelled export nothing is marked resolved and the app stays offline with its
            // data intact.
            AppControl.SetToast(Strings.common_offline_mode, Strings.common_offline_mode_description, InfoBarSeverity.Error);
            AppControl.NavigateToDashboardPage(false);
        }
    }

    /// <summary>
    /// Uploads the changes and then goes online and clears local data, but only when no operation
    /// recorded in OperationManager has failed.
    /// </summary>
    private async Task SyncToServer()
    {
        var settings = await UserSettingsService.GetCurrentSettings();
        if (settings?.IsPermanentOfflineUser == true)
        {
            await SyncToFile();
            return;
        }

        await AppControl.AttachRefreshTokenHandlerAndValidate();
        await SyncUp(settings);

        if (!OperationManager.HasFailed)
        {
            // The callback runs only if GoOnline succeeded, and only after ClearLocalData has
            // returned.
            await GoOnlineAndClearLocalData(() =>
            {
                // A license agreement that waits for acceptance stays in front.
                if (AppControl.GetRootFrame().CurrentSourcePageType != typeof(EulaPage))
                    AppControl.NavigateToWorkFileImportsPage(false);
            });
        }
        else
        {
            // On failure the app stays offline and keeps its local data. Items are marked resolved
            // only inside a successful upload, so they remain pending.
            AppControl.SetToast(Strings.offline_mode_sync_error_title, Strings.offline_mode_sync_error_description, InfoBarSeverity.Error);
        }
    }

    /// <summary>
    /// Runs two operations in order: generate, then upload. A failed generation returns before any
    /// upload is attempted.
    /// </summary>
    private async Task SyncUp(UserSettings settings)
    {
        var queueItems = await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync();
        // If nothing is unresolved, which includes an empty queue, a "no changes" operation is
        // recorded and nothing is generated or uploaded.
        var unresolvedCount = queueItems.Count(x => !x.Resolved);
        if (unresolvedCount == 0)
        {
            syncProgress.Start(SyncUpProgressGroup.PrepareWorkFile, Strings.offline_mode_sync_up_progress_prepare_active);
            await OperationManager.StartAsync(Strings.offline_mode_sync_up_no_changes);
            syncProgress.Complete(SyncUpProgressGroup.PrepareWorkFile, Strings.offline_mode_sync_up_progress_no_changes);
            return;
        }

        string workFileContent = string.Empty;

        syncProgress.Start(SyncUpProgressGroup.PrepareWorkFile, Strings.offline_mode_sync_up_progress_prepare_active);
        var generateOperation = await OperationManager.StartAsync(Strings.offline_mode_sync_up_generate_work_file, operation =>
        {
            // The generator receives all items, including resolved ones, while the line count
            // shown uses unresolvedCount. For example, 5 items with 2 resolved report 3 lines.
            workFileContent = GenerateWorkFileContent(queueItems, settings);
            operation.Description = string.Format(Strings.offline_mode_sync_up_generated_action_lines, unresolvedCount);
            return Task.CompletedTask;
        });
        // The stage is marked complete only when the status is Complete or Warning. Otherwise the
        // row shows the operation's description.
        CompleteProgressIfSuccessful(SyncUpProgressGroup.PrepareWorkFile, generateOperation, generateOperation.Description);

        if (OperationManager.HasFailed)
        {
            return;
        }

        await AutomationTestHooks.CaptureWorkFileAsync(workFileContent);

        syncProgress.Start(SyncUpProgressGroup.UploadWorkFile, Strings.offline_mode_sync_up_progress_upload_starting);
        var uploadOperation = await OperationManager.StartAsync(Strings.offline_mode_sync_up_upload_work_file, async operation =>
        {
            var tenantId = TenantContext.Instance.CurrentOrganization.Id;
            var fileName = $"ElneRa-WorkFile-{DateTime.UtcNow.ToFileTimeUtc()}.jsonl";
            var workFileBytes = Encoding.UTF8.GetBytes(workFileContent);
            // Clamped to at least 1 so that an empty work file still has a non-zero total; empty
            // content then shows as "0 B" of "1 B".
            long totalBytes = Math.Max(1, workFileBytes.Length);
            // Progress callbacks may arrive on another thread. The check below reports directly
            // when already on the window's UI thread and otherwise queues the report onto that
            // thread.
            var uploadProgressDispatcher = AppControl.GetMainWindow().DispatcherQueue;
            var progress = new Progress<long>(uploadedBytes =>
            {
                if (uploadProgressDispatcher.HasThreadAccess)
                {
                    ReportUploadProgress(uploadedBytes, totalBytes);
                }
                else
                {
                    uploadProgressDispatcher.TryEnqueue(() => ReportUploadProgress(uploadedBytes, totalBytes));
                }
            });

            // Seeds the row with 0 of the total before starting it, so the first text shown
            // already includes the file size.
            syncProgress.Report(SyncUpProgressGroup.UploadWorkFile, 0, FormatUploadProgressDescription(0, totalBytes), totalBytes);
            syncProgress.Start(SyncUpProgressGroup.UploadWorkFile, null);
            // The factory builds a fresh read-only MemoryStream over the same bytes on each call.
            // A replayed send therefore gets a new stream whose byte count starts again at zero.
            var file = new ReplayableFileParameter(() => new ProgressReportingStream(new MemoryStream(workFileBytes, false), progress), fileName, "application/x-ndjson");

            try
            {
                var api = BRALEREX.ElneRa.Http.ClientFactory.HttpContext.Instance.CreateWorkFileImportApi(Array.Empty<HttpStatusCode>());
                var response = await api.UploadWorkFileAsync(tenantId, file);
                // A null response is turned into an exception, which fails the operation before
                // the items are marked resolved.
                if (response is null)
                {
                    throw new InvalidOperationException(string.Format(Strings.offline_mode_sync_up_uploading_failed, fileName));
                }

                AutomationTestHooks.WriteContextValue("uploadedWorkFileId", response.Id);
                // When the server returns no id, a text without an id is shown instead.
                operation.Description = string.IsNullOrWhiteSpace(response.Id)
                    ? Strings.offline_mode_sync_up_work_file_accepted
                    : string.Format(Strings.offline_mode_sync_up_work_file_accepted_x, response.Id);
                await MarkQueueItemsResolvedAsync(queueItems);
            }
            finally
            {
                // Runs on success and failure alike, so the file parameter is always disposed
                // after the attempt.
                file.Dispose();
            }
        });
        CompleteProgressIfSuccessful(SyncUpProgressGroup.UploadWorkFile, uploadOperation, uploadOperation.Description);
    }

    /// <summary>
    /// Changes only the unresolved items, and does so in place, so the caller's objects see the new
    /// flag. It writes back just those items and skips the store call entirely when there are none.
    /// </summary>
    private static async Task MarkQueueItemsResolvedAsync(ICollection<OfflineRequestQueueItem> queueItems)
    {
        var unresolvedItems = queueItems.Where(x => !x.Resolved).ToList();
        if (unresolvedItems.Count == 0)
        {
            return;
        }

        foreach (var item in unresolvedItems)
        {
            item.Resolved = true;
        }

        await OfflineDatabaseCollection<OfflineRequestQueueItem>.SetAsync(unresolvedItems);
    }

    /// <summary>
    /// Requires non-null settings, because its UserId fills both the generator and the user field.
    /// The tenant is the current organization.
    /// </summary>
    private static string GenerateWorkFileContent(ICollection<OfflineRequestQueueItem> queueItems, UserSettings settings)
    {
        var generator = new OfflineWorkFileGenerator();

        var context = new OfflineWorkFileGenerationContext
        {
            TenantId = TenantContext.Instance.CurrentOrganization.Id,
            GeneratedBy = settings.UserId,
            User = settings.UserId
        };
        return generator.Generate(queueItems, context);
    }

    [RelayCommand]
    private void GoToDashboard()
    {
        AppControl.NavigateToDashboardPage(false);
    }

    /// <summary>
    /// Clears the offline flag both in memory and in the saved settings, persists it and then
    /// notifies the login. On any failure both flags are restored and the exception is rethrown.
    /// </summary>
    private async Task GoOnline()
    {
        var wasOffline = DataContext.Instance.IsOffline;
        bool settingsWasOffline = true;
        UserSettings settings = null;

        try
        {
            settings = await UserSettingsService.GetCurrentSettings();
            if (settings is null)
            {
                throw new InvalidOperationException(Strings.offline_mode_sync_up_current_user_settings_missing);
            }

            settingsWasOffline = settings.IsOffline;
            DataContext.Instance.IsOffline = false;
            settings.IsOffline = false;
            await UserSettingsService.SaveAsync(settings);
            // NotifyLogin opens the license agreement when a newer one waits, else the dashboard.
            await AppControl.NotifyLogin(settings.UserId);

            AppControl.SetToast(Strings.common_online_mode, Strings.common_online_mode_description, InfoBarSeverity.Success);
        }
        catch
        {
            // Rolls back to the values held before the switch. An error while saving the rollback
            // is swallowed so that the original exception is the one rethrown.
            DataContext.Instance.IsOffline = wasOffline;
            if (settings is not null)
            {
                settings.IsOffline = settingsWasOffline;

                try
                {
                    await UserSettingsService.SaveAsync(settings);
                }
                catch
                {
                }
            }

            throw;
        }
    }

    /// <summary>
    /// If GoOnline throws, the stage shows the error, a toast is raised, local data is kept and the
    /// navigation callback is skipped.
    /// </summary>
    private async Task GoOnlineAndClearLocalData(Action completedNavigation = null)
    {
        syncProgress.Start(SyncUpProgressGroup.GoOnline, Strings.offline_mode_sync_up_progress_go_online_active);

        try
        {
            await GoOnline();
            syncProgress.Complete(SyncUpProgressGroup.GoOnline, Strings.offline_mode_sync_up_progress_go_online_complete);
        }
        catch (Exception ex)
        {
            syncProgress.SetDescription(SyncUpProgressGroup.GoOnline, string.Format(Strings.offline_mode_sync_up_go_online_failed, ex.Message));
            AppControl.SetToast(Strings.offline_mode_sync_up_go_online, string.Format(Strings.offline_mode_sync_up_go_online_failed, ex.Message), InfoBarSeverity.Error);
            return;
        }

        await ClearLocalData();
        completedNavigation?.Invoke();
    }

    /// <summary>
    /// Backup runs before destroy, so the data survives in the backup copy. Both run on a
    /// thread-pool thread, off the UI thread.
    /// </summary>
    public async Task ClearLocalData()
    {
        syncProgress.Start(SyncUpProgressGroup.ClearOfflineData, Strings.offline_mode_sync_up_progress_clear_offline_data_active);
        var operation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_clear_existing_data, async operation =>
        {
            await Task.Run(() =>
            {
                OfflineDatabaseCollection.BackupTimestamped();
                OfflineDatabaseCollection.Destroy();
            });
            operation.Description = Strings.offline_mode_sync_up_offline_data_cleared;
        });
        CompleteProgressIfSuccessful(SyncUpProgressGroup.ClearOfflineData, operation, operation.Description);
    }

    /// <summary>
    /// Empties only the request queue, whereas ClearLocalData removes the whole offline database.
    /// </summary>
    private async Task ClearCreatedDataQueue()
    {
        syncProgress.Start(SyncUpProgressGroup.ClearOfflineData, Strings.offline_mode_sync_up_progress_clear_exported_changes_active);
        var operation = await OperationManager.StartAsync(Strings.offline_mode_sync_up_clear_exported_changes, async operation =>
        {
            await OfflineDatabaseCollection<OfflineRequestQueueItem>.ClearAsync();
            operation.Description = Strings.offline_mode_sync_up_queue_cleared;
        });
        CompleteProgressIfSuccessful(SyncUpProgressGroup.ClearOfflineData, operation, operation.Description);
    }

    private void ReportUploadProgress(long uploadedBytes, long totalBytes)
    {
        syncProgress.Report(SyncUpProgressGroup.UploadWorkFile, uploadedBytes, FormatUploadProgressDescription(uploadedBytes, totalBytes), totalBytes);
    }

    private static string FormatUploadProgressDescription(long uploadedBytes, long totalBytes)
    {
        return string.Format(Strings.offline_mode_sync_up_progress_upload_count, FormatByteCount(uploadedBytes), FormatByteCount(totalBytes));
    }

    /// <summary>
    /// Divides by 1024 until the value is below 1024 or the unit reaches GB. Bytes are shown
    /// without decimals and the larger units with at most one. For example, 1536 gives "1.5 KB" and
    /// 5 TB gives "5120 GB", while negative input counts as 0.
    /// </summary>
    private static string FormatByteCount(long bytes)
    {
        string[] units = { "B", "KB", "MB", "GB" };
        double value = Math.Max(0, bytes);
        var unitIndex = 0;
        while (value >= 1024 && unitIndex < units.Length - 1)
        {
            value /= 1024;
            unitIndex++;
        }

        return unitIndex == 0 ? $"{value:0} {units[unitIndex]}" : $"{value:0.#} {units[unitIndex]}";
    }

    /// <summary>
    /// A Warning status counts as success, so that stage is still marked complete.
    /// </summary>
    private static bool IsProgressSuccessful(SyncOperation operation)
    {
        return operation.Status == "Complete" || operation.Status == "Warning";
    }

    private void CompleteProgressIfSuccessful(SyncUpProgressGroup group, SyncOperation operation, string completedDescription)
    {
        if (IsProgressSuccessful(operation))
        {
            syncProgress.Complete(group, completedDescription);
            return;
        }

        syncProgress.SetDescription(group, operation.Description);
    }

    /// <summary>
    /// A read-only pass-through stream that reports the running total of bytes read to an
    /// IProgress. Writing and SetLength throw, while seeking is passed to the inner stream.
    /// </summary>
    private sealed class ProgressReportingStream : Stream
    {
        private readonly Stream innerStream;
        private readonly IProgress<long> progress;
        /// <summary>
        /// Accumulates over the stream's lifetime and is not changed by Seek or Position. Reading
        /// again after a rewind adds to the total.
        /// </summary>
        private long bytesRead;

        public ProgressReportingStream(Stream innerStream, IProgress<long> progress)
        {
            this.innerStream = innerStream;
            this.progress = progress;
        }

        public override bool CanRead => innerStream.CanRead;

        public override bool CanSeek => innerStream.CanSeek;

        public override bool CanWrite => false;

        public override long Length => innerStream.Length;

        public override long Position
        {
            get => innerStream.Position;
            set => innerStream.Position = value;
        }

        public override void Flush()
        {
            innerStream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var read = innerStream.Read(buffer, offset, count);
            ReportBytesRead(read);
            return read;
        }

        /// <summary>
        /// Both ReadAsync overloads are overridden so that progress is reported whichever one the
        /// HTTP client calls. Because of ConfigureAwait(false), reports can fire on any thread.
        /// </summary>
        public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            var read = await innerStream.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false);
            ReportBytesRead(read);
            return read;
        }

        public override async ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
        {
            var read = await innerStream.ReadAsync(buffer, cancellationToken).ConfigureAwait(false);
            ReportBytesRead(read);
            return read;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return innerStream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The wrapper owns the inner stream and disposes it along with itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                innerStream.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ReportBytesRead(int read)
        {
            // A read of zero means end of stream and produces no report, so the same total is
            // never sent twice on completion.
            if (read <= 0)
            {
                return;
            }

            bytesRead += read;
            progress.Report(bytesRead);
        }
    }
}
