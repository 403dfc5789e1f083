using BRALEREX.ElneRa.Offline.Abstractions;

namespace BRALEREX.ElneRa.Offline.LocalId;

/// <summary>
/// Maps temporary local ids to eternal ids after queue items have been resolved.
/// </summary>
public class LocalIdRegistry
{
    private readonly IOutboxRepository _outboxRepository;
    private IDictionary<string, string> LocalIds { get; set; } = new Dictionary<string, string>();

    public LocalIdRegistry(IOutboxRepository outboxRepository)
    {
        _outboxRepository = outboxRepository;
    }

    public void Register(string localId, string externalId)
    {
        LocalIds[localId] = externalId;
    }

    public string GetExternal(string localId)
    {
        // Throws KeyNotFoundException for an unregistered id.
        return LocalIds[localId];
    }

    /// <summary>
    /// Rebuilds registry entries from the resolved queue items held in persistence.
    /// </summary>
    public async Task HydrateAsync(CancellationToken cancellationToken = default)
    {
        var queue = await _outboxRepository.GetAllAsync(cancellationToken);
        // Only resolved items with a local id are loaded; ToDictionary throws if two such items
        // share a LocalId.
        LocalIds = queue.Where(x => x.LocalId != null && x.Resolved).ToDictionary(x => x.LocalId!, x => x.ExternalId);
    }
}
