/*
 * Declares a queue of offline request items held in ListQueue. It provides asynchronous hydration
 * and iteration through HasMoreToResolve and GetNext. Items can be marked as resolved, marked as
 * failed with error details, or given an external id, and each of these returns an item.
 */
namespace BRALEREX.ElneRa.Offline.Queue;

public interface IOutboxService
{
    List<OfflineRequestQueueItem> ListQueue { get; }

    bool HasMoreToResolve();
    Task HydrateAsync(CancellationToken cancellationToken = default);
    OfflineRequestQueueItem GetNext();
    Task<OfflineRequestQueueItem> MarkAsResolvedAsync(OfflineRequestQueueItem qi, CancellationToken cancellationToken = default);
    Task<OfflineRequestQueueItem> MarkAsFailedAsync(OfflineRequestQueueItem qi, string errorDetails, CancellationToken cancellationToken = default);
    Task<OfflineRequestQueueItem> SetExternalIdAsync(OfflineRequestQueueItem qi, string externalId, CancellationToken cancellationToken = default);
    Task<bool> AddToQueueAsync(OfflineRequestQueueItem qi, CancellationToken cancellationToken = default);
}
