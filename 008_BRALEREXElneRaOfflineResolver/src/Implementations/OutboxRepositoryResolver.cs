/*
 * Persists offline request queue items in the local database. AddAsync stores an item as given.
 * SaveAsync first runs the item through CreatePersistedQueueItemAsync, so a ReadDto already stored
 * under the same RequestId is kept when the incoming item lacks one.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Offline.Abstractions;
using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.OfflineResolver.Implementations;

public class OutboxRepositoryResolver : IOutboxRepository
{
	public async Task<bool> AddAsync(OfflineRequestQueueItem qi, CancellationToken cancellationToken = default)
	{
		await OfflineDatabaseCollection<OfflineRequestQueueItem>.SetAsync(qi);
		return true;
	}

	public Task<ICollection<OfflineRequestQueueItem>> GetAllAsync(CancellationToken cancellationToken = default)
		=> OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync();

	public async Task<bool> SaveAsync(OfflineRequestQueueItem qi, CancellationToken cancellationToken = default)
	{
		await OfflineDatabaseCollection<OfflineRequestQueueItem>.SetAsync(await CreatePersistedQueueItemAsync(qi));
		return true;
	}

	/// <summary>
	/// Returns qi untouched if it already has a ReadDto, if its RequestId is blank, or if no stored
	/// item with a ReadDto matches. Otherwise it returns a copy of qi that carries the stored
	/// ReadDto.
	/// </summary>
	private static async Task<OfflineRequestQueueItem> CreatePersistedQueueItemAsync(OfflineRequestQueueItem qi)
	{
		if (!string.IsNullOrEmpty(qi.ReadDto) || string.IsNullOrWhiteSpace(qi.RequestId))
			return qi;

		OfflineRequestQueueItem? existing = await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetOneAsync(
			x => x.RequestId == qi.RequestId);

		if (string.IsNullOrEmpty(existing?.ReadDto))
			return qi;

		// Any property not listed in this initializer is left at its default in the copy.
		return new OfflineRequestQueueItem
		{
			RequestId = qi.RequestId,
			Method = qi.Method,
			Url = qi.Url,
			User = qi.User,
			Action = qi.Action,
			EntityId = qi.EntityId,
			LocalId = qi.LocalId,
			ExternalId = qi.ExternalId,
			WriteDto = qi.WriteDto,
			ReadDto = existing.ReadDto,
			QueueTime = qi.QueueTime,
			Resolved = qi.Resolved,
			Error = qi.Error
		};
	}
}
