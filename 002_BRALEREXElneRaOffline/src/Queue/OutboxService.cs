/*
 * Keeps an in-memory FIFO copy of unresolved outbox items and writes each state change through to
 * the repository. HydrateAsync rebuilds the queue from persistence ordered by QueueTime; a
 * consumer then takes the head with GetNext and reports on it via SetExternalIdAsync,
 * MarkAsResolvedAsync or MarkAsFailedAsync. Those three require the passed item to match the
 * current head, and only MarkAsResolvedAsync removes it, so a failed item stays at the head. A
 * repository save that returns false raises FailedOfflineSync.
 */
using BRALEREX.ElneRa.Offline.Abstractions;
using BRALEREX.ElneRa.Offline.Exceptions;

namespace BRALEREX.ElneRa.Offline.Queue;

/// <summary>
/// Owns the in-memory queue plus persistence updates for offline work items.
/// </summary>
public class OutboxService : IOutboxService
{
    private readonly IOutboxRepository _outboxRepository;
    /// <summary>
    /// Holds copies made by CreateInMemoryQueueItem rather than the caller's instances, which is
    /// why the mark methods update both the caller's item and the queued copy.
    /// </summary>
    public readonly Queue<OfflineRequestQueueItem> Queue = new();

    public OutboxService(IOutboxRepository outboxRepository)
    {
        _outboxRepository = outboxRepository;
    }

    /// <summary>
    /// A snapshot list: changing it does not change the queue, though its elements are the same
    /// queued objects.
    /// </summary>
    public List<OfflineRequestQueueItem> ListQueue => Queue.ToList();

    /// <summary>
    /// Indicates whether at least one unresolved item is waiting in memory.
    /// </summary>
    public bool HasMoreToResolve()
    {
        // TryPeek avoids the exception that Peek throws on an empty queue.
        return Queue.TryPeek(out _);
    }

    /// <summary>
    /// Loads unresolved items from persistence into a clean in-memory queue.
    /// </summary>
    public async Task HydrateAsync(CancellationToken cancellationToken = default)
    {
        // Clearing first keeps repeated hydration from enqueuing the same items twice.
        Queue.Clear();

        var items = (await _outboxRepository.GetAllAsync(cancellationToken))
            .Where(x => x.Resolved is false)
            .OrderBy(x => x.QueueTime);

        foreach (var qi in items)
        {
            Queue.Enqueue(CreateInMemoryQueueItem(qi));
        }
    }

    public OfflineRequestQueueItem GetNext()
    {
        // Peek throws InvalidOperationException on an empty queue, so HasMoreToResolve should be
        // checked first; the head is not removed here.
        return Queue.Peek();
    }

    /// <summary>
    /// Marks the current head item as resolved after the remote operation succeeds.
    /// </summary>
    public async Task<OfflineRequestQueueItem> MarkAsResolvedAsync(OfflineRequestQueueItem qi,
        CancellationToken cancellationToken = default)
    {
        var item = GetMatchingQueuedItem(qi);
        qi.Resolved = true;
        item.Resolved = true;

        // The caller's object is what gets saved, not the queued copy; both already carry Resolved
        // = true.
        var success = await _outboxRepository.SaveAsync(qi, cancellationToken);

        if (success is false)
        {
            throw new FailedOfflineSync();
        }

        // Dequeue runs only after a successful save, so when the save fails the item stays at the
        // head.
        Queue.Dequeue();

        return qi;
    }

    public async Task<OfflineRequestQueueItem> MarkAsFailedAsync(OfflineRequestQueueItem qi,
        string errorDetails,
        CancellationToken cancellationToken = default)
    {
        // A failure keeps the item queued and unresolved; only the Error text changes on both
        // objects.
        var item = GetMatchingQueuedItem(qi);
        qi.Error = errorDetails;
        item.Error = errorDetails;

        var success = await _outboxRepository.SaveAsync(qi, cancellationToken);

        if (success is false)
        {
            throw new FailedOfflineSync();
        }

        return qi;
    }

    /// <summary>
    /// Stores the external server id that replaces a local temporary id.
    /// </summary>
    public async Task<OfflineRequestQueueItem> SetExternalIdAsync(OfflineRequestQueueItem qi, string externalId,
        CancellationToken cancellationToken = default)
    {
        var item = GetMatchingQueuedItem(qi);
        qi.ExternalId = externalId;
        item.ExternalId = externalId;

        var success = await _outboxRepository.SaveAsync(qi, cancellationToken);

        if (success is false)
        {
            throw new FailedOfflineSync();
        }

        return qi;
    }

    public async Task<bool> AddToQueueAsync(OfflineRequestQueueItem qi, CancellationToken cancellationToken = default)
    {
        // The item is persisted first, and the in-memory copy is enqueued only when the repository
        // reports success.
        var success = await _outboxRepository.AddAsync(qi, cancellationToken);

        if (success)
        {
            Queue.Enqueue(CreateInMemoryQueueItem(qi));
        }

        return success;
    }

    private OfflineRequestQueueItem GetMatchingQueuedItem(OfflineRequestQueueItem qi)
    {
        var item = Queue.Peek();

        // Example: a different instance with an equal RequestId passes, while two items with blank
        // RequestIds pass only when they are the same reference.
        if (IsSameQueueItem(item, qi) is false)
        {
            throw new InvalidQueueItemException();
        }

        return item;
    }

    private static bool IsSameQueueItem(OfflineRequestQueueItem queued, OfflineRequestQueueItem candidate)
    {
        if (ReferenceEquals(queued, candidate))
        {
            return true;
        }

        // A blank RequestId on the queued item matches nothing except by reference; the comparison
        // is case-sensitive.
        return !string.IsNullOrWhiteSpace(queued.RequestId) &&
               string.Equals(queued.RequestId, candidate.RequestId, StringComparison.Ordinal);
    }

    /// <summary>
    /// A field-by-field copy, so later edits to the object passed to AddToQueueAsync or loaded from
    /// the repository do not reach the queued item; ReadDto becomes an empty string rather than
    /// null.
    /// </summary>
    private static OfflineRequestQueueItem CreateInMemoryQueueItem(OfflineRequestQueueItem item)
    {
        // ReadDto is intentionally not carried in memory.
        return new OfflineRequestQueueItem
        {
            RequestId = item.RequestId,
            Method = item.Method,
            Url = item.Url,
            User = item.User,
            Action = item.Action,
            EntityId = item.EntityId,
            LocalId = item.LocalId,
            ExternalId = item.ExternalId,
            WriteDto = item.WriteDto,
            ReadDto = string.Empty,
            QueueTime = item.QueueTime,
            Resolved = item.Resolved,
            Error = item.Error
        };
    }
}
