using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ElneRa.WinUI.Services;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Views.Shared;
using BoltConnectionReadDto = BRALEREX.ElneRa.Http.Structure.BoltConnectionReadDto;
using TreeNodeReadDto = BRALEREX.ElneRa.Http.Structure.TreeNodeReadDto;

namespace ElneRa.WinUI.ViewModels;

public partial class SyncOfflineUserDownViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
    /// <summary>
    /// Represents the number of steps that make up the sensor settings workload for progress reporting.
    /// </summary>
    private const int SensorSettingsProgressSteps = 1;

    /// <summary>
    /// Gets the progress manager for this viewmodel.
    /// </summary>
    private readonly SyncDownProgressManager syncProgress = new();

    /// <summary>
    /// Gets or sets the currently selected organization for the offline sync.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial TenantReadDto? SelectedOrganization { get; set; }

    /// <summary>
    /// Gets or sets the selected global user.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial GlobalUserReadDto? SelectedUser { get; set; }

    /// <summary>
    /// Gets or sets the pin code for the offline user.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial string? OfflineUserPinCode { get; set; }

    /// <summary>
    /// Gets or sets the collection of selected hardware collections (bolt connections).
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial ICollection<TreeNodeReadDto>? SelectedHardwareCollections { get; set; } = [];

    /// <summary>
    /// Gets or sets the collection of selected project collections.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial ICollection<TreeNodeReadDto>? SelectedProjectCollections { get; set; } = [];

    /// <summary>
    /// Gets the observable collection of step-level sync progress items used by the UI.
    /// </summary>
    public ObservableCollection<SyncDownProgressItem> SyncProgressItems => syncProgress.Items;

    /// <summary>
    /// Gets or sets the operation manager.
    /// </summary>
    public OperationManager OperationManager { get; set; } = new();

    /// <summary>
    /// Raises the property changed event.
    /// </summary>
    /// <param name="args">The property changed arguments.</param>
    protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
    {
        base.OnPropertyChanged(args);
    }

    /// <summary>
    /// Initializes the offline sync by starting all operations.
    /// </summary>
    public async Task InitializeAsync()
    {
        syncProgress.Reset();

        // The blocker lives until InitializeAsync returns, so it covers the clearing, every
        // download step and the switch to offline mode.
        using var blocker = new SleepBlocker();

        // This check runs before the store is cleared, because PrepareOfflineStorage destroys the
        // offline database, and any queued changes that were never uploaded would be lost with it.
        if (await AbortIfUnsyncedOfflineChangesAsync()) { return; }

        await PrepareOfflineStorage();

        await RunOperations();
    }

    /// <summary>
    /// Aborts the sync down and keeps the user online if there are offline changes that have not yet been synced.
    /// </summary>
    /// <returns><c>true</c> if the sync down was aborted; otherwise, <c>false</c>.</returns>
    private static async Task<bool> AbortIfUnsyncedOfflineChangesAsync()
    {
        int unsyncedChangeCount = await GetUnsyncedOfflineChangeCountAsync();
        if (unsyncedChangeCount == 0) { return false; }

        AppControl.SetToast(
            Strings.offline_mode_sync_down_unsynced_changes_title,
            string.Format(Strings.offline_mode_sync_down_unsynced_changes_description, unsyncedChangeCount),
            InfoBarSeverity.Error);

        AppControl.NavigateToDashboardPage(promptForCancelFlow: false);

        return true;
    }

    /// <summary>
    /// Gets the number of unresolved offline changes that still need to be uploaded.
    /// </summary>
    /// <returns>The number of unresolved offline changes.</returns>
    private static async Task<int> GetUnsyncedOfflineChangeCountAsync()
    {
        // If there is no offline store, nothing can be waiting for upload, so the count is zero.
        if (!OfflineDatabaseCollection.Exists) { return 0; }

        try
        {
            IEnumerable<OfflineRequestQueueItem> queueItems =
                await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync();

            // Only unresolved queue items count. Resolved items stay in the queue but do not block
            // a sync down.
            return queueItems.Count(x => !x.Resolved);
        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(
                $"Could not check offline changes before sync down. {ex.Message}");
            // If the queue cannot be read, it counts as having no changes, and the sync down goes
            // ahead.
            return 0;
        }
    }

    /// <summary>
    /// Clears existing offline database.
    /// </summary>
    private void ClearExisting()
    {
        // A timestamped backup is taken before the store is destroyed, so the old data can still
        // be recovered after it is replaced.
        OfflineDatabaseCollection.BackupTimestamped();
        OfflineDatabaseCollection.Destroy();
    }

    /// <summary>
    /// Runs the setup operations for the offline sync.
    /// </summary>
    private async Task RunMigrations()
    {
        await DatabaseMigrations.InitializeOfflineCollectionIndexesAsync();
    }

    /// <summary>
    /// Clears any old offline database and creates a fresh one before further operations are executed.
    /// </summary>
    private async Task PrepareOfflineStorage()
    {
        // Two steps: clearing the old store and preparing the new one. Report(…, 1, …) marks the
        // first as done.
        syncProgress.Start(
            SyncDownProgressGroup.OfflineStorage,
            Strings.offline_mode_sync_down_progress_clearing_offline_storage,
            2);

        await Task.Run(ClearExisting);

        syncProgress.Report(
            SyncDownProgressGroup.OfflineStorage,
            1,
            Strings.offline_mode_sync_down_progress_preparing_offline_storage);

        // Indexes are created only after Destroy, so they belong to the fresh store and not the
        // backed-up one.
        await RunMigrations();

        syncProgress.Complete(
            SyncDownProgressGroup.OfflineStorage,
            Strings.offline_mode_sync_down_progress_offline_storage_complete);
    }

    /// <summary>
    /// Runs all the operations for the offline sync.
    /// </summary>
    private async Task RunOperations()
    {
        // Each step runs only while no earlier operation has failed. After the first failure the
        // remaining steps are skipped and the switch is rolled back.
        await GeneralSettingsOperation();
        if (!OperationManager.HasFailed) { await OrganizationOperation(); }
        if (!OperationManager.HasFailed) { await SensorSettingsOperation(); }
        if (!OperationManager.HasFailed) { await SensorsOperation(); }
        if (!OperationManager.HasFailed) { await CalibrationRodOperation(); }
        if (!OperationManager.HasFailed) { await BoltConnectionsOperation(); }
        if (!OperationManager.HasFailed) { await UnassignedBoltsOperation(); }

        // The rollback passes false, so the user stays on this page to see the failed step instead
        // of being sent to the dashboard. A cancel has already gone back online.
        if (!OperationManager.IsStopped) { await GoOffline(); }
        else if (OperationManager.HasFailed) { await CancelGoOffline(false); }
    }

    /// <summary>
    /// Fetches the EULA and stores it to the offline db.
    /// </summary>
    private async Task GeneralSettingsOperation()
    {
        syncProgress.Start(SyncDownProgressGroup.Settings, Strings.offline_mode_sync_down_progress_settings_description);

        SyncOperation operation = await OperationManager.StartAsync(Strings.settings, async operation =>
        {
            // Active EULA
            EulaReadDto? eula = await DataContext.Instance.UserManagementApi().GetActiveEulaV2Async();
            await OfflineDatabaseCollection<EulaReadDto>.SetAsync(eula);
        });

        CompleteProgressIfSuccessful(SyncDownProgressGroup.Settings, operation, Strings.offline_mode_sync_down_progress_settings_complete);
    }

    /// <summary>
    /// Fetches the selected organisation and stores it to the offline db.
    /// </summary>
    private async Task OrganizationOperation()
    {
        syncProgress.Start(
            SyncDownProgressGroup.Organization,
            Strings.offline_mode_sync_down_progress_organization_description);

        SyncOperation operation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_organization_data, async operation =>
        {
            await OfflineDatabaseCollection<TenantReadDto>.SetAsync(SelectedOrganization!);
            // The user's tenant identity is filled in before the user is saved, so the stored copy
            // carries it.
            EnsureSelectedUserTenantIdentity();
            await OfflineDatabaseCollection<GlobalUserReadDto>.SetAsync(SelectedUser!);
        });

        CompleteProgressIfSuccessful(SyncDownProgressGroup.Organization, operation, Strings.offline_mode_sync_down_progress_organization_complete);
    }

    /// <summary>
    /// Ensures the selected user has a tenant identity for the synced organization.
    /// </summary>
    private void EnsureSelectedUserTenantIdentity()
    {
        if (SelectedUser is null || SelectedOrganization is null) { return; }
        // Existing identities are left as they are. One is built from the selected organization
        // only when the user has none.
        if (SelectedUser.TenantIdentities?.Any() == true) { return; }

        SelectedUser.TenantIdentities =
        [
            new TenantIdentityReadDto
            {
                // The identity links the user to the synced organization. Its alias is the
                // organization name, and the user is recorded as creator and last updater.
                TenantId = SelectedOrganization.Id,
                Alias = SelectedOrganization.Name,
                VatNo = string.Empty,
                CreatedAt = DateTimeOffset.UtcNow,
                CreatedBy = SelectedUser.Id,
                LastUpdatedAt = DateTimeOffset.UtcNow,
                LastUpdatedBy = SelectedUser.Id,
                ArchivedAt = default,
                ArchivedBy = null
            }
        ];
    }

    /// <summary>
    /// Fetches the calibration rods of the selected organization and stores them to the offline db.
    /// </summary>
    private async Task CalibrationRodOperation()
    {
        syncProgress.Start(
            SyncDownProgressGroup.CalibrationRods,
            Strings.offline_mode_sync_down_progress_calibration_rods_description);

        SyncOperation operation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_calibration_rod_data, async operation =>
        {
            // Get all calibration rods
            CalibrationRodReadDtoPageDto calibrationRods = await DataContext.Instance.TaggedHardwareApi().GetAllCalibrationRodsV2Async(
                tenantId: SelectedOrganization!.Id,
                skip: 0,
                take: int.MaxValue
            );
            // The fetched count becomes the operation description, and that same text is reused as
            // the completion text for the group.
            operation.Description = string.Format(Strings.offline_mode_sync_down_fetched_calibration_rods, calibrationRods.Items.Count);

            // And save them to the offline database
            await OfflineDatabaseCollection<CalibrationRodReadDto>.SetAsync(calibrationRods.Items);
        });

        CompleteProgressIfSuccessful(SyncDownProgressGroup.CalibrationRods, operation, operation.Description);
    }

    /// <summary>
    /// Fetches all sensor settings of the selected organization and stores it to the offline db.
    /// </summary>
    private async Task SensorSettingsOperation()
    {
        // Sensor settings and sensors share the Sensors progress group. Settings take the first
        // step, and each sensor adds one more.
        syncProgress.Start(
            SyncDownProgressGroup.Sensors,
            Strings.offline_mode_sync_down_progress_getting_sensor_settings,
            SensorSettingsProgressSteps);

        SyncOperation operation = await OperationManager.StartAsync(
            Strings.offline_mode_sync_down_sensor_sizes +
            " + " +
            Strings.offline_mode_sync_down_sensor_frequencies,
            async operation =>
            {
                SensorSettingsDto sensorSettings =
                    await DataContext.Instance.TaggedHardwareApi().GetSensorSettingsV2Async(SelectedOrganization!.Id);

                await OfflineDatabaseCollection<SensorSettingsDto>.SetAsync(sensorSettings);
            });

        // "Warning" counts as success here as well. In that case the settings step is reported as
        // done rather than completed, so the group stays open for the sensors.
        if (IsProgressSuccessful(operation))
        {
            syncProgress.Report(
                SyncDownProgressGroup.Sensors,
                SensorSettingsProgressSteps,
                Strings.offline_mode_sync_down_progress_sensor_settings_complete);
        }
        else
        {
            syncProgress.SetDescription(SyncDownProgressGroup.Sensors, operation.Description);
        }
    }

    /// <summary>
    /// Fetches all sensors of the selected organization and stores it to the offline db.
    /// </summary>
    private async Task SensorsOperation()
    {
        // Until the sensor list has loaded, the total is set to settings plus one, so the bar
        // keeps moving.
        syncProgress.Report(
            SyncDownProgressGroup.Sensors,
            SensorSettingsProgressSteps,
            Strings.offline_mode_sync_down_progress_getting_sensors,
            SensorSettingsProgressSteps + 1);

        IEnumerable<SensorReadDto> sensors = Enumerable.Empty<SensorReadDto>();
        SyncOperation listOperation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_progress_getting_sensors, async operation =>
        {
            ITaggedHardwareApi taggedHardwareApi = DataContext.Instance.TaggedHardwareApi();
            SensorReadDtoPageDto allSensors = await taggedHardwareApi.GetAllSensorsV2Async(take: int.MaxValue);
            sensors = allSensors.Items;
        });

        if (!IsProgressSuccessful(listOperation))
        {
            syncProgress.SetDescription(SyncDownProgressGroup.Sensors, listOperation.Description);
            return;
        }

        int totalSensors = sensors.Count();
        int completedSensors = 0;

        // Once the count is known, the total becomes settings plus one step per sensor. For
        // example, 3 sensors give 1 + 3 = 4 steps.
        syncProgress.Report(
            SyncDownProgressGroup.Sensors,
            SensorSettingsProgressSteps,
            Strings.offline_mode_sync_down_progress_getting_sensors,
            SensorSettingsProgressSteps + totalSensors);

        // With no sensors, the group is completed here and the loop is skipped.
        if (totalSensors == 0)
        {
            syncProgress.Complete(
                SyncDownProgressGroup.Sensors,
                Strings.offline_mode_sync_down_progress_no_sensors_found);

            return;
        }

        foreach (SensorReadDto sensor in sensors)
        {
            // The list entry is used only for its id and tag. The full details are fetched for
            // each sensor before they are stored.
            SyncOperation sensorOperation = await OperationManager.StartAsync($"{string.Format(Strings.offline_mode_sync_down_sensor, sensor.CurrentTag.TagId)}", async operation =>
            {
                SensorReadDto sensorDetails = await DataContext.Instance.TaggedHardwareApi().GetSensorV2Async(sensor.Id!, SelectedOrganization!.Id);
                await OfflineDatabaseCollection<SensorReadDto>.SetAsync(sensorDetails);
            });

            // The first sensor that fails ends the method. The group keeps that failure text and
            // is never completed.
            if (!IsProgressSuccessful(sensorOperation))
            {
                syncProgress.SetDescription(SyncDownProgressGroup.Sensors, sensorOperation.Description);
                return;
            }

            SyncOperation calibrationOperation = await OperationManager.StartAsync($"{string.Format(Strings.offline_mode_sync_down_sensor_calibration, sensor.CurrentTag.TagId)}", async operation =>
            {
                // The calibration is the newest one for this device and sensor, so the device id
                // comes from the current settings.
                string deviceId = (await UserSettingsService.GetCurrentSettings()).DeviceId;
                CalibrationReadDto calibration = await DataContext.Instance.TaggedHardwareApi().GetNewestCalibrationOfDeviceAndSensorV2Async(deviceId, sensor.Id, SelectedOrganization!.Id);

                await OfflineDatabaseCollection<CalibrationReadDto>.SetAsync(calibration);
            });

            if (!IsProgressSuccessful(calibrationOperation))
            {
                syncProgress.SetDescription(SyncDownProgressGroup.Sensors, calibrationOperation.Description);
                return;
            }

            // Progress counts only sensors whose details and calibration were both stored. For
            // example, the second of 3 sensors reports step 1 + 2 = 3 of 4.
            completedSensors++;
            syncProgress.Report(
                SyncDownProgressGroup.Sensors,
                SensorSettingsProgressSteps + completedSensors,
                string.Format(
                    Strings.offline_mode_sync_down_progress_sensors_count,
                    completedSensors,
                    totalSensors));
        }

        syncProgress.Complete(
            SyncDownProgressGroup.Sensors,
            string.Format(
                Strings.offline_mode_sync_down_progress_sensors_count,
                completedSensors,
                totalSensors));
    }

    /// <summary>
    /// Fetches the bolt connections of the selected organization and stores it to the offline db.
    /// </summary>
    private async Task BoltConnectionsOperation()
    {
        List<string> collectionPaths = [];
        // A missing selection counts as zero connections.
        int totalConnections = SelectedHardwareCollections?.Count ?? 0;
        int completedConnections = 0;

        // The step total is at least 1. With nothing selected, the group still gets a valid total
        // and is completed straight away.
        syncProgress.Start(
            SyncDownProgressGroup.BoltConnections,
            Strings.offline_mode_sync_down_progress_getting_bolt_connections,
            Math.Max(1, totalConnections));

        if (totalConnections == 0)
        {
            syncProgress.Complete(
                SyncDownProgressGroup.BoltConnections,
                Strings.offline_mode_sync_down_progress_no_bolt_connections);
        }

        foreach (TreeNodeReadDto hardwareCollection in SelectedHardwareCollections ?? Enumerable.Empty<TreeNodeReadDto>())
        {
            SyncOperation operationInfo = await OperationManager.StartAsync($"{string.Format(Strings.offline_mode_sync_down_bolt_connection_information, hardwareCollection.Name)}", async operation =>
            {
                BoltConnectionReadDto collection = await DataContext.Instance.StructureApi().GetBoltConnectionV2Async(hardwareCollection.RefId, SelectedOrganization!.Id);
                await OfflineDatabaseCollection<BoltConnectionReadDto>.SetAsync(collection);

                // The directory id path of each stored connection is collected here. Later it
                // decides which project folders survive trimming.
                collectionPaths.Add(collection.DirectoryPosition.IdPath);
            });

            if (!IsProgressSuccessful(operationInfo))
            {
                syncProgress.SetDescription(SyncDownProgressGroup.BoltConnections, operationInfo.Description);
                return;
            }

            SyncOperation operationDetails = await OperationManager.StartAsync($"{string.Format(Strings.offline_mode_sync_down_bolt_connection_bolts, hardwareCollection.Name)}", async operation =>
            {
                BoltConnectionBoltDetailsDto detailsOfHardwareCollection = await DataContext.Instance.TaggedHardwareApi().GetBoltConnectionBoltDetailsV2Async(hardwareCollection.RefId, SelectedOrganization!.Id);
                // The connection id is written onto the details before saving, so they can be
                // matched to their connection in the offline store.
                detailsOfHardwareCollection.BoltConnectionId = hardwareCollection.RefId;

                await OfflineDatabaseCollection<BoltConnectionBoltDetailsDto>.SetAsync(detailsOfHardwareCollection);

                operation.Description = string.Format(Strings.offline_mode_sync_down_fetched_details_for, hardwareCollection.RefId);
            });

            if (!IsProgressSuccessful(operationDetails))
            {
                syncProgress.SetDescription(SyncDownProgressGroup.BoltConnections, operationDetails.Description);
                return;
            }

            // The bolts are fetched with their measurements, all in one page.
            SyncOperation operationBolts = await OperationManager.StartAsync($"{string.Format(Strings.offline_mode_sync_down_bolt_connection_bolts, hardwareCollection.Name)}", async operation =>
            {
                BoltReadDtoPageDto boltsOfHardwareCollection = await DataContext.Instance.TaggedHardwareApi().GetBoltsOfBoltConnectionV2Async(
                    hardwareCollection.RefId,
                    SelectedOrganization!.Id,
                    skip: 0,
                    take: int.MaxValue,
                    includeMeasurements: true);

                await OfflineDatabaseCollection<BoltReadDto>.SetAsync(boltsOfHardwareCollection.Items);

                operation.Description = string.Format(Strings.offline_mode_sync_down_fetched_bolts, boltsOfHardwareCollection.Items.Count);
            });

            if (!IsProgressSuccessful(operationBolts))
            {
                syncProgress.SetDescription(SyncDownProgressGroup.BoltConnections, operationBolts.Description);
                return;
            }

            completedConnections++;
            syncProgress.Report(
                SyncDownProgressGroup.BoltConnections,
                completedConnections,
                string.Format(
                    Strings.offline_mode_sync_down_progress_bolt_connections_count,
                    completedConnections,
                    totalConnections));
        }

        // Only completed here when there were connections, because the empty case was already
        // completed above.
        if (totalConnections > 0)
        {
            syncProgress.Complete(
                SyncDownProgressGroup.BoltConnections,
                string.Format(
                    Strings.offline_mode_sync_down_progress_bolt_connections_count,
                    completedConnections,
                    totalConnections));
        }

        // Fetch project folders
        syncProgress.Start(
            SyncDownProgressGroup.ProjectFolders,
            Strings.offline_mode_sync_down_progress_getting_project_folders);

        // Project folders are fetched after all connections, since trimming needs every collected
        // path.
        SyncOperation operation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_directories, async operation =>
        {
            ICollection<TreeNodeReadDto> rootProjects = await DataContext.Instance.StructureApi().GetAllRootProjectDirectoryTreeV2Async(SelectedOrganization!.Id);
            // Only folders on the path to a synced connection are stored. All other branches are
            // cut off.
            await OfflineDatabaseCollection<TreeNodeReadDto>.SetAsync(TrimCollections([.. rootProjects], [.. collectionPaths]));
        });

        CompleteProgressIfSuccessful(SyncDownProgressGroup.ProjectFolders, operation, Strings.offline_mode_sync_down_progress_project_folders_complete);
    }

    /// <summary>
    /// Fetches the unassigned bolts of the selected organization and stores it to the offline db.
    /// </summary>
    private async Task UnassignedBoltsOperation()
    {
        syncProgress.Start(
            SyncDownProgressGroup.PremeasuredBolts,
            Strings.offline_mode_sync_down_progress_getting_premeasured_bolts);

        SyncOperation operation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_unassigned_bolts, async operation =>
        {
            // Bolts are fetched in pages of 1000, with up to 5 requests at a time.
            ICollection<BoltReadDto> allBolts = await GetAllBoltsInBatches(1000, 5, operation);

            await OfflineDatabaseCollection<BoltReadDto>.SetAsync(allBolts);

            // The description becomes the completion text, with separate wording when no bolts
            // were found.
            operation.Description = allBolts.Count > 0
                ? string.Format(
                    Strings.offline_mode_sync_down_progress_premeasured_bolts_complete,
                    allBolts.Count)
                : Strings.offline_mode_sync_down_progress_no_premeasured_bolts;
        });

        CompleteProgressIfSuccessful(SyncDownProgressGroup.PremeasuredBolts, operation, operation.Description);
    }

    /// <summary>
    /// Represents fetching all bolts by executing many, smaller API requests in parallel.
    /// </summary>
    /// <param name="batchSize">The size of a batch. Each individual request will fetch a batch of this size.</param>
    /// <param name="parallelBatches">The size of a parallel batch. This controls the size of a batch amongst many batches.</param>
    /// <param name="syncOperation">The sync operation.</param>
    private async Task<ICollection<BoltReadDto>> GetAllBoltsInBatches(int batchSize, int parallelBatches, SyncOperation syncOperation)
    {
        ITaggedHardwareApi api = DataContext.Instance.TaggedHardwareApi();
        string? tenantId = SelectedOrganization!.Id;

        // We first fetch a single bolt to see the amount of bolts we will get
        BoltReadDtoPageDto boltsOfOrganization = await api.GetUnassignedBoltsV2Async(
            tenantId: tenantId,
            skip: 0,
            take: 1);

        // The one-item request is made only to read TotalCount. The bolt it returns is not kept.
        double totalItems = boltsOfOrganization.TotalCount;

        // The total is at least 1, so an empty result still gives a valid progress range.
        syncProgress.Report(
            SyncDownProgressGroup.PremeasuredBolts,
            0,
            Strings.offline_mode_sync_down_progress_getting_premeasured_bolts,
            Math.Max(1, totalItems));

        syncProgress.Start(SyncDownProgressGroup.PremeasuredBolts);

        // With no bolts, no batch requests are sent and an empty list is stored.
        if (totalItems <= 0) { return []; }

        // We create our list to aggregate all results together
        long totalBatches = ((long)totalItems + batchSize - 1) / batchSize;
        // The list is sized for the expected total up front.
        List<BoltReadDto> bolts = new((int)totalItems);

        int boltsFetchedSoFar = 0;
        // Each round sends up to parallelBatches requests. For example, 12 batches with 5 in
        // parallel give rounds of 5, 5 and 2.
        for (int batchStart = 0; batchStart < totalBatches; batchStart += parallelBatches)
        {
            // Fetch in parallel
            int concurrentRequests = (int)Math.Min(parallelBatches, totalBatches - batchStart);
            Task<BoltReadDtoPageDto>[] tasks = new Task<BoltReadDtoPageDto>[concurrentRequests];
            for (int i = 0; i < concurrentRequests; i++)
            {
                // Pages follow each other by batch index. For example, batch 3 skips 3000 items
                // and takes 1000.
                int skip = (batchStart + i) * batchSize;
                int take = batchSize;

                tasks[i] = api.GetUnassignedBoltsV2Async(
                    tenantId: tenantId,
                    skip: skip,
                    take: take,
                    includeMeasurements: true);
            }

            // After requests have finished, add the request data to the list
            BoltReadDtoPageDto?[] measurementBatch = await Task.WhenAll(tasks);
            foreach (BoltReadDtoPageDto? page in measurementBatch)
            {
                // A missing page ends the fetch with an exception. This fails the operation, so
                // none of the bolts are stored.
                if (page != null)
                {
                    boltsFetchedSoFar += page.Items.Count;
                    bolts.AddRange(page.Items);
                }
                else { throw new Exception(Strings.offline_mode_sync_down_unassigned_bolts_failed); }
            }

            syncOperation.Description = string.Format(
                Strings.offline_mode_sync_down_fetched_reference_measurements,
                boltsFetchedSoFar);

            // Progress is measured in bolts, not batches. For example, after the first round of 5
            // full pages it shows 5000 of the total.
            syncProgress.Report(
                SyncDownProgressGroup.PremeasuredBolts,
                boltsFetchedSoFar,
                string.Format(
                    Strings.offline_mode_sync_down_progress_premeasured_bolts_count,
                    boltsFetchedSoFar,
                    (long)totalItems),
                totalItems);
        }

        return bolts;
    }

    /// <summary>
    /// Determines whether a sync operation completed without reporting a failure.
    /// </summary>
    /// <param name="operation">The sync operation to evaluate.</param>
    /// <returns><c>true</c> if the operation did not fail; otherwise, <c>false</c>.</returns>
    private static bool IsProgressSuccessful(SyncOperation operation)
    {
        // "Warning" counts as success. Any other status, including failure, is treated as
        // unsuccessful.
        return operation.Status is "Complete" or "Warning";
    }

    /// <summary>
    /// Completes a progress group when its sync operation completed.
    /// </summary>
    /// <param name="group">The progress group to update.</param>
    /// <param name="operation">The sync operation to evaluate.</param>
    /// <param name="completedDescription">The description to apply when the operation succeeds.</param>
    private void CompleteProgressIfSuccessful(
        SyncDownProgressGroup group,
        SyncOperation operation,
        string completedDescription)
    {
        if (IsProgressSuccessful(operation))
        {
            syncProgress.Complete(group, completedDescription);
            return;
        }

        // On failure the group is not completed. It shows the operation's description instead.
        syncProgress.SetDescription(group, operation.Description);
    }

    /// <summary>
    /// Executes the go offline operation.
    /// </summary>
    [RelayCommand]
    private async Task GoOffline()
    {
        syncProgress.Start(
            SyncDownProgressGroup.OfflineState,
            Strings.offline_mode_sync_down_progress_offline_state_active);

        // Offline mode is switched on and the access token is dropped before the settings are
        // rewritten.
        DataContext.Instance.IsOffline = true;
        DataContext.Instance.CreateOfflineActionBuilder();

        HttpContext.Instance.ClearAccessToken();

        // Cache settings for later insertion
        UserSettings? currentSettings = await UserSettingsService.GetCurrentSettings();

        // Update user settings to the offline user
        UserSettings settings = await UserSettingsService.GetAsync(SelectedUser!.Id);
        settings.UserId = SelectedUser!.Id;
        settings.UserName = SelectedUser!.Name;
        settings.Picture = null;
        settings.AccessToken = string.Empty;
        settings.RefreshToken = null;
        settings.IdentityToken = null;
        // Only the hash of the PIN is stored.
        settings.PinCode = PinCodeHasher.Hash(OfflineUserPinCode);
        settings.DeviceId = currentSettings?.DeviceId;
        settings.LastUsedMuliMaxPortId = currentSettings?.LastUsedMuliMaxPortId;
        // The new settings mark the user as a permanent offline user. Access, refresh and identity
        // tokens are cleared.
        settings.IsOffline = true;
        settings.IsPermanentOfflineUser = true;

        // Ensures that if user is logged in with another account currently, we don't block keys
        await OfflineDatabaseCollection<UserSyncKeyCreateDto>.ClearAsync();
        // All stored user settings are removed, so the saved offline user is the only entry left.
        await CommonDatabaseCollection<UserSettings>.ClearAsync();

        await UserSettingsService.SaveAsync(settings);

        syncProgress.Complete(
            SyncDownProgressGroup.OfflineState,
            Strings.offline_mode_sync_down_progress_offline_state_complete);

        // Flows are cleared before the login notification, so none from the previous session carry
        // over.
        FlowManager.Instance.ClearFlows();
        await AppControl.NotifyLogin(settings.UserId);

        AppControl.SetToast(Strings.common_offline_mode, Strings.common_offline_mode_description, InfoBarSeverity.Success);
    }

    /// <summary>
    /// Executes the cancel go offline operation.
    /// </summary>
    [RelayCommand]
    private async Task CancelGoOffline(bool navigateToDashboard = true)
    {
        // Running operations are stopped before the state is rolled back.
        OperationManager.Stop();

        await AppControl.ShowLoadingAsync();

        DataContext.Instance.IsOffline = false;

        UserSettings settings = await UserSettingsService.GetCurrentSettings();
        settings.IsOffline = false;

        // Only the offline flag is reset. The rest of the current user's settings stay as they
        // were.
        await UserSettingsService.SaveAsync(settings, false);

        // The downloaded store is removed only when no unsynced changes are queued in it.
        if (await GetUnsyncedOfflineChangeCountAsync() == 0) { await Task.Run(ClearExisting); }

        AppControl.SetToast(Strings.common_online_mode, Strings.common_failed, InfoBarSeverity.Error);
        AppControl.HideLoading();

        // Skipped when called after a failed run, so the user stays on this page.
        if (navigateToDashboard) { AppControl.NavigateTo<DashboardPage>(); }
    }

    /// <summary>
    /// Represents trimming fetched collections to only keep required relationships.
    /// </summary>
    /// <param name="rootProjects">The root projects with ALL containing collections.</param>
    /// <param name="pathsToKeep">The ID paths to keep in the end.</param>
    /// <returns>The trimmed collections.</returns>
    private List<TreeNodeReadDto> TrimCollections(List<TreeNodeReadDto> rootProjects, string[] pathsToKeep)
    {
        List<TreeNodeReadDto> trimmedProjects = [];
        // Every id path is split at ':', so each ancestor of a kept connection is kept too. For
        // example, the path "a:b:c" keeps a, b and c.
        IEnumerable<string> safeIds = pathsToKeep
            .SelectMany(x => x.Split(":")!);

        // We always keep the root folders and any containing folders that have collections we need
        foreach (TreeNodeReadDto node in rootProjects.Where(x => safeIds.Contains(x.RefId)))
        {
            trimmedProjects.Add(node);
            TrimUnusedChildNodesRecursive(node, safeIds);
        }

        return trimmedProjects;
    }

    /// <summary>
    /// Represents recursively cutting off part of the tree that isn't needed.
    /// </summary>
    /// <param name="node">The root node to start cutting off from.</param>
    /// <param name="safeIds">The IDs to not cut off.</param>
    private void TrimUnusedChildNodesRecursive(TreeNodeReadDto node, IEnumerable<string> safeIds)
    {
        if (node.Children == null) { return; }

        // The loop runs over a copy because children are removed from the live list while
        // iterating.
        foreach (TreeNodeReadDto child in node.Children.ToList())
        {
            // A child whose id is on no kept path is removed together with its whole subtree. A
            // kept child is trimmed further down.
            if (!safeIds.Contains(child.RefId))
            {
                // No echte Kind-Collection → einfach entfernen
                node.Children.Remove(child);
            }
            else
            {
                // Enthält aber vielleicht weiterhin Kind-Collections → rekursiv weitermachen
                TrimUnusedChildNodesRecursive(child, safeIds);
            }
        }
    }
}
