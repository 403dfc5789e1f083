using System;
using BRALEREX.ElneRa.Http;
using BRALEREX.ElneRa.Offline.Abstractions;
using BRALEREX.ElneRa.Offline.Http;
using BRALEREX.ElneRa.Offline.LocalId;

namespace BRALEREX.ElneRa.Offline.Queue;

/// <summary>
/// Static builder for the offline action queue and its handlers.
/// </summary>
public static class OfflineActionBuilder
{
    /// <summary>
    /// Builds only the producer side, for callers that queue actions but never drain them.
    /// </summary>
    public static OfflineActionQueuer CreateQueue(IOutboxRepository outboxRepository,
        IOfflineResourceRepository offlineResourceRepository)
    {
        var queueService = new OutboxService(outboxRepository);
        var queue = new OfflineActionQueuer(offlineResourceRepository, queueService);
        return queue;
    }

    /// <summary>
    /// Creates the default queue and handler pair for one sync session.
    /// </summary>
    /// <param name="clientProvider">Provider used to build the sync HTTP client.</param>
    /// <param name="keyResolver">Resolver for the per-user sync key.</param>
    /// <param name="outboxRepository">Persistence backend for queue items.</param>
    /// <param name="offlineResourceRepository">Offline read model used when requeueing actions.</param>
    /// <returns>Tuple containing the queue producer and the queue consumer.</returns>
    public static (OfflineActionQueuer queue, OfflineActionHandler handler) Create(
        IHttpClientProvider clientProvider,
        ISyncKeyResolver keyResolver,
        IOutboxRepository outboxRepository,
        IOfflineResourceRepository offlineResourceRepository)
    {
        // The queue and the handler share this one OutboxService, so items queued during the
        // session land in the same in-memory queue the handler drains.
        var queueService = new OutboxService(outboxRepository);
        var requestResolver = new HttpRequestResolver(keyResolver);
        // The registry reads the same outbox repository, because resolved items in it are the
        // source of the local-to-external id mapping.
        var localIdResolver = new LocalIdRegistry(outboxRepository);
        var queue = new OfflineActionQueuer(offlineResourceRepository, queueService);
        var handler = new OfflineActionHandler(requestResolver, localIdResolver, queueService, clientProvider);
        return (queue, handler);
    }
}
