/*
 * Extension methods that shift a measurement's waveform and trigger markers along the X axis by
 * its normalized offset in millimetres. When no offset is set, the shift is zero.
 */
using System.Collections.Generic;
using System.Text.Json;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Http.Extensions;

public static class BoltReadDtoHelpers
{
    /// <summary>
    ///     Computes the waveform graph points for this measurement, using its normalized offset.
    /// </summary>
    public static ElneRaMath.Vector2Point[] GetWaveformOffsetAdjusted(this MeasurementRecordReadDto measurementRecord, double tempCoef)
    {
        // Passes the Base64 waveform, the delay and range settings and the offset to ElneRaMath; a
        // null offset becomes 0.
        return ElneRaMath.CalculateWaveForm(
            measurementRecord.ReadingData.Graph.WaveformGraphBase64,
            measurementRecord.ReadingData.Settings.DelayMm,
            measurementRecord.ReadingData.Settings.RangeMm,
            measurementRecord.Normalized.OffsetMm.GetValueOrDefault()
        );
    }

    public static ElneRaMath.Vector2Point[] GetTriggerPointOffsetAdjusted(this MeasurementRecordReadDto measurementRecord)
    {
        // Only X is shifted. For example, a TriggerStart X of 12.5 with an offset of 2.0 becomes
        // 10.5, and Y stays the same.
        return new ElneRaMath.Vector2Point[]
        {
            new(
                measurementRecord.ReadingData.Graph.TriggerStart.X - measurementRecord.Normalized.OffsetMm.GetValueOrDefault(),
                measurementRecord.ReadingData.Graph.TriggerStart.Y),

            new(
                measurementRecord.ReadingData.Graph.TriggerEnd.X - measurementRecord.Normalized.OffsetMm.GetValueOrDefault(),
                measurementRecord.ReadingData.Graph.TriggerEnd.Y)
        };
    }
}
