/*
 * Turns queued offline requests into ActivityDisplayItem entries for an activity list. Create
 * first works out the action, either from the item's Action string or, failing that, from the
 * segments of its request URL. It then hands off to a builder for that action, which deserializes
 * the stored ReadDto JSON and picks the subject text, summary and image. When a builder cannot get
 * its payload or measurement, it falls back to a basic item built only from queue metadata.
 * WithCommon stamps the time, title and details on every result, and SetCalibrationMaterial can
 * later rebuild a calibration item's summary once material factors are known.
 */
using BRALEREX.ElneRa.Components.Models;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.OfflineResolver;
using BRALEREX.ElneRa.OfflineResolver.Helpers;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;

namespace ElneRa.WinUI.ViewModels;

internal static class QueueActivityDisplayItemFactory
{
    /// <summary>
    /// Entry point. The action decides which builder runs, and Unknown or any action without a
    /// dedicated case goes to CreateBasicItem. All four bolt lifecycle actions share one builder
    /// because they all carry a BoltReadDto, and ResolveActionTitle tells them apart later.
    /// </summary>
    public static ActivityDisplayItem Create(OfflineRequestQueueItem queueItem)
    {
        var action = ResolveAction(queueItem);

        return action switch
        {
            QueueActivityAction.BoltRegistration or
            QueueActivityAction.BoltUnassignment or
            QueueActivityAction.BoltTagReplacement or
            QueueActivityAction.BoltAssignment => CreateBoltItem(queueItem, action),
            QueueActivityAction.CalibrationRodTagReplacement => CreateCalibrationRodItem(queueItem, action),
            QueueActivityAction.SensorTagReplacement => CreateSensorItem(queueItem, action),
            QueueActivityAction.BoltReferenceMeasurement or QueueActivityAction.BoltElongationMeasurement => CreateBoltMeasurementItem(queueItem, action),
            QueueActivityAction.CalibrationRodReferenceMeasurement => CreateCalibrationRodMeasurementItem(queueItem, action),
            QueueActivityAction.SensorCalibration => CreateCalibrationItem(queueItem, action),
            _ => CreateBasicItem(queueItem, action)
        };
    }

    private static ActivityDisplayItem CreateBoltItem(OfflineRequestQueueItem queueItem, QueueActivityAction action)
    {
        // An empty, malformed or literal "null" payload yields null here. In that case the entry
        // degrades to the basic item instead of throwing.
        var bolt = TryDeserialize<BoltReadDto>(queueItem.ReadDto);
        if (bolt is null)
        {
            return CreateBasicItem(queueItem, action);
        }

        return WithCommon(queueItem, action, new ActivityDisplayItem
        {
            Bolt = BoltActivityHelper.ToActivitySummary(bolt),
            Summary = BuildBoltSummary(bolt)
        });
    }

    private static ActivityDisplayItem CreateCalibrationRodItem(OfflineRequestQueueItem queueItem, QueueActivityAction action)
    {
        var rod = TryDeserialize<CalibrationRodReadDto>(queueItem.ReadDto);
        if (rod is null)
        {
            return CreateBasicItem(queueItem, action);
        }

        return WithCommon(queueItem, action, new ActivityDisplayItem
        {
            SubjectTitle = BuildCalibrationRodSubject(rod),
            Summary = BuildCalibrationRodSubject(rod),
            Image = "&#xE9D2;"
        });
    }

    private static ActivityDisplayItem CreateSensorItem(OfflineRequestQueueItem queueItem, QueueActivityAction action)
    {
        var sensor = TryDeserialize<SensorReadDto>(queueItem.ReadDto);
        if (sensor is null)
        {
            return CreateBasicItem(queueItem, action);
        }

        return WithCommon(queueItem, action, new ActivityDisplayItem
        {
            SubjectTitle = BuildSensorSubject(sensor),
            Summary = BuildSensorSubject(sensor),
            Image = "scan-sensor-new-icon.svg"
        });
    }

    private static ActivityDisplayItem CreateBoltMeasurementItem(OfflineRequestQueueItem queueItem, QueueActivityAction action)
    {
        // No null check is needed before the lookup. With a null bolt, both the history search and
        // the fallback inside FindBoltMeasurement produce null, so the item drops to the basic
        // path, and BuildBoltSubject below only ever sees a non-null bolt.
        var bolt = TryDeserialize<BoltReadDto>(queueItem.ReadDto);
        var measurement = FindBoltMeasurement(bolt, queueItem.LocalId, action);
        if (measurement is null)
        {
            return CreateBasicItem(queueItem, action);
        }

        var subject = BuildBoltSubject(bolt);
        return WithCommon(queueItem, action, new ActivityDisplayItem
        {
            Measurement = measurement,
            SubjectTitle = subject,
            Summary = BuildMeasurementSummary(measurement, subject),
            Image = "&#xF61F;"
        });
    }

    private static ActivityDisplayItem CreateCalibrationRodMeasurementItem(OfflineRequestQueueItem queueItem, QueueActivityAction action)
    {
        var rod = TryDeserialize<CalibrationRodReadDto>(queueItem.ReadDto);
        // The queued item's LocalId is matched against the rod's history first. If nothing
        // matches, the rod's active reference measurement is shown instead.
        var measurement = FindMeasurement(rod?.MeasurementHistory, queueItem.LocalId) ?? rod?.ActiveReferenceMeasurement;
        if (measurement is null)
        {
            return CreateBasicItem(queueItem, action);
        }

        var subject = BuildCalibrationRodSubject(rod);
        return WithCommon(queueItem, action, new ActivityDisplayItem
        {
            Measurement = measurement,
            SubjectTitle = subject,
            Summary = BuildMeasurementSummary(measurement, subject),
            Image = "&#xE9D2;"
        });
    }

    private static ActivityDisplayItem CreateCalibrationItem(OfflineRequestQueueItem queueItem, QueueActivityAction action)
    {
        var calibration = TryDeserialize<CalibrationReadDto>(queueItem.ReadDto);
        if (calibration is null)
        {
            return CreateBasicItem(queueItem, action);
        }

        return WithCommon(queueItem, action, new ActivityDisplayItem
        {
            Calibration = calibration,
            SubjectTitle = Strings.queue_activity_sensor_calibration,
            Summary = BuildCalibrationSummary(calibration),
            Image = "scan-sensor-new-icon.svg"
        });
    }

    /// <summary>
    /// Fallback builder. It shows the request's resolved title and the queue details, and sets
    /// those details itself so that WithCommon keeps them rather than rebuilding them.
    /// </summary>
    private static ActivityDisplayItem CreateBasicItem(OfflineRequestQueueItem queueItem, QueueActivityAction action)
    {
        return WithCommon(queueItem, action, new ActivityDisplayItem
        {
            Summary = ResolveRequestTitle(queueItem),
            Details = BuildQueueDetails(queueItem),
            Image = "offline-flow-icon.svg"
        });
    }

    /// <summary>
    /// Applied to every item as the last step. It sets the time from when the request was queued
    /// and derives the title from the action. Details are filled in from queue metadata only when
    /// the builder left the collection empty.
    /// </summary>
    private static ActivityDisplayItem WithCommon(
        OfflineRequestQueueItem queueItem,
        QueueActivityAction action,
        ActivityDisplayItem item)
    {
        item.OccurredAt = queueItem.QueueTime;
        item.Title = ResolveActionTitle(action, queueItem);
        item.Details = item.Details.Count > 0 ? item.Details : BuildQueueDetails(queueItem);
        return item;
    }

    /// <summary>
    /// Each of the four rows is added only when its value is non-blank, so the collection may hold
    /// anywhere from zero to four entries.
    /// </summary>
    private static ICollection<ActivityDisplayDetail> BuildQueueDetails(OfflineRequestQueueItem queueItem)
    {
        var details = new Collection<ActivityDisplayDetail>();
        AddDetail(details, Strings.queue_activity_detail_request, queueItem.RequestId);
        AddDetail(details, Strings.queue_activity_detail_entity, queueItem.EntityId);
        AddDetail(details, Strings.queue_activity_detail_local_id, queueItem.LocalId);
        AddDetail(details, Strings.queue_activity_detail_route, ResolveRequestTitle(queueItem));
        return details;
    }

    private static void AddDetail(ICollection<ActivityDisplayDetail> details, string title, string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return;
        }

        details.Add(new ActivityDisplayDetail
        {
            Title = title,
            Value = value
        });
    }

    /// <summary>
    /// A history entry whose Id equals the queued LocalId takes precedence. If there is none, the
    /// fallback depends on the action: a reference measurement falls back to the bolt's active
    /// reference, an elongation measurement to its latest elongation, and anything else to null.
    /// </summary>
    private static MeasurementRecordReadDto FindBoltMeasurement(
        BoltReadDto bolt,
        string localId,
        QueueActivityAction action)
    {
        return FindMeasurement(bolt?.MeasurementHistory, localId)
               ?? action switch
               {
                   QueueActivityAction.BoltReferenceMeasurement => bolt?.ActiveReferenceMeasurement,
                   QueueActivityAction.BoltElongationMeasurement => bolt?.LatestElongationMeasurement,
                   _ => null
               };
    }

    private static MeasurementRecordReadDto FindMeasurement(
        IEnumerable<MeasurementRecordReadDto> measurements,
        string localId)
    {
        // A blank LocalId cannot identify a record, so the search is skipped entirely.
        if (string.IsNullOrWhiteSpace(localId))
        {
            return null;
        }

        // The comparison is case-insensitive and returns the first match. Null entries in the
        // history, or a null history, simply produce no match.
        return measurements?.FirstOrDefault(x =>
            string.Equals(x?.Id, localId, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// The tag takes priority over the Id. For example, a bolt with tag "T1" and Id "B9" shows the
    /// bolt-tag text with "T1". With no tag it shows the bolt text with "B9", and with neither it
    /// shows the generic bolt word.
    /// </summary>
    private static string BuildBoltSummary(BoltReadDto bolt)
    {
        var boltTag = bolt?.CurrentTag?.TagId;
        if (!string.IsNullOrWhiteSpace(boltTag))
        {
            return string.Format(Strings.queue_activity_bolt_tag_x, boltTag);
        }

        return string.IsNullOrWhiteSpace(bolt?.Id)
            ? Strings.common_bolt
            : string.Format(Strings.queue_activity_bolt_x, bolt.Id);
    }

    /// <summary>
    /// The priority order is serial number, then current tag, then Id, then the generic sensor
    /// word. The Id reuses the serial-number format string, so the two render identically.
    /// </summary>
    private static string BuildSensorSubject(SensorReadDto sensor)
    {
        if (!string.IsNullOrWhiteSpace(sensor?.SerialNo))
        {
            return string.Format(Strings.queue_activity_sensor_x, sensor.SerialNo);
        }

        var sensorTag = sensor?.CurrentTag?.TagId;
        if (!string.IsNullOrWhiteSpace(sensorTag))
        {
            return string.Format(Strings.queue_activity_sensor_tag_x, sensorTag);
        }

        return string.IsNullOrWhiteSpace(sensor?.Id)
            ? Strings.common_sensor
            : string.Format(Strings.queue_activity_sensor_x, sensor.Id);
    }

    /// <summary>
    /// A bolt's subject is the same text as its summary.
    /// </summary>
    private static string BuildBoltSubject(BoltReadDto bolt)
    {
        return BuildBoltSummary(bolt);
    }

    /// <summary>
    /// This follows the same priority as sensors: serial number, then tag, then Id, then the
    /// generic word. Here too the Id reuses the serial-number format.
    /// </summary>
    private static string BuildCalibrationRodSubject(CalibrationRodReadDto rod)
    {
        if (!string.IsNullOrWhiteSpace(rod?.SerialNo))
        {
            return string.Format(Strings.queue_activity_calibration_rod_x, rod.SerialNo);
        }

        var rodTag = rod?.CurrentTag?.TagId;
        if (!string.IsNullOrWhiteSpace(rodTag))
        {
            return string.Format(Strings.queue_activity_calibration_rod_tag_x, rodTag);
        }

        return string.IsNullOrWhiteSpace(rod?.Id)
            ? Strings.common_calibration_rod
            : string.Format(Strings.queue_activity_calibration_rod_x, rod.Id);
    }

    private static string BuildMeasurementSummary(
        MeasurementRecordReadDto measurement,
        string subject)
    {
        // The normalized result in millimetres is formatted to two decimals. A missing value
        // produces blank text, in which case only the subject is shown.
        var value = NumberDisplayFormat.FormatOptional(measurement?.Normalized?.ResultMm, 2);
        if (string.IsNullOrWhiteSpace(value))
        {
            return subject;
        }

        // Both a subject and a value give the combined "subject: value mm" style text. A value
        // alone uses the bare measured-value format.
        return string.IsNullOrWhiteSpace(subject)
            ? string.Format(Strings.queue_activity_measured_x_mm, value)
            : string.Format(Strings.queue_activity_subject_measurement_x_mm, subject, value);
    }

    /// <summary>
    /// Called after Create, once material factors are available. It stores the factors and
    /// overwrites the summary using the item's Calibration, which only the calibration builder
    /// sets.
    /// </summary>
    internal static void SetCalibrationMaterial(ActivityDisplayItem activity, MaterialFactors material)
    {
        activity.CalibrationMaterialFactors = material;
        activity.Summary = BuildCalibrationSummary(activity.Calibration, material);
    }

    /// <summary>
    /// Material is optional, and Create builds the summary without it. When no offset can be
    /// derived, the summary falls back to the calibration title. Otherwise it reads as the offset
    /// label, the value to three decimals and the mm unit.
    /// </summary>
    private static string BuildCalibrationSummary(CalibrationReadDto calibration, MaterialFactors material = null)
    {
        var offsetMm = CalibrationDisplayFormat.OffsetMillimeters(calibration, material);
        return offsetMm is null
            ? Strings.queue_activity_sensor_calibration
            : $"{Strings.calibration_field_offset}: {NumberDisplayFormat.Format(offsetMm.Value, 3)} {Strings.common_unit_mm}";
    }

    /// <summary>
    /// Known actions map to fixed localized titles. For Unknown, the request's own resolved title
    /// is used, so a basic item for an unrecognized request shows that same text as both title and
    /// summary.
    /// </summary>
    private static string ResolveActionTitle(QueueActivityAction action, OfflineRequestQueueItem queueItem)
    {
        return action switch
        {
            QueueActivityAction.BoltRegistration => Strings.queue_activity_bolt_registration,
            QueueActivityAction.BoltUnassignment => Strings.queue_activity_bolt_unassignment,
            QueueActivityAction.BoltTagReplacement => Strings.queue_activity_bolt_tag_replacement,
            QueueActivityAction.CalibrationRodTagReplacement => Strings.queue_activity_calibration_rod_tag_replacement,
            QueueActivityAction.SensorTagReplacement => Strings.queue_activity_sensor_tag_replacement,
            QueueActivityAction.BoltReferenceMeasurement => Strings.queue_activity_bolt_reference_measurement,
            QueueActivityAction.CalibrationRodReferenceMeasurement => Strings.queue_activity_calibration_rod_reference_measurement,
            QueueActivityAction.SensorCalibration => Strings.queue_activity_sensor_calibration,
            QueueActivityAction.BoltAssignment => Strings.queue_activity_bolt_assignment,
            QueueActivityAction.BoltElongationMeasurement => Strings.queue_activity_bolt_elongation_measurement,
            _ => ResolveRequestTitle(queueItem)
        };
    }

    private static string ResolveRequestTitle(OfflineRequestQueueItem queueItem)
    {
        // Any exception from ResolveTitle is swallowed and replaced by the generic queued-action
        // text, so a single unreadable entry cannot break building the list.
        try
        {
            return queueItem.ResolveTitle();
        }
        catch
        {
            return Strings.queue_activity_queued_action;
        }
    }

    /// <summary>
    /// The explicit Action string wins. The URL is consulted only when the string is missing or
    /// unrecognized.
    /// </summary>
    private static QueueActivityAction ResolveAction(OfflineRequestQueueItem queueItem)
    {
        var action = ParseAction(queueItem.Action);
        return action != QueueActivityAction.Unknown
            ? action
            : ResolveActionFromUrl(queueItem.Url);
    }

    private static QueueActivityAction ParseAction(string action)
    {
        // Only the exact camelCase or PascalCase spellings are recognized. Any other casing, a
        // null or an empty string maps to Unknown and falls through to URL matching.
        return action switch
        {
            "boltRegistration" or "BoltRegistration" => QueueActivityAction.BoltRegistration,
            "boltUnassignment" or "BoltUnassignment" => QueueActivityAction.BoltUnassignment,
            "boltTagReplacement" or "BoltTagReplacement" => QueueActivityAction.BoltTagReplacement,
            "calibrationRodTagReplacement" or "CalibrationRodTagReplacement" => QueueActivityAction.CalibrationRodTagReplacement,
            "sensorTagReplacement" or "SensorTagReplacement" => QueueActivityAction.SensorTagReplacement,
            "boltReferenceMeasurement" or "BoltReferenceMeasurement" => QueueActivityAction.BoltReferenceMeasurement,
            "calibrationRodReferenceMeasurement" or "CalibrationRodReferenceMeasurement" => QueueActivityAction.CalibrationRodReferenceMeasurement,
            "sensorCalibration" or "SensorCalibration" => QueueActivityAction.SensorCalibration,
            "boltAssignment" or "BoltAssignment" => QueueActivityAction.BoltAssignment,
            "boltElongationMeasurement" or "BoltElongationMeasurement" => QueueActivityAction.BoltElongationMeasurement,
            _ => QueueActivityAction.Unknown
        };
    }

    private static QueueActivityAction ResolveActionFromUrl(string url)
    {
        // Only absolute URLs are inspected. Relative or unparsable URLs, and null, give Unknown.
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
        {
            return QueueActivityAction.Unknown;
        }

        var segments = uri.AbsolutePath
            .Split('/', StringSplitOptions.RemoveEmptyEntries)
            .Select(Uri.UnescapeDataString)
            .ToArray();

        // These checks run in order, and the first match wins. Because the check needs exact
        // segment equality, a "calibration-rod" segment does not satisfy the "calibration" check.
        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "bolt"))
        {
            var boltIndex = Array.FindIndex(
                segments,
                x => string.Equals(x, "bolt", StringComparison.OrdinalIgnoreCase));

            // When "bolt" is the final segment, as in ".../v2/bolt", the request is a
            // registration. Otherwise the last segment names the operation.
            if (boltIndex >= 0 && boltIndex == segments.Length - 1)
            {
                return QueueActivityAction.BoltRegistration;
            }

            // This switch compares the last segment exactly and case-sensitively, unlike the other
            // segment checks. In the example above, "unassign" gives BoltUnassignment, while a
            // last segment of "42" gives Unknown.
            return segments[^1] switch
            {
                "unassign" => QueueActivityAction.BoltUnassignment,
                "replace-tag" => QueueActivityAction.BoltTagReplacement,
                "reference-measurement" => QueueActivityAction.BoltReferenceMeasurement,
                "elongation-measurement" => QueueActivityAction.BoltElongationMeasurement,
                "assign" => QueueActivityAction.BoltAssignment,
                _ => QueueActivityAction.Unknown
            };
        }

        // Calibration is recognized only when "calibration" is also the last segment of the path.
        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "calibration") &&
            segments.Any(x => string.Equals(x, "calibration", StringComparison.OrdinalIgnoreCase)) &&
            string.Equals(segments[^1], "calibration", StringComparison.OrdinalIgnoreCase))
        {
            return QueueActivityAction.SensorCalibration;
        }

        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "calibration-rod") &&
            string.Equals(segments[^1], "replace-tag", StringComparison.OrdinalIgnoreCase))
        {
            return QueueActivityAction.CalibrationRodTagReplacement;
        }

        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "calibration-rod") &&
            string.Equals(segments[^1], "reference-measurement", StringComparison.OrdinalIgnoreCase))
        {
            return QueueActivityAction.CalibrationRodReferenceMeasurement;
        }

        // A sensor tag replacement is identified by a path ending in "current-tag", not
        // "replace-tag".
        if (ContainsOrderedSuffix(segments, "tagged-hardware", "v2", "sensor") &&
            string.Equals(segments[^1], "current-tag", StringComparison.OrdinalIgnoreCase))
        {
            return QueueActivityAction.SensorTagReplacement;
        }

        return QueueActivityAction.Unknown;
    }

    /// <summary>
    /// Returns true when the given words appear consecutively, case-insensitively, anywhere in the
    /// segments, not necessarily at the end. When there are fewer segments than words, the loop
    /// never runs and the result is false.
    /// </summary>
    private static bool ContainsOrderedSuffix(string[] segments, params string[] suffix)
    {
        for (var startIndex = 0; startIndex <= segments.Length - suffix.Length; startIndex++)
        {
            var matches = true;
            for (var i = 0; i < suffix.Length; i++)
            {
                if (!string.Equals(segments[startIndex + i], suffix[i], StringComparison.OrdinalIgnoreCase))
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
    /// Blank input and any deserialization error both give default, which is null for the DTO types
    /// used here. The serializer runs with default options, so JSON property names must match
    /// exactly, including case.
    /// </summary>
    private static T TryDeserialize<T>(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return default;
        }

        try
        {
            return JsonSerializer.Deserialize<T>(json);
        }
        catch
        {
            return default;
        }
    }

    /// <summary>
    /// Unknown comes first, so it is the enum's default value, and it is what every failed parse or
    /// match returns.
    /// </summary>
    private enum QueueActivityAction
    {
        Unknown,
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
}
