using BRALEREX.ElneRa.Components.Models;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Offline.Queue;

namespace ElneRa.WinUI.ViewModels;

/// <summary>
/// Loads queued offline operations as read-only activity display models.
/// </summary>
internal static class OfflineActivityLoader
{
	/// <summary>
	/// Loads the most recent operations from the local offline queue.
	/// </summary>
	/// <param name="limit">Maximum number of operations to load, or <c>null</c> for all operations.</param>
	/// <returns>The queued operations as display models.</returns>
	public static async Task<IReadOnlyList<ActivityDisplayItem>> LoadAsync(int? limit = null)
	{
		var queueItems = await OfflineDatabaseCollection<OfflineRequestQueueItem>.FindAsync(
			predicate: null, limit: null);
		// Mapping and sorting run off the calling thread; newest first, then the limit.
		var activities = await Task.Run(() => queueItems.Select(QueueActivityDisplayItemFactory.Create)
			.OrderByDescending(activity => activity.OccurredAt)
			.Take(limit ?? int.MaxValue)
			.ToList());

		// Grouping by rod id looks up each rod once, however many activities share it.
		foreach (var rodGroup in activities
			.Where(x => !string.IsNullOrWhiteSpace(x.Calibration?.CalibrationRodId))
			.GroupBy(x => x.Calibration!.CalibrationRodId!))
		{
			var rodId = rodGroup.Key;
			var rod = await OfflineDatabaseCollection<CalibrationRodReadDto>.GetOneAsync(x => x.Id == rodId);

			foreach (var activity in rodGroup)
			{
				// A missing rod still passes null, so those activities get no material factors.
				QueueActivityDisplayItemFactory.SetCalibrationMaterial(activity, rod?.MaterialFactors);
			}
		}

		return activities;
	}
}
