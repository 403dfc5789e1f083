/*
 * Turns queued offline requests into the text of a work file: one header line, then one action
 * line for each unresolved queue item, oldest first. Generate filters and orders the items and
 * passes each to CreateActionLine. CreateActionLine takes the action and entity id from
 * OfflineWorkFileQueueItemMetadata, checks that the action is supported and has a local id where
 * one is required, and parses the stored request body into a JSON payload. WorkFileWriter then
 * writes the header and lines into memory under the invariant culture, and the bytes are decoded
 * as UTF-8. Any item that cannot be mapped throws, so no partly built text is returned.
 */
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Nodes;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.WorkFileImport.Writer;
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

namespace BRALEREX.ElneRa.Offline.WorkFile;

public sealed class OfflineWorkFileGenerator
{
    /// <summary>
    /// Both arguments must be non-null. If the sequence is empty or every item is resolved, the
    /// header is still built and the writer gets an empty set of lines.
    /// </summary>
    public string Generate(
        IEnumerable<OfflineRequestQueueItem> queueItems,
        OfflineWorkFileGenerationContext context)
    {
        ArgumentNullException.ThrowIfNull(queueItems);
        ArgumentNullException.ThrowIfNull(context);

        // Resolved items are dropped. OrderBy is a stable sort, so items with the same QueueTime
        // keep their input order.
        List<OfflineRequestQueueItem> orderedItems = queueItems
            .Where(x => !x.Resolved)
            .OrderBy(x => x.QueueTime)
            .ToList();

        FileFormatHeader header = WorkFileContentFactory.CreateWorkFileHeader(
            context.TenantId,
            context.GeneratedBy,
            "0.1");

        // ToList builds every line, and so runs every check, before anything is written to the
        // stream.
        List<FileFormatLine> lines = orderedItems
            .Select(queueItem => CreateActionLine(queueItem, context))
            .ToList();

        using MemoryStream stream = new MemoryStream();
        WriteWithInvariantCulture(stream, header, lines);
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    /// <summary>
    /// Runs the asynchronous writer synchronously with both current cultures set to invariant, so
    /// any culture-sensitive formatting inside the writer does not depend on the machine's locale.
    /// </summary>
    private static void WriteWithInvariantCulture(
        Stream stream,
        FileFormatHeader header,
        IEnumerable<FileFormatLine> lines)
    {
        CultureInfo previousCulture = CultureInfo.CurrentCulture;
        CultureInfo previousUiCulture = CultureInfo.CurrentUICulture;

        try
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;

            // GetAwaiter().GetResult() blocks until the write completes and rethrows a failure
            // directly, not wrapped in an AggregateException.
            new WorkFileWriter().WriteAsync(
                    stream,
                    header,
                    ToAsyncEnumerable(lines))
                .GetAwaiter()
                .GetResult();
        }
        finally
        {
            // The finally block puts the caller's cultures back even when the writer throws.
            CultureInfo.CurrentCulture = previousCulture;
            CultureInfo.CurrentUICulture = previousUiCulture;
        }
    }

    /// <summary>
    /// The metadata is resolved first and the support check runs before the local-id check. An item
    /// that fails several checks therefore reports only the first one it fails.
    /// </summary>
    private static FileFormatLine CreateActionLine(
        OfflineRequestQueueItem queueItem,
        OfflineWorkFileGenerationContext context)
    {
        OfflineWorkFileQueueItemMetadata metadata =
            OfflineWorkFileQueueItemMetadata.Resolve(queueItem);

        if (!IsSupportedOfflineAction(metadata.Action))
        {
            throw new NotSupportedException(
                $"Queued request '{queueItem.RequestId}' cannot be uploaded as a work file because offline action " +
                $"'{WorkFileActionNames.ToWireString(metadata.Action)}' is not supported.");
        }

        // For example, a bolt registration or elongation measurement with a blank LocalId throws
        // here, while a bolt assignment or tag replacement may have none.
        if (RequiresLocalEntityId(metadata.Action) &&
            string.IsNullOrWhiteSpace(queueItem.LocalId))
        {
            throw new InvalidOperationException(
                $"Queued request '{queueItem.RequestId}' cannot be represented as a work file action because action " +
                $"'{WorkFileActionNames.ToWireString(metadata.Action)}' requires a local id.");
        }

        // The queue item's own user is used first; the context user is used only when the item's
        // user is null or whitespace. The queue time is converted to UTC, and RequestId becomes
        // the action id.
        return WorkFileContentFactory.CreateWorkFileActionLine(
            action: metadata.Action,
            payload: CreatePayload(queueItem.WriteDto, metadata.Action),
            userId: FirstNotEmpty(queueItem.User, context.User),
            entityId: metadata.EntityId,
            occurredAtUtc: queueItem.QueueTime.ToUniversalTime(),
            actionId: queueItem.RequestId,
            localId: queueItem.LocalId);
    }

    /// <summary>
    /// The ten actions accepted offline. Any other action, which can only come from an explicit
    /// action name on the item, is rejected in CreateActionLine.
    /// </summary>
    private static bool IsSupportedOfflineAction(ActionEnum action)
    {
        return action is
            ActionEnum.BoltRegistration or
            ActionEnum.SensorCalibration or
            ActionEnum.BoltUnassignment or
            ActionEnum.BoltTagReplacement or
            ActionEnum.CalibrationRodTagReplacement or
            ActionEnum.SensorTagReplacement or
            ActionEnum.CalibrationRodReferenceMeasurement or
            ActionEnum.BoltReferenceMeasurement or
            ActionEnum.BoltElongationMeasurement or
            ActionEnum.BoltAssignment;
    }

    /// <summary>
    /// The subset of supported actions for which CreateActionLine requires a LocalId that is not
    /// blank.
    /// </summary>
    private static bool RequiresLocalEntityId(ActionEnum action)
    {
        return action is
            ActionEnum.BoltRegistration or
            ActionEnum.BoltReferenceMeasurement or
            ActionEnum.CalibrationRodReferenceMeasurement or
            ActionEnum.SensorCalibration or
            ActionEnum.BoltElongationMeasurement;
    }

    /// <summary>
    /// Adapts the built list to the IAsyncEnumerable the writer takes. It never actually waits, so
    /// every element is produced synchronously.
    /// </summary>
    private static async IAsyncEnumerable<FileFormatLine> ToAsyncEnumerable(
        IEnumerable<FileFormatLine> lines)
    {
        await Task.CompletedTask;

        foreach (FileFormatLine line in lines)
        {
            yield return line;
        }
    }

    private static JsonObject CreatePayload(string? json, ActionEnum action)
    {
        // A missing, blank or literal "null" body is only allowed for BoltUnassignment, which gets
        // an empty object.
        if (string.IsNullOrWhiteSpace(json) ||
            string.Equals(json, "null", StringComparison.OrdinalIgnoreCase))
        {
            if (action != ActionEnum.BoltUnassignment)
            {
                throw new InvalidOperationException(
                    "Work file action payload must be a JSON object.");
            }

            return [];
        }

        // JsonNode.Parse throws JsonException on malformed text. Valid JSON that is not an object,
        // such as "[1]" or "5", fails the cast and throws the same message as a missing body.
        return JsonNode.Parse(json) as JsonObject ??
               throw new InvalidOperationException(
                    "Work file action payload must be a JSON object.");
    }

    /// <summary>
    /// Returns the first value that is not null or whitespace, or an empty string if there is none;
    /// for example, (" ", "tech") gives "tech".
    /// </summary>
    private static string FirstNotEmpty(params string?[] values)
    {
        return values.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x)) ?? string.Empty;
    }
}
