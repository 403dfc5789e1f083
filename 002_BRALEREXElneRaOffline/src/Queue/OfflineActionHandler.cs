using BRALEREX.ElneRa.Offline.Abstractions;
using BRALEREX.ElneRa.Offline.Exceptions;
using BRALEREX.ElneRa.Offline.Http;
using BRALEREX.ElneRa.Offline.LocalId;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace BRALEREX.ElneRa.Offline.Queue;

/// <summary>
/// Drains queued offline actions and maintains the local-to-external id registry.
/// </summary>
public class OfflineActionHandler
{
    private readonly LocalIdRegistry _localIdResolver;
    private readonly IHttpClientProvider _clientResolver;
    private readonly OutboxService _queue;
    private readonly HttpRequestResolver _requestResolver;
    private readonly LocalToEternalIdReplacer _idReplacer;

    public Action<OfflineRequestQueueItem>? OnQueueItemStarted { get; set; }

    public Action<OfflineRequestQueueItem>? OnQueueItemResolved { get; set; }

    public Action<OfflineRequestQueueItem>? OnQueueItemFailed { get; set; }

    public OfflineActionHandler(
        HttpRequestResolver requestResolver,
        LocalIdRegistry localIdResolver,
        OutboxService queue,
        IHttpClientProvider clientResolver)
    {
        _requestResolver = requestResolver;
        _localIdResolver = localIdResolver;
        _queue = queue;
        _idReplacer = new LocalToEternalIdReplacer(_localIdResolver);
        _clientResolver = clientResolver;
    }

    // The handler drains the queue serially so remote side-effects and local id resolution
    // stay in a deterministic order. Once an item fails, the run stops so callers can decide
    // whether to retry later instead of hammering the server with dependent requests.
    /// <summary>
    /// Hydrates state, resolves pending id references, and processes queued actions until the
    /// outbox is empty or a failure is recorded.
    /// </summary>
    public async Task StartAsync(CancellationToken cancellationToken = default)
    {
        // The queue is reloaded before the registry, and both from persistence, so each run starts
        // from stored state rather than leftovers from an earlier run.
        await _queue.HydrateAsync(cancellationToken);
        await _localIdResolver.HydrateAsync(cancellationToken);

        while (_queue.HasMoreToResolve())
        {
            // The client is fetched per item so that a client rebuilt after a token refresh is
            // used for the remaining items.
            var result = await ResolveNext(_clientResolver.Client(), cancellationToken);
            // ResolveNext reports failure through the item instead of throwing, so the loop stops
            // here; the failed item stays at the head and is retried first on the next run.
            if (result.Resolved is false)
            {
                throw new FailedOfflineSync();
            }
        }
    }

    public async Task<OfflineRequestQueueItem> ResolveNext(HttpClient http,
        CancellationToken cancellationToken = default)
    {
        // Only peeks; the item leaves the queue in MarkAsResolvedAsync, so a failure anywhere
        // below keeps it at the head.
        var qi = _queue.GetNext();

        try
        {
            OnQueueItemStarted?.Invoke(qi);

            // Replace local ids before sending so the remote API never sees pending temporary ids.
            _idReplacer.ResolveAllLocalIdsToExternalInBody(qi);
            _idReplacer.ResolveAllLocalIdsToExternalInUrl(qi);

            var externalId = await ResolveWithUnauthorizedRetryAsync(qi, http, cancellationToken);

            // The external id is saved before the item is marked resolved, so a crash in between
            // leaves an unresolved item that will be sent again.
            await _queue.SetExternalIdAsync(qi, externalId, cancellationToken);

            // Register the external id so later queued actions can reference the newly created id.
            if (qi.LocalId != null)
            {
                // A null external id from the request is registered as null, and later items that
                // reference this local id would then receive null.
                _localIdResolver.Register(qi.LocalId, qi.ExternalId!);
            }

            // CancellationToken.None keeps a cancellation from leaving the request sent but the
            // item unmarked.
            await _queue.MarkAsResolvedAsync(qi, CancellationToken.None);

            OnQueueItemResolved?.Invoke(qi);

            return qi;
        }
        catch (Exception e)
        {
            // Persist the failure details on the queue item so callers can decide how to retry later.
            await _queue.MarkAsFailedAsync(qi, e.Message, CancellationToken.None);

            OnQueueItemFailed?.Invoke(qi);

            return qi;
        }
    }

    // Fresh HTTP clients can carry an expired cached access token. Refresh once on 401,
    // rebuild the client, then retry the current command before failing the outbox item.
    private async Task<string?> ResolveWithUnauthorizedRetryAsync(
        OfflineRequestQueueItem qi,
        HttpClient http,
        CancellationToken cancellationToken)
    {
        try
        {
            return await _requestResolver.ResolveAsync(qi, http, cancellationToken);
        }
        catch (SyncHttpException e) when (e.StatusCode is HttpStatusCode.Unauthorized)
        {
            // Only one refresh is attempted; a second 401 after a refresh propagates and fails the
            // item.
            if (await _clientResolver.RefreshAccessTokenAsync(cancellationToken) is false)
            {
                throw;
            }

            // The retry uses a freshly built client rather than the one passed in, which may still
            // hold the expired token.
            return await _requestResolver.ResolveAsync(qi, _clientResolver.Client(), cancellationToken);
        }
    }
}
