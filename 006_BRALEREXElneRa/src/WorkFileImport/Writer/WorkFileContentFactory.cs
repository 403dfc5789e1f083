/*
 * Builds validated work-file headers and action lines and fills in missing IDs and timestamps.
 * Each optional argument left null gets a fresh value, and a supplied one must not be blank.
 * Payloads are turned into JSON objects with the default work-file options, so the writer receives
 * lines that are ready to serialize.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using BRALEREX.ElneRa.WorkFileImport.Writer.Json;
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

namespace BRALEREX.ElneRa.WorkFileImport.Writer;

public static class WorkFileContentFactory
{
    /// <summary>
    /// Each read generates a new GUID in N format (32 hex digits, no hyphens), because these are
    /// getters and not cached values.
    /// </summary>
    public static string ActionId => System.Guid.NewGuid().ToString("N");
    public static string FileSignature => System.Guid.NewGuid().ToString("N");
    public static string LocalId => WorkFileConst.LocalPrefix + System.Guid.NewGuid().ToString("N");

    public static FileFormatHeader CreateWorkFileHeader(
        string tenantId,
        string userId,
        string version = WorkFileConst.CurrentVersion,
        DateTimeOffset? generatedAt = null,
        string? fileSignature = null)
    {
        EnsureRequired(tenantId, nameof(tenantId));
        EnsureRequired(userId, nameof(userId));
        EnsureRequired(version, nameof(version));
        // Optional strings may be null but not empty or whitespace. A null generatedAt becomes the
        // current UTC time, while an explicit default value throws.
        EnsureOptionalRequired(fileSignature, nameof(fileSignature));
        EnsureNotDefault(generatedAt, nameof(generatedAt));

        return new FileFormatHeader
        {
            FileSignature = fileSignature ?? FileSignature,
            TenantId = tenantId,
            Version = version,
            GeneratedBy = userId,
            GeneratedAt = generatedAt ?? DateTimeOffset.UtcNow
        };
    }

    public static FileFormatLine CreateWorkFileActionLine<T>(
        ActionEnum action,
        T payload,
        string userId,
        string? entityId,
        DateTimeOffset? occurredAtUtc = null,
        string? actionId = null,
        string? localId = null)
    {
        ArgumentNullException.ThrowIfNull(payload);
        EnsureOptionalRequired(entityId, nameof(entityId));
        EnsureRequired(userId, nameof(userId));
        EnsureOptionalRequired(actionId, nameof(actionId));
        EnsureOptionalRequired(localId, nameof(localId));
        EnsureNotDefault(occurredAtUtc, nameof(occurredAtUtc));

        if (action == ActionEnum.None)
            throw new ArgumentException("Value must not be default.", nameof(action));

        return new FileFormatLine
        {
            Action = action,
            Payload = ToJsonObject(payload, JsonSerialization.DefaultWorkfileJsonSerializerOptions()),
            ActionId = actionId ?? ActionId,
            TimeOfAction = occurredAtUtc ?? DateTimeOffset.UtcNow,
            LocalId = localId ?? LocalId,
            User = userId,
            EntityId = entityId
        };
    }

    private static JsonObject ToJsonObject<T>(T obj, JsonSerializerOptions? options = null)
    {
        // A payload that serializes to a string, number or array is rejected, because lines need
        // an object.
        return JsonSerializer.SerializeToNode(obj, options) as JsonObject
            ?? throw new InvalidOperationException("Serialized value is not a JSON object.");
    }

    private static void EnsureRequired(string value, string paramName)
    {
        if (string.IsNullOrWhiteSpace(value))
            throw new ArgumentException("Value must not be null or whitespace.", paramName);
    }

    private static void EnsureOptionalRequired(string? value, string paramName)
    {
        if (value is not null && string.IsNullOrWhiteSpace(value))
            throw new ArgumentException("Value must not be null or whitespace.", paramName);
    }

    private static void EnsureNotDefault(DateTimeOffset? value, string paramName)
    {
        // Only a supplied value equal to default(DateTimeOffset), the minimum time at offset zero,
        // fails, and null passes.
        if (value is { } actual && actual == default)
            throw new ArgumentException("Value must not be default.", paramName);
    }
}
