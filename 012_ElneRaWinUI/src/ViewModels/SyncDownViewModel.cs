/*
 * Downloads the signed-in organization's data into the offline database and then switches the app
 * into offline mode. InitializeAsync resets progress and keeps the machine awake for the whole
 * run. It stops early when unresolved offline queue items exist. Otherwise it backs up and wipes
 * the offline database, rebuilds its indexes, and runs the download steps in a fixed order,
 * skipping the remaining steps once OperationManager reports a failure. Every step reports into a
 * group of the shared syncProgress manager. The run ends in GoOffline, or on failure in
 * CancelGoOffline(false), which rolls the offline state back.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared;
using ElneRa.WinUI.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels
{
	public partial class SyncDownViewModel : ObservableObject
	{
		/// <summary>
		/// Shared progress state for every step; SyncProgressItems exposes its items so the view
		/// can bind to them.
		/// </summary>
		private readonly SyncDownProgressManager syncProgress = new();
		/// <summary>
		/// The Sensors progress group holds one step for sensor settings plus one per selected
		/// sensor, so with 3 sensors the group has 4 steps and sensor results start after this
		/// step.
		/// </summary>
		private const int SensorSettingsProgressSteps = 1;

		[ObservableProperty]
		public partial DateTimeOffset? PeriodFrom { get; set; }

		[ObservableProperty]
		public partial DateTimeOffset? PeriodTo { get; set; }

		[ObservableProperty]
		public partial ICollection<TreeNodeReadDto> SelectedHardwareCollections { get; set; } = [];

		[ObservableProperty]
		public partial ICollection<TreeNodeReadDto> SelectedProjectCollections { get; set; } = [];
		public System.Collections.ObjectModel.ObservableCollection<SyncDownProgressItem> SyncProgressItems => this.syncProgress.Items;

		/// <summary>
		/// Drives both the Sensors step count and the per-sensor download loop in SensorsOperation.
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<SensorAndCalibration> SelectedSensors { get; set; } = [];

		/// <summary>
		/// RunOperations reads its HasFailed and IsStopped flags to decide whether to continue, go
		/// offline or roll back.
		/// </summary>
		public OperationManager OperationManager { get; set; } = new();

		protected override void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			base.OnPropertyChanged(args);
		}

		/// <summary>
		/// Resetting progress has to come first because every later step writes into the same
		/// groups.
		/// </summary>
		public async Task InitializeAsync()
		{
			syncProgress.Reset();
			// Declared with using, so it is disposed whenever this method returns, including the
			// early return below.
			using var sleepBlocker = new SleepBlocker(true);
			// This check must run before PrepareOfflineStorage, because ClearExisting destroys the
			// database that holds the unresolved queue items being counted.
			if (await AbortIfUnsyncedOfflineChangesAsync())
			{
				return;
			}

			await PrepareOfflineStorage();
			await RunOperations();
		}

		/// <summary>
		/// Returns true after showing an error toast with the pending count and navigating to the
		/// dashboard; returns false, with no side effects, when nothing is pending.
		/// </summary>
		private async Task<bool> AbortIfUnsyncedOfflineChangesAsync()
		{
			int unsyncedOfflineChangeCount = await GetUnsyncedOfflineChangeCountAsync();
			if (unsyncedOfflineChangeCount == 0)
				return false;

			AppControl.SetToast(
				Strings.offline_mode_sync_down_unsynced_changes_title,
				string.Format(Strings.offline_mode_sync_down_unsynced_changes_description, unsyncedOfflineChangeCount),
				InfoBarSeverity.Error);
			AppControl.NavigateToDashboardPage(promptForCancelFlow: false);
			return true;
		}

		/// <summary>
		/// Counts queue items that are not Resolved. A missing database counts as zero, and any
		/// exception while reading also counts as zero, so a read failure lets the sync continue.
		/// </summary>
		private static async Task<int> GetUnsyncedOfflineChangeCountAsync()
		{
			if (!OfflineDatabaseCollection.Exists)
				return 0;

			try
			{
				var queueItems = await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync();
				return queueItems.Count(x => !x.Resolved);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// The backup runs before Destroy so the current contents survive as a timestamped copy,
		/// with at most three copies kept.
		/// </summary>
		private void ClearExisting()
		{
			OfflineDatabaseCollection.BackupTimestamped(keepCount: 3);
			OfflineDatabaseCollection.Destroy();
		}

		private async Task RunMigrations()
		{
			await DatabaseMigrations.InitializeOfflineCollectionIndexesAsync();
		}

		/// <summary>
		/// The group has two steps: step 1 is reported once the old database is cleared, and the
		/// group completes after the indexes exist. Task.Run moves the synchronous clearing work
		/// off the calling thread.
		/// </summary>
		private async Task PrepareOfflineStorage()
		{
			syncProgress.Start(SyncDownProgressGroup.OfflineStorage, Strings.offline_mode_sync_down_progress_clearing_offline_storage, 2);
			await Task.Run(ClearExisting);
			syncProgress.Report(SyncDownProgressGroup.OfflineStorage, 1, Strings.offline_mode_sync_down_progress_preparing_offline_storage);
			await RunMigrations();
			syncProgress.Complete(SyncDownProgressGroup.OfflineStorage, Strings.offline_mode_sync_down_progress_offline_storage_complete);
		}

		/// <summary>
		/// Steps run strictly one after another, and each one after the first runs only while
		/// HasFailed is false, so later steps never write into a database left half-filled by an
		/// earlier failure.
		/// </summary>
		private async Task RunOperations()
		{
			await GeneralSettingsOperation();
			if (!OperationManager.HasFailed)
				await OrganizationOperation();
			if (!OperationManager.HasFailed)
				await SensorSettingsOperation();
			if (!OperationManager.HasFailed)
				await SensorsOperation();
			if (!OperationManager.HasFailed)
				await CalibrationRodOperation();
			if (!OperationManager.HasFailed)
				await BoltConnectionsOperation();
			if (!OperationManager.HasFailed)
				await UnassignedBoltsOperation();

			// A cancel has already gone back online; only a failure rolls back here.
			if (!OperationManager.IsStopped)
				await GoOffline();
			else if (OperationManager.HasFailed)
				await CancelGoOffline(false);
		}

		/// <summary>
		/// Stores the currently active EULA from the user management API under the Settings group.
		/// </summary>
		private async Task GeneralSettingsOperation()
		{
			syncProgress.Start(SyncDownProgressGroup.Settings, Strings.offline_mode_sync_down_progress_settings_description);
			var gsOperation = await OperationManager.StartAsync(Strings.settings, async (operation) =>
			{
				var eula = await DataContext.Instance.UserManagementApi().GetActiveEulaV2Async();
				await OfflineDatabaseCollection<EulaReadDto>.SetAsync(eula);
			}, null, true);
			CompleteProgressIfSuccessful(SyncDownProgressGroup.Settings, gsOperation, Strings.offline_mode_sync_down_progress_settings_complete);
		}

		/// <summary>
		/// Makes no API call; it copies the organization and user already held in TenantContext
		/// into the offline database.
		/// </summary>
		private async Task OrganizationOperation()
		{
			syncProgress.Start(SyncDownProgressGroup.Organization, Strings.offline_mode_sync_down_progress_organization_description);
			var orgOperation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_organization_data, async (operation) =>
			{
				await OfflineDatabaseCollection<TenantReadDto>.SetAsync(TenantContext.Instance.CurrentOrganization);
				await OfflineDatabaseCollection<GlobalUserReadDto>.SetAsync(TenantContext.Instance.CurrentUser);
			});
			CompleteProgressIfSuccessful(SyncDownProgressGroup.Organization, orgOperation, Strings.offline_mode_sync_down_progress_organization_complete);
		}

		/// <summary>
		/// Fetches every calibration rod in a single page (skip 0, take int.MaxValue) and stores
		/// the whole list.
		/// </summary>
		private async Task CalibrationRodOperation()
		{
			syncProgress.Start(SyncDownProgressGroup.CalibrationRods, Strings.offline_mode_sync_down_progress_calibration_rods_description);
			var operation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_calibration_rod_data, async (operation) =>
			{
				var api = DataContext.Instance.TaggedHardwareApi();
				var calibrationRods = await api.GetAllCalibrationRodsV2Async(
					TenantContext.Instance.CurrentOrganization.Id,
					skip: 0,
					take: int.MaxValue);
				// This description doubles as the group's completion text when progress is
				// completed below.
				operation.Description = string.Format(Strings.offline_mode_sync_down_fetched_calibration_rods, calibrationRods.Items.Count);
				await OfflineDatabaseCollection<CalibrationRodReadDto>.SetAsync(calibrationRods.Items);
				// The automation hook gets a rod with an active reference measurement if one
				// exists, otherwise the first rod, and null when there are none.
				var testCalibrationRod = calibrationRods.Items.FirstOrDefault(x => x.ActiveReferenceMeasurement != null)
					?? calibrationRods.Items.FirstOrDefault();
				AutomationTestHooks.WriteContextValue("calibrationRodId", testCalibrationRod?.Id);
				AutomationTestHooks.WriteContextValue("calibrationRodTag", testCalibrationRod?.CurrentTag?.TagId);
			}, null);
			CompleteProgressIfSuccessful(SyncDownProgressGroup.CalibrationRods, operation, operation.Description);
		}

		/// <summary>
		/// Opens the Sensors group with 1 + SelectedSensors.Count steps; SensorsOperation later
		/// fills in the per-sensor steps.
		/// </summary>
		private async Task SensorSettingsOperation()
		{
			syncProgress.Start(SyncDownProgressGroup.Sensors, Strings.offline_mode_sync_down_progress_getting_sensor_settings, 1 + Math.Max(SelectedSensors.Count, 0));
			var gssOperation = await OperationManager.StartAsync($"{Strings.offline_mode_sync_down_sensor_sizes} + {Strings.offline_mode_sync_down_sensor_frequencies}", async (operation) =>
			{
				var tagged = await DataContext.Instance.TaggedHardwareApi().GetSensorSettingsV2Async(TenantContext.Instance.CurrentOrganization.Id);
				await OfflineDatabaseCollection<SensorSettingsDto>.SetAsync(tagged);
			});
			if (IsProgressSuccessful(gssOperation))
			{
				// On success only the first step is reported; the group stays open for the
				// per-sensor downloads.
				syncProgress.Report(SyncDownProgressGroup.Sensors, SensorSettingsProgressSteps, Strings.offline_mode_sync_down_progress_sensor_settings_complete);
			}
			else
			{
				// On an unsuccessful status the group keeps running and shows the operation's
				// description.
				syncProgress.SetDescription(SyncDownProgressGroup.Sensors, gssOperation.Description);
			}
		}

		/// <summary>
		/// Re-reports the settings step and resets the total to 1 + N. When no sensors are
		/// selected, the group completes at once. For each sensor it downloads the sensor and then
		/// its newest calibration for this device. The first unsuccessful operation ends the loop
		/// and leaves the group incomplete.
		/// </summary>
		private async Task SensorsOperation()
		{
			var totalSensors = SelectedSensors.Count;
			syncProgress.Report(SyncDownProgressGroup.Sensors, SensorSettingsProgressSteps, null, 1 + totalSensors);
			if (totalSensors == 0)
			{
				syncProgress.Complete(SyncDownProgressGroup.Sensors, Strings.offline_mode_sync_down_progress_no_sensors);
				return;
			}

			var completedSensors = 0;
			foreach (var sensor in SelectedSensors)
			{
				var sensorOperation = await OperationManager.StartAsync($"{string.Format(Strings.offline_mode_sync_down_sensor, sensor.Sensor.CurrentTag.TagId)}", async (operation) =>
				{
					var tagged = await DataContext.Instance.TaggedHardwareApi().GetSensorV2Async(sensor.Sensor.Id, TenantContext.Instance.CurrentOrganization.Id);
					await OfflineDatabaseCollection<SensorReadDto>.SetAsync(tagged);
				});
				if (!IsProgressSuccessful(sensorOperation))
				{
					syncProgress.SetDescription(SyncDownProgressGroup.Sensors, sensorOperation.Description);
					return;
				}

				var calibrationOperation = await OperationManager.StartAsync($"{string.Format(Strings.offline_mode_sync_down_sensor_calibration, sensor.Sensor.CurrentTag.TagId)}", async (operation) =>
				{
					// The device id is read from the current user settings for each sensor,
					// because the calibration lookup is per device and sensor.
					var deviceId = (await UserSettingsService.GetCurrentSettings()).DeviceId;
					var calibration = await DataContext.Instance.TaggedHardwareApi().GetNewestCalibrationOfDeviceAndSensorV2Async(deviceId, sensor.Sensor.Id, TenantContext.Instance.CurrentOrganization.Id);
					await OfflineDatabaseCollection<CalibrationReadDto>.SetAsync(calibration);
				});
				if (!IsProgressSuccessful(calibrationOperation))
				{
					syncProgress.SetDescription(SyncDownProgressGroup.Sensors, calibrationOperation.Description);
					return;
				}

				// With 3 sensors, finishing the second one reports step 1 + 2 = 3 of 4.
				completedSensors++;
				syncProgress.Report(
					SyncDownProgressGroup.Sensors,
					1 + completedSensors,
					string.Format(Strings.offline_mode_sync_down_progress_sensors_count, completedSensors, totalSensors));
			}

			syncProgress.Complete(SyncDownProgressGroup.Sensors, string.Format(Strings.offline_mode_sync_down_progress_sensors_count, completedSensors, totalSensors));
		}

		/// <summary>
		/// For each selected hardware collection it downloads the bolt connection, its bolt details
		/// and all of its bolts, and collects each connection's IdPath. The project folder tree is
		/// fetched afterwards and trimmed to those paths. An unsuccessful operation returns at
		/// once, which also skips the project folders.
		/// </summary>
		private async Task BoltConnectionsOperation()
		{
			var collectionPaths = new List<string>();
			var totalConnections = SelectedHardwareCollections.Count;
			var completedConnections = 0;
			// Math.Max keeps at least one step so the group can still be completed when nothing is
			// selected; in that case the loop below does nothing.
			syncProgress.Start(
				SyncDownProgressGroup.BoltConnections,
				Strings.offline_mode_sync_down_progress_getting_bolt_connections,
				Math.Max(1, totalConnections));
			if (totalConnections == 0)
			{
				syncProgress.Complete(SyncDownProgressGroup.BoltConnections, Strings.offline_mode_sync_down_progress_no_bolt_connections);
			}

			foreach (var hardwareCollection in SelectedHardwareCollections)
			{
				var bcOperation = await OperationManager.StartAsync(string.Format(Strings.offline_mode_sync_down_bolt_connection_information, hardwareCollection.Name), async (operation) =>
				{
					var collection = await DataContext.Instance.StructureApi().GetBoltConnectionV2Async(hardwareCollection.RefId, TenantContext.Instance.CurrentOrganization.Id);
					await OfflineDatabaseCollection<BoltConnectionReadDto>.SetAsync(collection);
					// A path is recorded only after the connection was stored, so TrimCollections
					// sees only connections that actually downloaded.
					collectionPaths.Add(collection.DirectoryPosition.IdPath);
				});
				if (!IsProgressSuccessful(bcOperation))
				{
					syncProgress.SetDescription(SyncDownProgressGroup.BoltConnections, bcOperation.Description);
					return;
				}

				var bcDOperation = await OperationManager.StartAsync(string.Format(Strings.offline_mode_sync_down_bolt_connection_bolts, hardwareCollection.Name), async (operation) =>
				{
					var bolt = await DataContext.Instance.TaggedHardwareApi().GetBoltConnectionBoltDetailsV2Async(hardwareCollection.RefId, TenantContext.Instance.CurrentOrganization.Id);
					// The details are stamped with the collection's RefId before storing, linking
					// them to their bolt connection.
					bolt.BoltConnectionId = hardwareCollection.RefId;
					await OfflineDatabaseCollection<BoltConnectionBoltDetailsDto>.SetAsync(bolt);
					operation.Description = string.Format(Strings.offline_mode_sync_down_fetched_details_for, hardwareCollection.RefId);
				});
				if (!IsProgressSuccessful(bcDOperation))
				{
					syncProgress.SetDescription(SyncDownProgressGroup.BoltConnections, bcDOperation.Description);
					return;
				}

				// Fetches all bolts of the connection in one page, from offset 0 with take
				// int.MaxValue.
				var boltOperation = await OperationManager.StartAsync(string.Format(Strings.offline_mode_sync_down_bolt_connection_bolts, hardwareCollection.Name), async (operation) =>
				{
					var page = await DataContext.Instance.TaggedHardwareApi().GetBoltsOfBoltConnectionV2Async(
						hardwareCollection.RefId,
						TenantContext.Instance.CurrentOrganization.Id,
						null, null, null, null, null, null, null, null, null,
						null, null, null, null, null, null, null, null, null,
						0,
						int.MaxValue,
						true);
					await OfflineDatabaseCollection<BoltReadDto>.SetAsync(page.Items);
					operation.Description = string.Format(Strings.offline_mode_sync_down_fetched_bolts, page.Items.Count);
				});
				if (!IsProgressSuccessful(boltOperation))
				{
					syncProgress.SetDescription(SyncDownProgressGroup.BoltConnections, boltOperation.Description);
					return;
				}

				// Progress counts whole collections, so 2 of 5 means two collections finished all
				// three downloads.
				completedConnections++;
				syncProgress.Report(
					SyncDownProgressGroup.BoltConnections,
					completedConnections,
					string.Format(Strings.offline_mode_sync_down_progress_bolt_connections_count, completedConnections, totalConnections));
			}

			// Guarded because the empty case was already completed before the loop.
			if (totalConnections > 0)
			{
				syncProgress.Complete(
					SyncDownProgressGroup.BoltConnections,
					string.Format(Strings.offline_mode_sync_down_progress_bolt_connections_count, completedConnections, totalConnections));
			}

			// Runs after the loop because trimming needs the paths from every bolt connection.
			// With no collections selected, the safe-id set is empty, so an empty folder list is
			// stored.
			syncProgress.Start(SyncDownProgressGroup.ProjectFolders, Strings.offline_mode_sync_down_progress_getting_project_folders);
			var dirOperation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_directories, async (operation) =>
			{
				var projectFolders = await DataContext.Instance.StructureApi().GetAllRootProjectDirectoryTreeV2Async(TenantContext.Instance.CurrentOrganization.Id);
				var trimmedProjectFolders = TrimCollections(projectFolders.ToList(), collectionPaths.ToArray());
				await OfflineDatabaseCollection<TreeNodeReadDto>.SetAsync(trimmedProjectFolders);
			});
			CompleteProgressIfSuccessful(SyncDownProgressGroup.ProjectFolders, dirOperation, Strings.offline_mode_sync_down_progress_project_folders_complete);
		}

		/// <summary>
		/// Downloads every unassigned bolt in batches of 1000, with five requests at a time, and
		/// stores them all. The operation description is set to the count or to a "no bolts"
		/// message, and that text is reused as the group's completion text.
		/// </summary>
		private async Task UnassignedBoltsOperation()
		{
			syncProgress.Start(SyncDownProgressGroup.PremeasuredBolts, Strings.offline_mode_sync_down_progress_getting_premeasured_bolts);
			var unassignedBoltsOperation = await OperationManager.StartAsync(Strings.offline_mode_sync_down_unassigned_bolts, async (operation) =>
			{
				var boltsDto = await GetAllBoltsInBatches(1000, 5, operation);
				await OfflineDatabaseCollection<BoltReadDto>.SetAsync(boltsDto);
				operation.Description = boltsDto.Count > 0
					? string.Format(Strings.offline_mode_sync_down_progress_premeasured_bolts_complete, boltsDto.Count)
					: Strings.offline_mode_sync_down_progress_no_premeasured_bolts;
				// The test hook gets the first bolt with an active reference measurement and a
				// non-blank tag, or null.
				var testBolt = boltsDto.FirstOrDefault(x => x.ActiveReferenceMeasurement != null && !string.IsNullOrWhiteSpace(x.CurrentTag?.TagId));
				AutomationTestHooks.WriteContextValue("unassignedBoltId", testBolt?.Id);
				AutomationTestHooks.WriteContextValue("unassignedBoltTag", testBolt?.CurrentTag?.TagId);
			});
			CompleteProgressIfSuccessful(SyncDownProgressGroup.PremeasuredBolts, unassignedBoltsOperation, unassignedBoltsOperation.Description);
		}

		/// <summary>
		/// A first request with take 1 reads only TotalCount. Pages are then requested in groups of
		/// parallelBatches concurrent calls. For example, 7,250 bolts with a batch size of 1000
		/// give 8 batches: one group of 5 (offsets 0 to 4000) and one of 3 (offsets 5000 to 7000).
		/// Progress and the operation description track the number of bolts fetched so far.
		/// </summary>
		private async Task<ICollection<BoltReadDto>> GetAllBoltsInBatches(int batchSize, int parallelBatches, SyncOperation syncOperation)
		{
			var api = DataContext.Instance.TaggedHardwareApi();
			var tenant = TenantContext.Instance.CurrentOrganization;
			var firstPage = await api.GetUnassignedBoltsV2Async(tenant.Id, skip: 0, take: 1);
			var totalItems = firstPage.TotalCount;
			syncProgress.Report(
				SyncDownProgressGroup.PremeasuredBolts,
				0,
				Strings.offline_mode_sync_down_progress_getting_premeasured_bolts,
				Math.Max(1, totalItems));
			syncProgress.Start(SyncDownProgressGroup.PremeasuredBolts);
			// When there are no bolts, an empty collection is returned and no page requests are
			// made.
			if (totalItems <= 0)
			{
				return [];
			}

			// Ceiling division, so a partial last batch still gets its own request.
			var totalBatches = (totalItems + batchSize - 1) / batchSize;
			var bolts = new List<BoltReadDto>((int)totalItems);
			var boltsFetchedSoFar = 0;
			for (long batchStart = 0; batchStart < totalBatches; batchStart += parallelBatches)
			{
				// The last group holds only the batches that remain, for example 8 - 5 = 3.
				var batchesInGroup = (int)Math.Min(parallelBatches, totalBatches - batchStart);
				var tasks = new Task<BoltReadDtoPageDto>[batchesInGroup];
				for (int i = 0; i < batchesInGroup; i++)
				{
					// The offset is computed as a long and then cast to int for the API call.
					var pageStart = (batchStart + i) * (long)batchSize;
					var pageSize = batchSize;
					tasks[i] = api.GetUnassignedBoltsV2Async(
						tenant.Id,
						null, null, null, null, null, null, null, null, null,
						null, null, null, null, null, null, null, null, null,
						(int)pageStart,
						pageSize,
						true);
				}
				// Task.WhenAll returns results in task order, so bolts are appended in page order;
				// if any request faults, the await throws and the whole operation fails.
				var results = await Task.WhenAll(tasks);
				foreach (var page in results)
				{
					if (page != null)
					{
						boltsFetchedSoFar += page.Items.Count;
						bolts.AddRange(page.Items);
					}
					else
					{
						// A null page aborts the whole fetch rather than storing an incomplete
						// list.
						throw new Exception(Strings.offline_mode_sync_down_unassigned_bolts_failed);
					}
				}
				syncOperation.Description = string.Format(Strings.offline_mode_sync_down_fetched_reference_measurements, boltsFetchedSoFar);
				syncProgress.Report(
					SyncDownProgressGroup.PremeasuredBolts,
					boltsFetchedSoFar,
					string.Format(Strings.offline_mode_sync_down_progress_premeasured_bolts_count, boltsFetchedSoFar, totalItems),
					totalItems);
			}
			return bolts;
		}

		/// <summary>
		/// Both Complete and Warning count as success; any other status string does not.
		/// </summary>
		private static bool IsProgressSuccessful(SyncOperation operation) => operation.Status == "Complete" || operation.Status == "Warning";

		/// <summary>
		/// On success the group is completed with the given text. Otherwise the group stays
		/// incomplete and shows the operation's own description.
		/// </summary>
		private void CompleteProgressIfSuccessful(SyncDownProgressGroup group, SyncOperation operation, string completedDescription)
		{
			if (IsProgressSuccessful(operation))
			{
				syncProgress.Complete(group, completedDescription);
				return;
			}

			syncProgress.SetDescription(group, operation.Description);
		}

		/// <summary>
		/// Both PeriodFrom and PeriodTo must be set, since .Value is read on their difference. The
		/// key lasts the whole days of the period plus 14, so a 10-day period gives 24 days. The
		/// key is requested before IsOffline is set, while the API is still online. The old stored
		/// key is cleared first so exactly one remains.
		/// </summary>
		[RelayCommand]
		private async Task GoOffline()
		{
			syncProgress.Start(SyncDownProgressGroup.OfflineState, Strings.offline_mode_sync_down_progress_offline_state_active);
			var syncKey = await DataContext.Instance.UserManagementApi().SelfCreateSyncKeyV2Async(new UserCreateSyncKeyDto { KeyDurationDays = (PeriodTo - PeriodFrom).Value.Days + 14 });
			DataContext.Instance.IsOffline = true;
			var settings = await UserSettingsService.GetCurrentSettings();
			settings.IsOffline = true;
			await OfflineDatabaseCollection<UserSyncKeyCreateDto>.ClearAsync();
			await OfflineDatabaseCollection<UserSyncKeyCreateDto>.SetAsync(syncKey);
			await UserSettingsService.SaveAsync(settings, false);
			syncProgress.Complete(SyncDownProgressGroup.OfflineState, Strings.offline_mode_sync_down_progress_offline_state_complete);
			await AppControl.NotifyLogin(settings.UserId);
			AppControl.SetToast(Strings.common_offline_mode, Strings.common_offline_mode_description, InfoBarSeverity.Success);
		}

		/// <summary>
		/// Stopping the manager sets IsStopped, which makes RunOperations skip GoOffline. It then
		/// reverts the offline flags in memory and in saved settings. The offline database, with a
		/// backup, is wiped only when it holds no unresolved queue items. RunOperations passes
		/// false to stay on the page.
		/// </summary>
		[RelayCommand]
		private async Task CancelGoOffline(bool navigateToDashboard = true)
		{
			OperationManager.Stop();
			await AppControl.ShowLoadingAsync();
			DataContext.Instance.IsOffline = false;
			var settings = await UserSettingsService.GetCurrentSettings();
			settings.IsOffline = false;
			await UserSettingsService.SaveAsync(settings, false);
			// A database that still holds pending offline changes is kept, so those changes are
			// not destroyed.
			if (await GetUnsyncedOfflineChangeCountAsync() == 0)
			{
				await Task.Run(ClearExisting);
			}
			AppControl.SetToast(Strings.common_online_mode, Strings.common_failed, InfoBarSeverity.Error);
			AppControl.HideLoading();
			if (navigateToDashboard)
				AppControl.NavigateToDashboardPage(promptForCancelFlow: false);
		}

		/// <summary>
		/// Cannot query nested documents directly with litedb,
		/// but because reorientation alignments & bolt connections can reference project folders and hardware collections on any level,
		/// they need to stay in memory.
		/// So we reduce the tree structure from root to what is actually selected
		/// </summary>
		private List<TreeNodeReadDto> TrimCollections(List<TreeNodeReadDto> rootProjects, string[] pathsToKeep)
		{
			// Safe ids are every segment of each IdPath split on ':' plus the RefIds of the
			// selected collections; a path "a:b:c" keeps a, b and c. Root nodes outside the set
			// are dropped, and kept roots are pruned in place.
			var trimmedTrees = new List<TreeNodeReadDto>();
			var safeIds = pathsToKeep
				.SelectMany(x => x.Split(":"))
				.Concat(SelectedHardwareCollections.Select(collection => collection.RefId))
				.ToHashSet(StringComparer.Ordinal);
			foreach (var rootProject in rootProjects.Where(x => safeIds.Contains(x.RefId)))
			{
				if (safeIds.Contains(rootProject.RefId))
				{
					trimmedTrees.Add(rootProject);
					TrimUnusedChildNodesRecursive(rootProject, safeIds);
				}
			}
			return trimmedTrees;
		}

		/// <summary>
		/// Iterates over a copy of Children because removing from the live collection while
		/// enumerating it would throw. A removed child takes its whole subtree with it, even if a
		/// deeper node's id is in the set.
		/// </summary>
		private void TrimUnusedChildNodesRecursive(TreeNodeReadDto node, IEnumerable<string> safeIds)
		{
			if (node.Children != null)
			{
				foreach (var child in node.Children.ToList())
				{
					if (!safeIds.Contains(child.RefId))
					{
						node.Children.Remove(child);
					}
					else
					{
						TrimUnusedChildNodesRecursive(child, safeIds);
					}
				}
			}
		}
	}
}
