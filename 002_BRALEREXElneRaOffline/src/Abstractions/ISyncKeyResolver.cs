/*
 * Declares asynchronous lookup of a sync key string for a user id.
 */
namespace BRALEREX.ElneRa.Offline.Abstractions;

public interface ISyncKeyResolver
{
    Task<string> GetSyncKeyAsync(string userId, CancellationToken cancellationToken = default);
}
