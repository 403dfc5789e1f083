/*
 * Works out which work file action a queued request stands for and which entity it targets. An
 * explicit action name stored on the item takes precedence. Otherwise the action is inferred from
 * the request URL: the path is split into unescaped segments, a "tagged-hardware/v2/<kind>" run is
 * located, the segment after the kind is read as the id, and the last segment is read as the
 * operation. A request that matches no known pattern raises InvalidOperationException carrying its
 * request id, method and URL.
 */
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

namespace BRALEREX.ElneRa.Offline.WorkFile;

/// <summary>
/// EntityId is null when a bolt registration or sensor calibration is inferred from a URL that ends
/// at the kind segment.
/// </summary>
internal readonly record struct OfflineWorkFileQueueItemMetadata(
    ActionEnum Action,
    string? EntityId)
{
    public static OfflineWorkFileQueueItemMetadata Resolve(OfflineRequestQueueItem queueItem)
    {
        // An action name that is present but unknown to WorkFileActionNames throws here rather
        // than falling back to the URL.
        if (!string.IsNullOrWhiteSpace(queueItem.Action))
        {
            if (!WorkFileActionNames.TryParse(queueItem.Action, out ActionEnum action))
            {
                throw new InvalidOperationException(
                    $"Queued request '{queueItem.RequestId}' has unsupported work file action '{queueItem.Action}'.");
            }

            // The entity id is taken from the item as stored, with no check that it is set.
            return new OfflineWorkFileQueueItemMetadata(
                action,
                queueItem.EntityId);
        }

        return ResolveFromUrl(queueItem);
    }

    private static OfflineWorkFileQueueItemMetadata ResolveFromUrl(
        OfflineRequestQueueItem queueItem)
    {
        // Only absolute URLs are accepted; a relative or null URL throws.
        if (!Uri.TryCreate(queueItem.Url, UriKind.Absolute, out Uri? uri))
        {
            throw new InvalidOperationException(
                $"Cannot generate work file action for queued request '{queueItem.RequestId}' because its URL is invalid.");
        }

        // Empty entries from leading, trailing or doubled slashes are removed, and each segment is
        // percent-decoded, so an id escaped as "a%20b" is compared and returned as "a b".
        string[] segments = uri.AbsolutePath
            .Split('/', StringSplitOptions.RemoveEmptyEntries)
            .Select(Uri.UnescapeDataString)
            .ToArray();

        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "bolt"))
        {
            int boltIndex = Array.IndexOf(segments, "bolt");

            // A path ending at "bolt" with no id registers a bolt, e.g.
            // ".../tagged-hardware/v2/bolt".
            if (boltIndex >= 0 && boltIndex == segments.Length - 1)
            {
                return new OfflineWorkFileQueueItemMetadata(ActionEnum.BoltRegistration, null);
            }

            string boltId = GetSegmentAfter(segments, boltIndex, queueItem);
            // The operation is always the last segment, e.g. ".../bolt/42/unassign" gives
            // BoltUnassignment for bolt "42"; a path ending at the id itself is also treated as an
            // operation and throws.
            string operation = segments[segments.Length - 1];

            // An unknown bolt operation throws here at once, unlike the calibration, rod and
            // sensor branches, which fall through to the later checks.
            return operation switch
            {
                "unassign" => new(ActionEnum.BoltUnassignment, boltId),
                "replace-tag" => new(ActionEnum.BoltTagReplacement, boltId),
                "reference-measurement" => new(ActionEnum.BoltReferenceMeasurement, boltId),
                "elongation-measurement" => new(ActionEnum.BoltElongationMeasurement, boltId),
                "assign" => new(ActionEnum.BoltAssignment, boltId),
                _ => throw Unsupported(queueItem),
            };
        }

        // "calibration" and "calibration-rod" are compared as whole segments, so a rod URL never
        // enters this branch. A calibration URL with anything after the kind segment skips it and
        // ends at the final throw.
        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "calibration"))
        {
            int calibrationIndex = Array.IndexOf(segments, "calibration");

            if (calibrationIndex >= 0 && calibrationIndex == segments.Length - 1)
            {
                return new OfflineWorkFileQueueItemMetadata(ActionEnum.SensorCalibration, null);
            }
        }

        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "calibration-rod"))
        {
            int rodIndex = Array.IndexOf(segments, "calibration-rod");
            // A rod id is required, so ".../calibration-rod" with nothing after it throws from
            // GetSegmentAfter. For example, ".../calibration-rod/7/replace-tag" gives
            // CalibrationRodTagReplacement for rod "7", and any other last segment falls through.
            string rodId = GetSegmentAfter(segments, rodIndex, queueItem);
            string operation = segments[segments.Length - 1];

            if (operation == "replace-tag")
            {
                return new OfflineWorkFileQueueItemMetadata(
                    ActionEnum.CalibrationRodTagReplacement,
                    rodId);
            }

            if (operation == "reference-measurement")
            {
                return new OfflineWorkFileQueueItemMetadata(
                    ActionEnum.CalibrationRodReferenceMeasurement,
                    rodId);
            }
        }

        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "sensor"))
        {
            int sensorIndex = Array.IndexOf(segments, "sensor");
            // Only "current-tag" is recognised for sensors; for example,
            // ".../sensor/5/current-tag" maps to SensorTagReplacement for sensor "5".
            string sensorId = GetSegmentAfter(segments, sensorIndex, queueItem);
            string operation = segments[segments.Length - 1];

            if (operation == "current-tag")
            {
                return new OfflineWorkFileQueueItemMetadata(
                    ActionEnum.SensorTagReplacement,
                    sensorId);
            }
        }

        // Reached when no kind matched, or when a calibration, rod or sensor path had an
        // unrecognised shape or operation.
        throw Unsupported(queueItem);
    }

    /// <summary>
    /// Matches the given run as consecutive segments at any position, not only at the end, and
    /// compares case-insensitively. For example, ["api","tagged-hardware","v2","bolt","42"] matches
    /// starting at index 1. A path shorter than the run never enters the loop and returns false.
    /// </summary>
    private static bool ContainsOrderedSuffix(string[] segments, params string[] suffix)
    {
        for (int start = 0; start <= segments.Length - suffix.Length; start++)
        {
            bool matches = true;

            for (int offset = 0; offset < suffix.Length; offset++)
            {
                if (!string.Equals(
                        segments[start + offset],
                        suffix[offset],
                        StringComparison.OrdinalIgnoreCase))
                {
                    matches = false;
                    break;
                }
            }

            if (matches)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the segment right after index. A negative index, or one pointing at the last
    /// segment, has no follower and throws the unsupported-request error.
    /// </summary>
    private static string GetSegmentAfter(
        string[] segments,
        int index,
        OfflineRequestQueueItem queueItem)
    {
        if (index < 0 || index + 1 >= segments.Length)
        {
            throw Unsupported(queueItem);
        }

        return segments[index + 1];
    }

    /// <summary>
    /// Returns the exception instead of throwing it, so callers can write "throw Unsupported(...)"
    /// both in statements and in switch arms.
    /// </summary>
    private static Exception Unsupported(OfflineRequestQueueItem queueItem)
    {
        return new InvalidOperationException(
            $"Queued request '{queueItem.RequestId}' cannot be represented as a work file action: {queueItem.Method} {queueItem.Url}");
    }
}
