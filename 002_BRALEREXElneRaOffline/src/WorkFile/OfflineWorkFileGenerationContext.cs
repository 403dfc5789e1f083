/*
 * Immutable settings object whose two required strings must be set at construction.
 */
namespace BRALEREX.ElneRa.Offline.WorkFile;

public sealed class OfflineWorkFileGenerationContext
{
    public required string TenantId { get; init; }
    public required string GeneratedBy { get; init; }
    /// <summary>
    /// Optional, so it may stay null when not set.
    /// </summary>
    public string? User { get; init; }
}
