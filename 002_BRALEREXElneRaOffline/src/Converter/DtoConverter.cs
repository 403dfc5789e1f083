/*
 * Extension methods either build new read DTOs from write DTOs or apply write DTOs to existing
 * read DTOs. The apply methods mutate the instance they receive and return that same instance.
 * Measurements share one path: a reference or elongation record is built, and ElneRaMath computes
 * its normalized result at the fixed NormalizeTemp, using the sensor calibration's normalized
 * time-of-flight offset. The record is then stored on the parent and appended to its history. A
 * bolt's material factors are fixed when the bolt is created and feed every later calculation, and
 * calibration creation derives the offset from a rod's reference measurement.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Offline.Converter;

public static class DtoConverter
{
    /// <summary>
    /// Fixed normalization temperature in °C. Every normalized reading and calibration built here
    /// stores TemperatureC = 20, and this value is passed to ElneRaMath as the target temperature
    /// of each conversion.
    /// </summary>
    private const int NormalizeTemp = 20;

    #region convert BoltRegisterDto

    /// <summary>
    /// Creates a bolt with no measurements, no assignment and no previous tags, keyed by the
    /// caller's localId and with AggregateId set to "local". Batch and organization go into
    /// ManufacturingDetails, and CreatedAt and LastUpdatedAt come from two separate UtcNow reads.
    /// GetMaterialFactors throws ArgumentOutOfRangeException for any material other than the three
    /// listed grades, so an unsupported material fails before any DTO is returned.
    /// </summary>
    public static BoltReadDto ToBoltReadDto(this BoltRegisterDto writeDto, string organization, string user, string localId)
    {
        BoltReadDto readDto = new()
        {
            Id = localId,
            Type = writeDto.Type,
            ActiveReferenceMeasurement = null,
            LatestElongationMeasurement = null,
            MeasurementHistory = [],
            ApxTotalLengthMm = writeDto.ApxTotalLength,
            AggregateId = "local",
            ArchivedAt = null,
            ArchivedBy = null,
            Assignment = null,
            CreatedAt = DateTimeOffset.UtcNow,
            CreatedBy = user,
            CurrentTag = writeDto.Tag,
            Diameter = writeDto.Diameter,
            LastUpdatedAt = DateTimeOffset.UtcNow,
            ManufacturingDetails = new ManufacturingDetailsDto
            {
                Batch = writeDto.Batch,
                Tenant = organization
            },
            Material = writeDto.Material,
            MaterialFactors = GetMaterialFactors(writeDto.Material),
            NominalLengthMm = writeDto.NominalLengthMm,
            PretensionKn = null,
            PreviousTags = [],
            UpdatedBy = user,
        };

        return readDto;
    }

    /// <summary>
    /// Clears the assignment in place. The result is the same instance that was passed in, so
    /// anyone holding the original reference sees the change.
    /// </summary>
    public static BoltReadDto ToBoltReadDtoWithUnassigned(this BoltReadDto readDto)
    {
        readDto.Assignment = null;

        return readDto;
    }

    /// <summary>
    /// Moves the current tag into the tag history and installs the next tag, mutating readDto. Both
    /// null checks run before any field is touched, so a missing NextTag leaves the DTO unchanged,
    /// and a null PreviousTags is replaced by a new list first. For example, PreviousTags [A],
    /// CurrentTag B and NextTag C give PreviousTags [A, B] and CurrentTag C. With CurrentTag null,
    /// only C is set and nothing is appended.
    /// </summary>
    public static BoltReadDto ToBoltReadDtoWithTagReplacement(this BoltReadDto readDto, ReplaceTagDto writeDto)
    {
        ArgumentNullException.ThrowIfNull(readDto, nameof(readDto));
        TraceabilityTagDto singleTag = GetNextTag(writeDto);

        readDto.PreviousTags ??= [];
        if (readDto.CurrentTag is not null)
        {
            readDto.PreviousTags.Add(readDto.CurrentTag);
        }

        readDto.CurrentTag = singleTag;

        return readDto;
    }

    /// <summary>
    /// Same tag rotation as the bolt version, applied to a calibration rod.
    /// </summary>
    public static CalibrationRodReadDto ToCalibrationRodReadDtoWithTagReplacement(this CalibrationRodReadDto readDto, ReplaceTagDto writeDto)
    {
        ArgumentNullException.ThrowIfNull(readDto, nameof(readDto));
        TraceabilityTagDto singleTag = GetNextTag(writeDto);

        readDto.PreviousTags ??= [];
        if (readDto.CurrentTag is not null)
        {
            readDto.PreviousTags.Add(readDto.CurrentTag);
        }

        readDto.CurrentTag = singleTag;

        return readDto;
    }

    /// <summary>
    /// Same tag rotation again, applied to a sensor.
    /// </summary>
    public static SensorReadDto ToSensorReadDtoWithTagReplacement(this SensorReadDto readDto, ReplaceTagDto writeDto)
    {
        ArgumentNullException.ThrowIfNull(readDto, nameof(readDto));
        TraceabilityTagDto singleTag = GetNextTag(writeDto);

        readDto.PreviousTags ??= [];
        if (readDto.CurrentTag is not null)
        {
            readDto.PreviousTags.Add(readDto.CurrentTag);
        }

        readDto.CurrentTag = singleTag;

        return readDto;
    }

    /// <summary>
    /// Shared validation for the three tag replacements. It throws ArgumentNullException when the
    /// request or its NextTag is null, and otherwise returns the NextTag object itself.
    /// </summary>
    private static TraceabilityTagDto GetNextTag(ReplaceTagDto writeDto)
    {
        ArgumentNullException.ThrowIfNull(writeDto, nameof(writeDto));
        ArgumentNullException.ThrowIfNull(writeDto.NextTag);

        return writeDto.NextTag;
    }

    /// <summary>
    /// Overwrites any existing assignment with a new one stamped with the current UTC time. The
    /// tenant comes from the caller rather than from writeDto.
    /// </summary>
    public static BoltReadDto ToBoltReadDtoWithAssignment(this BoltReadDto readDto, AssignDto writeDto, string tenant)
    {
        readDto.Assignment = new AssignmentDto
        {
            AssignedAt = DateTimeOffset.UtcNow,
            BoltConnection = writeDto.BoltConnectionId,
            Index = writeDto.Index,
            Tenant = tenant
        };

        return readDto;
    }

    /// <summary>
    /// Builds a reference record from the bolt's stored material factors and makes it the active
    /// reference. It also appends the record to MeasurementHistory, so earlier references remain in
    /// the history. MeasurementHistory is not null-guarded here, unlike PreviousTags in the tag
    /// methods, so it must already be a list.
    /// </summary>
    public static BoltReadDto ToBoltReadDtoWithReferenceMeasurement(this BoltReadDto readDto, RecordMeasurementDto writeDto, CalibrationReadDto sensorCalibration, string userId, string localId)
    {
        var newMeasurement = ToReferenceMeasurementRecord(readDto.MaterialFactors, writeDto, sensorCalibration, userId, localId);
        
        readDto.ActiveReferenceMeasurement = newMeasurement;
        readDto.MeasurementHistory.Add(newMeasurement);

        return readDto;
    }

    /// <summary>
    /// Requires an active reference: if ActiveReferenceMeasurement is null, the record builder
    /// throws ArgumentNullException before anything is changed. The new record becomes
    /// LatestElongationMeasurement and is appended to the history, while the active reference stays
    /// as it is.
    /// </summary>
    public static BoltReadDto ToBoltReadDtoWithElongationMeasurement(this BoltReadDto readDto, RecordMeasurementDto writeDto, CalibrationReadDto sensorCalibration, string userId, string localId)
    {
        var newMeasurement = ToElongationMeasurementRecord(readDto.ActiveReferenceMeasurement, readDto.MaterialFactors, writeDto, sensorCalibration, userId, localId);
        
        readDto.LatestElongationMeasurement = newMeasurement;
        readDto.MeasurementHistory.Add(newMeasurement);

        return readDto;
    }

    /// <summary>
    /// Reference recording for a calibration rod, mirroring the bolt version. Rods have no
    /// elongation counterpart in this class.
    /// </summary>
    public static CalibrationRodReadDto ToCalibrationRodReadDtoWithReferenceMeasurement(this CalibrationRodReadDto readDto, RecordMeasurementDto writeDto, CalibrationReadDto sensorCalibration, string userId, string localId)
    {
        var newMeasurement = ToReferenceMeasurementRecord(readDto.MaterialFactors, writeDto, sensorCalibration, userId, localId);

        readDto.ActiveReferenceMeasurement = newMeasurement;
        readDto.MeasurementHistory.Add(newMeasurement);

        return readDto;
    }

    /// <summary>
    /// Produces a calibration whose normalized ResultTofNs is a time-of-flight offset.
    /// CalculateOffsetNs compares the rod reference's normalized length and temperature with this
    /// reading's time of flight and temperature, using the supplied material factors, and
    /// normalizes the result to NormalizeTemp. GetNormalizedReading later feeds this stored offset
    /// into every bolt and rod measurement. The raw graph and device settings are copied field by
    /// field into new objects.
    /// </summary>
    public static CalibrationReadDto ToCalibrationReadDto(this RecordCalibrationDto writeDto, MaterialFactors materialFactors, MeasurementRecordReadDto rodMeasurement, string tenantId, string userId, string localId)
    {
        CalibrationReadDto readDto = new()
        {
            SensorId = writeDto.SensorId,
            DeviceId = writeDto.DeviceId,
            CalibrationRodId = writeDto.CalibrationRodId,
            Id = localId,
            MeasuredAt = writeDto.MeasuredAt,
            MeasuredBy = userId,
            TenantId = tenantId,
            Normalized = new NormalizedCalibrationReadingDto
            {
                ResultTofNs = ElneRaMath.CalculateOffsetNs(materialFactors.TempCoef, materialFactors.Velocity, rodMeasurement.Normalized.ResultMm, rodMeasurement.Normalized.TemperatureC, writeDto.TimeOfFlightNs, writeDto.TemperatureC, NormalizeTemp),
                TemperatureC = NormalizeTemp,
                Version = "1.0.0",
            },
            ReadingData = new ReadingDataDto
            {
                Graph = new GraphDto
                {
                    WaveformGraphBase64 = writeDto.Graph.WaveformGraphBase64,
                    TriggerStart = writeDto.Graph.TriggerStart,
                    TriggerEnd = writeDto.Graph.TriggerEnd,
                    OriginalWaveformDataBase64 = writeDto.Graph.OriginalWaveformDataBase64,
                    OverlayFlank = writeDto.Graph.OverlayFlank,
                    OverlayStart = writeDto.Graph.OverlayStart,
                    OverlayStop = writeDto.Graph.OverlayStop,
                    OverlayThreshold = writeDto.Graph.OverlayThreshold,
                    OverlayZeroX = writeDto.Graph.OverlayZeroX,
                    Version = writeDto.Graph.Version
                },
                Quality = writeDto.Quality,
                Settings = new DeviceSettingsDto
                {
                    DelayMm = writeDto.Settings.DelayMm,
                    Gain = writeDto.Settings.Gain,
                    GateMm = writeDto.Settings.GateMm,
                    Polarity = writeDto.Settings.Polarity,
                    RangeMm = writeDto.Settings.RangeMm,
                    Threshold = writeDto.Settings.Threshold
                },
                TemperatureC = writeDto.TemperatureC,
                TimeOfFlightNs = writeDto.TimeOfFlightNs
            }
        };

        return readDto;
    }

    /// <summary>
    /// Links to the reference through BasedOnMeasurement, and is typed Elongation even though its
    /// input is an ultrasonic reading.
    /// </summary>
    private static MeasurementRecordReadDto ToElongationMeasurementRecord(MeasurementRecordReadDto? referenceMeasurement, MaterialFactors materialFactors, RecordMeasurementDto writeDto, CalibrationReadDto sensorCalibration, string userId, string localId)
    {
        // Throws ArgumentNullException when no reference exists, so an elongation cannot be
        // recorded on a bolt that has never had a reference measurement.
        ArgumentNullException.ThrowIfNull(referenceMeasurement, nameof(referenceMeasurement));
        
        MeasurementRecordReadDto newMeasurement = new()
        {
            BasedOnMeasurement = referenceMeasurement.Id,
            CalibrationId = writeDto.CalibrationId,
            Comment = writeDto.Comment,
            DeviceId = writeDto.DeviceId,
            Id = localId,
            Location = null,
            MeasuredAt = writeDto.MeasuredAt,
            MeasuredBy = userId,
            Normalized = GetNormalizedReading(MeasurementType.Elongation, referenceMeasurement, materialFactors, sensorCalibration, writeDto),
            ReadingData = GetReadingData(writeDto),
            SensorId = writeDto.SensorId,
            Source = MeasurementSource.Manual,
            Type = MeasurementType.Elongation
        };

        return newMeasurement;
    }

    private static MeasurementRecordReadDto ToReferenceMeasurementRecord(MaterialFactors materialFactors, RecordMeasurementDto writeDto, CalibrationReadDto sensorCalibration, string userId, string localId)
    {
        MeasurementRecordReadDto newMeasurement = new()
        {
            BasedOnMeasurement = null,
            CalibrationId = writeDto.CalibrationId,
            Comment = writeDto.Comment,
            DeviceId = writeDto.DeviceId,
            Id = localId,
            Location = null,
            MeasuredAt = writeDto.MeasuredAt,
            MeasuredBy = userId,
            Normalized = GetNormalizedReading(MeasurementType.Reference, null, materialFactors, sensorCalibration, writeDto),
            ReadingData = GetReadingData(writeDto),
            SensorId = writeDto.SensorId,
            Source = MeasurementSource.Manual,
            Type = MeasurementType.Reference
        };

        return newMeasurement;
    }

    /// <summary>
    /// Reference gives a length; any other type gives a mechanical elongation against the
    /// reference. In both cases the calibration's normalized time-of-flight offset is applied.
    /// </summary>
    private static NormalizedReadingDto GetNormalizedReading(MeasurementType type, MeasurementRecordReadDto? referenceMeasurment, MaterialFactors materialFactors, CalibrationReadDto sensorCalibration, RecordMeasurementDto writeDto)
    {
        // The calibration's normalized ResultTofNs is passed to both calculations as the sensor
        // offset in nanoseconds.
        double resultMm = type == MeasurementType.Reference
            ? CalculateUltrasonicLengthMmLocalResult(writeDto, materialFactors, sensorCalibration.Normalized.ResultTofNs)
            : CalculateMechanicalElongationLocalResult(referenceMeasurment, writeDto, materialFactors, sensorCalibration.Normalized.ResultTofNs);

        // The same calibration offset converted to millimetres at NormalizeTemp, starting from the
        // calibration's own normalized temperature.
        double sensorOffsetMm = GetSensorCalibrationOffsetMm(materialFactors, sensorCalibration);

        // Trigger X positions are shifted back by the offset in millimetres while Y is kept; for
        // example, a TriggerStart.X of 50.0 with a 1.5 mm offset becomes 48.5. WaveformGraph is
        // left empty.
        NormalizedReadingDto normalizedReadingDto = new()
        {
            OffsetMm = sensorOffsetMm,
            ResultMm = resultMm,
            TemperatureC = NormalizeTemp,
            TriggerStart = new PlotPoint
            {
                X = writeDto.Graph.TriggerStart.X - sensorOffsetMm,
                Y = writeDto.Graph.TriggerStart.Y
            },
            TriggerEnd = new PlotPoint
            {
                X = writeDto.Graph.TriggerEnd.X - sensorOffsetMm,
                Y = writeDto.Graph.TriggerEnd.Y
            },
            Version = "1.0.0",
            WaveformGraph = []
        };

        return normalizedReadingDto;
    }

    /// <summary>
    /// Wraps the raw reading as ReadingDataDto. The graph fields are copied into a new GraphDto,
    /// while Settings is assigned directly from writeDto.
    /// </summary>
    private static ReadingDataDto GetReadingData(RecordMeasurementDto writeDto)
    {
        return new ReadingDataDto
        {
            Graph = new GraphDto
            {
                WaveformGraphBase64 = writeDto.Graph.WaveformGraphBase64,
                TriggerStart = writeDto.Graph.TriggerStart,
                TriggerEnd = writeDto.Graph.TriggerEnd,
                OriginalWaveformDataBase64 = writeDto.Graph.OriginalWaveformDataBase64,
                OverlayFlank = writeDto.Graph.OverlayFlank,
                OverlayStart = writeDto.Graph.OverlayStart,
                OverlayStop = writeDto.Graph.OverlayStop,
                OverlayZeroX = writeDto.Graph.OverlayZeroX,
                OverlayThreshold = writeDto.Graph.OverlayThreshold
            },
            Quality = writeDto.Quality,
            Settings = writeDto.Settings,
            TemperatureC = writeDto.TemperatureC,
            TimeOfFlightNs = writeDto.TimeOfFlightNs
        };
    }

    /// <summary>
    /// Converts the calibration's normalized nanosecond offset into millimetres at NormalizeTemp.
    /// The result is stored as OffsetMm and used to shift the trigger positions.
    /// </summary>
    private static double GetSensorCalibrationOffsetMm(MaterialFactors materialFactors, CalibrationReadDto sensorCalibration)
    {
        return ElneRaMath.CalculateOffsetMm(materialFactors.TempCoef, materialFactors.Velocity, sensorCalibration.Normalized.ResultTofNs, sensorCalibration.Normalized.TemperatureC, NormalizeTemp);
    }

    /// <summary>
    /// Works in two steps. First, the current reading becomes an ultrasonic length normalized to
    /// NormalizeTemp. Then CalculateMechanicalLengthMm relates that length to the reference's
    /// normalized length and temperature through the stress factor, with NormalizeTemp supplied for
    /// both remaining temperature arguments. The null guard repeats the check already made in
    /// ToElongationMeasurementRecord.
    /// </summary>
    private static double CalculateMechanicalElongationLocalResult(MeasurementRecordReadDto? referenceMeasurement, RecordMeasurementDto writeDto, MaterialFactors materialFactors, double sensorOffsetNs)
    {
        ArgumentNullException.ThrowIfNull(referenceMeasurement, nameof(referenceMeasurement));
        
        double tempCoef = materialFactors.TempCoef,
                velocity = materialFactors.Velocity,
                stressFactor = materialFactors.StressFactor;
        double timeOfFlightNs = writeDto.TimeOfFlightNs,
               temperatureC = writeDto.TemperatureC;
        double ultrasonicLengthMm = ElneRaMath.CalculateUltrasonicLengthMm(tempCoef, velocity, sensorOffsetNs, timeOfFlightNs, temperatureC, NormalizeTemp);

        return ElneRaMath.CalculateMechanicalLengthMm(stressFactor, tempCoef, referenceMeasurement.Normalized.ResultMm, referenceMeasurement.Normalized.TemperatureC, ultrasonicLengthMm, NormalizeTemp, NormalizeTemp);
    }

    /// <summary>
    /// Single-step reference calculation: the reading's time of flight and temperature, together
    /// with the sensor offset, give a length normalized to NormalizeTemp.
    /// </summary>
    private static double CalculateUltrasonicLengthMmLocalResult(RecordMeasurementDto writeDto, MaterialFactors materialFactors, double sensorOffsetNs)
    {
        double tempCoef = materialFactors.TempCoef,
                velocity = materialFactors.Velocity;
        double timeOfFlightNs = writeDto.TimeOfFlightNs,
               temperatureC = writeDto.TemperatureC;

        return ElneRaMath.CalculateUltrasonicLengthMm(tempCoef, velocity, sensorOffsetNs, timeOfFlightNs, temperatureC, NormalizeTemp);
    }

    /// <summary>
    /// Maps a material grade to its factors. Gr8_8, Gr10_9 and Gr12_9 currently return identical
    /// values. Any other grade throws ArgumentOutOfRangeException, which reaches callers through
    /// ToBoltReadDto when a bolt is created.
    /// </summary>
    private static MaterialFactors GetMaterialFactors(Material material)
    {
        if (material == Material.Gr8_8)
        {
            return new MaterialFactors
            {
                StressFactor = 0.274d,
                TempCoef = 102.6d,
                Velocity = 5892.8d,
            };
        }
        
        if (material == Material.Gr10_9)
        {
            return new MaterialFactors
            {
                StressFactor = 0.274d,
                TempCoef = 102.6d,
                Velocity = 5892.8d,
            };
        }
        
        if (material == Material.Gr12_9)
        {
            return new MaterialFactors
            {
                StressFactor = 0.274d,
                TempCoef = 102.6d,
                Velocity = 5892.8d,
            };
        }

        throw new ArgumentOutOfRangeException($"Cannot build material factors from {material}");
    }

    #endregion
}
