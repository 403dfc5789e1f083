/*
 * Defines the data shapes of a work file: one header record, followed by action lines whose
 * payload is an arbitrary JSON object. Typed payload records are serialized into that object.
 */
using System.Text.Json.Nodes;

namespace BRALEREX.ElneRa.WorkFileImport.Writer.Models;

public sealed record BoltTagReplacementPayload(TraceabilityTagPayload NextTag);
public sealed record BoltUnassignmentPayload();

public sealed record CalibrationRodTagReplacementPayload(TraceabilityTagPayload NextTag);

public class FileFormatHeader
{
    public string FileSignature { get; set; }
    public string TenantId { get; set; }
    public string Version { get; set; }
    public string GeneratedBy { get; set; }
    public DateTimeOffset GeneratedAt { get; set; }
}

public class FileFormatLine
{
    public ActionEnum Action { get; set; }
    public JsonObject Payload { get; set; }
    public string ActionId { get; set; }
    public DateTimeOffset TimeOfAction { get; set; }
    public string LocalId { get; set; }
    public string User { get; set; }
    public string? EntityId { get; set; }
}

/// <summary>
/// None is the default value, and the content factory rejects it when building a line.
/// </summary>
public enum ActionEnum
{
    None,
    BoltRegistration,
    BoltUnassignment,
    BoltTagReplacement,
    CalibrationRodTagReplacement,
    SensorTagReplacement,
    BoltReferenceMeasurement,
    CalibrationRodReferenceMeasurement,
    SensorCalibration,
    BoltAssignment,
    BoltElongationMeasurement
}

public sealed record TraceabilityTagPayload(string TagId);

public static class WorkFileConst
{
    /// <summary>
    /// Prepended to generated local IDs, which gives "Local|" followed by 32 hex digits.
    /// </summary>
    public const string LocalPrefix = "Local|";
    public const string CurrentVersion = "0.1";
}
