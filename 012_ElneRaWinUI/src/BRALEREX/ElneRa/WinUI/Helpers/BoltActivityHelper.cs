/*
 * Makes a lighter copy of a bolt DTO for activity display. Most fields are copied as they are, but
 * previous tags and measurement history become new empty collections. The active reference and
 * latest elongation measurements are rebuilt through ToMeasurementSummary and ToNormalizedSummary.
 * As a result those two measurements and their normalized readings are new instances, while nested
 * values such as Material or Assignment stay shared with the source.
 */
using System.Collections.ObjectModel;
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.WinUI.Helpers;

internal static class BoltActivityHelper
{
    /// <summary>
    /// Null in gives null out, and the extension form works on a nullable bolt.
    /// </summary>
    public static BoltReadDto? ToActivitySummary(this BoltReadDto? bolt)
    {
        if (bolt is null)
        {
            return null;
        }

        // A field added to BoltReadDto but not listed here is left at its default in the copy.
        return new BoltReadDto
        {
            Id = bolt.Id,
            AggregateId = bolt.AggregateId,
            Diameter = bolt.Diameter,
            Type = bolt.Type,
            NominalLengthMm = bolt.NominalLengthMm,
            ApxTotalLengthMm = bolt.ApxTotalLengthMm,
            Material = bolt.Material,
            MaterialFactors = bolt.MaterialFactors,
            ManufacturingDetails = bolt.ManufacturingDetails,
            CurrentTag = bolt.CurrentTag,
            PreviousTags = new Collection<TraceabilityTagDto>(),
            MeasurementHistory = new Collection<MeasurementRecordReadDto>(),
            ActiveReferenceMeasurement = ToMeasurementSummary(bolt.ActiveReferenceMeasurement),
            LatestElongationMeasurement = ToMeasurementSummary(bolt.LatestElongationMeasurement),
            CreatedBy = bolt.CreatedBy,
            CreatedAt = bolt.CreatedAt,
            PretensionKn = bolt.PretensionKn,
            Assignment = bolt.Assignment,
            UpdatedBy = bolt.UpdatedBy,
            LastUpdatedAt = bolt.LastUpdatedAt,
            ArchivedBy = bolt.ArchivedBy,
            ArchivedAt = bolt.ArchivedAt,
            UltrasonicLengthMm = bolt.UltrasonicLengthMm,
            SpringConstantKnMm = bolt.SpringConstantKnMm
        };
    }

    /// <summary>
    /// Copies each listed field into a new record. BasedOnMeasurement is assigned as it is rather
    /// than rebuilt.
    /// </summary>
    private static MeasurementRecordReadDto? ToMeasurementSummary(MeasurementRecordReadDto? measurement)
    {
        if (measurement is null)
        {
            return null;
        }

        return new MeasurementRecordReadDto
        {
            Id = measurement.Id,
            Type = measurement.Type,
            Location = measurement.Location,
            Normalized = ToNormalizedSummary(measurement.Normalized),
            MeasuredAt = measurement.MeasuredAt,
            MeasuredBy = measurement.MeasuredBy,
            Source = measurement.Source,
            Comment = measurement.Comment,
            OverwritableComment = measurement.OverwritableComment,
            ArchivedBy = measurement.ArchivedBy,
            ArchivedAt = measurement.ArchivedAt,
            BasedOnMeasurement = measurement.BasedOnMeasurement,
            CalibrationId = measurement.CalibrationId,
            SensorId = measurement.SensorId,
            DeviceId = measurement.DeviceId,
            DeviceSoftwareVersion = measurement.DeviceSoftwareVersion
        };
    }

    /// <summary>
    /// A new reading with the same six values, so the summary does not share this object with the
    /// source.
    /// </summary>
    private static NormalizedReadingDto? ToNormalizedSummary(NormalizedReadingDto? normalized)
    {
        if (normalized is null)
        {
            return null;
        }

        return new NormalizedReadingDto
        {
            Version = normalized.Version,
            TemperatureC = normalized.TemperatureC,
            ResultMm = normalized.ResultMm,
            OffsetMm = normalized.OffsetMm,
            TriggerStart = normalized.TriggerStart,
            TriggerEnd = normalized.TriggerEnd
        };
    }
}
