namespace BRALEREX.ElneRa.Offline.Queue;

/// <summary>
/// One persisted outbox entry; RequestId identifies it between the stored copy and the in-memory
/// copy.
/// </summary>
public class OfflineRequestQueueItem
{
    public string RequestId { get; set; }

    public HttpMethod Method { get; set; }

    public string Url { get; set; }

    public string User { get; set; }

    public string Action { get; set; }

    public string EntityId { get; set; }

    /// <summary>
    /// Set only when the action creates an entity under a temporary id that later items may
    /// reference.
    /// </summary>
    public string? LocalId { get; set; }

    public string ExternalId { get; set; }

    // The write DTO is persisted alongside the queue item so offline sync can replay writes.
    public string WriteDto { get; set; }

    public string? ReadDto { get; set; }

    public DateTimeOffset QueueTime { get; set; }

    public bool Resolved { get; set; }

    public string? Error { get; set; }
}
