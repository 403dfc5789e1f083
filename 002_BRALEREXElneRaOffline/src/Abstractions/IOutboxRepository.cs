/*
 * Declares persistence for offline request queue items. It can add an item, fetch every item, or
 * save an existing item, and add and save report success as a bool.
 */
using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.Offline.Abstractions;

public interface IOutboxRepository {
    Task<bool> AddAsync(OfflineRequestQueueItem qi, CancellationToken cancellationToken = default);
    Task<ICollection<OfflineRequestQueueItem>> GetAllAsync(CancellationToken cancellationToken = default);
    Task<bool> SaveAsync(OfflineRequestQueueItem qi, CancellationToken cancellationToken = default);
}
