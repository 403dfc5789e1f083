/*
 * Declares resolving one queued offline request item with a supplied HttpClient, yielding a
 * string.
 */
using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.Offline.Http;

public interface IHttpRequestResolver
{
    Task<string> ResolveAsync(OfflineRequestQueueItem queueItem, HttpClient http, CancellationToken cancellationToken = default);
}
