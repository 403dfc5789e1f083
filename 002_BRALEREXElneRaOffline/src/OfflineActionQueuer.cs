using System.Text.Json;
using BRALEREX.ElneRa.Http;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Offline.Abstractions;
using BRALEREX.ElneRa.Offline.Converter;
using BRALEREX.ElneRa.Offline.Exceptions;
using BRALEREX.ElneRa.Offline.Helpers;
using BRALEREX.ElneRa.Offline.Http;
using BRALEREX.ElneRa.Offline.LocalId;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.Offline.WorkFile;
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

/// <summary>
/// Applies each offline change to the local store and queues it for later sending. Every public
/// operation queues first and saves locally second, so a failed queue leaves the local store
/// untouched.
/// </summary>
public class OfflineActionQueuer
{
    private readonly IOfflineResourceRepository _offlineResourceRepository;
    private readonly IOutboxService _queue;
    public OfflineActionQueuer(IOfflineResourceRepository offlineResourceRepository, IOutboxService queue)
    {
        _offlineResourceRepository = offlineResourceRepository;
        _queue = queue;

    }

    /// <summary>
    /// Exposes the outbox's current list as is; each read goes back to the queue service.
    /// </summary>
    public List<OfflineRequestQueueItem> Queue
    {
        get
        {
            return _queue.ListQueue;
        }
    }
    /* --------------------- Tag POSTS -----------------------*/

    /// <summary>
    /// Registers a new bolt offline, adding it to the queue to register on server and adding it to the local database
    /// </summary>
    /// <param name="writeDto">The <c>BoltRegisterDto</c> for the bolt to create.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally created <see cref="BoltReadDto"/>.</returns>
    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<BoltReadDto> RegisterBoltV2Async(RequestInfo info, BoltRegisterDto writeDto, CancellationToken cancellationToken = default)
    {
        // The local id is generated before the read DTO is built so that the queued item and the
        // locally saved bolt carry the same id.
        string localGuid = LocalIdProvider.NewId();
        string org = await _offlineResourceRepository.GetCurrentOrgAsync(cancellationToken).ConfigureAwait(false);
        BoltReadDto boltReadDto = writeDto.ToBoltReadDto(org, info.User, localGuid);

        OfflineRequestQueueItem queueItem = BuildBoltQueueItem(info, writeDto, boltReadDto, ActionEnum.BoltRegistration, null, localGuid);

        // Queueing comes before the local save: if queueing fails nothing is written locally and
        // the caller gets FailedToPutInQueue.
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        // A failed local save after a successful enqueue also throws, but the queued item is
        // already in the outbox and is not removed here.
        if (!await _offlineResourceRepository.SaveLocalBoltReadDtoAsync(boltReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return boltReadDto;
    }

    /// <summary>
    /// Unassigns a bolt offline, adding it to the queue to unassign on server and marking the bolt as unassigned in the local database
    /// </summary>
    /// <param name="boltId">The identifier of the bolt to unassign.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally updated <see cref="BoltReadDto"/>.</returns>

    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<BoltReadDto> UnassignBoltV2Async(RequestInfo info, string boltId, CancellationToken cancellationToken = default)
    {
        BoltReadDto existingBolt = await _offlineResourceRepository.GetBoltReadDtoAsync(boltId, cancellationToken).ConfigureAwait(false);
        // The organisation is fetched but its result is not used in this method.
        await _offlineResourceRepository.GetCurrentOrgAsync(cancellationToken).ConfigureAwait(false);
        BoltReadDto boltReadDto = existingBolt.ToBoltReadDtoWithUnassigned();
        // An empty BoltUnassignmentPayload is the write payload; the bolt id travels as the entity id and
        // there is no local id because nothing new is created.
        OfflineRequestQueueItem queueItem = BuildBoltQueueItem(info, new BoltUnassignmentPayload(), boltReadDto, ActionEnum.BoltUnassignment, boltId, null);

        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        if (!await _offlineResourceRepository.SaveLocalBoltReadDtoAsync(boltReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return boltReadDto;
    }


    ///<summary>
    ///Replaces the bolts current tag with a new tag offline, adding it to the queue to update on server and updating the local database
    /// </summary>
    /// <param name="writeDto">The <c>ReplaceTagDto</c> holding the new tag.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally updated <see cref="BoltReadDto"/>.</returns>
    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<BoltReadDto> ReplaceBoltTagV2Async(RequestInfo info, string boltId, ReplaceTagDto writeDto, CancellationToken cancellationToken = default)
    {
        BoltReadDto existingBolt = await _offlineResourceRepository.GetBoltReadDtoAsync(boltId, cancellationToken).ConfigureAwait(false);

        // The stored bolt is looked up by id first; the replacement DTO is derived from it rather
        // than from the caller's data.
        BoltReadDto boltReadDto = existingBolt.ToBoltReadDtoWithTagReplacement(writeDto);
        OfflineRequestQueueItem queueItem = BuildBoltQueueItem(info, writeDto, boltReadDto, ActionEnum.BoltTagReplacement, boltId, null);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        if (!await _offlineResourceRepository.SaveLocalBoltReadDtoAsync(boltReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return boltReadDto;
    }

    /// <summary>
    /// Replaces the tag on an already-identified bolt, calibration rod, or sensor with a new tag offline.
    /// Queues the appropriate online work-file action and updates the local database so the change is
    /// visible immediately without connectivity.
    /// </summary>
    public async Task<TaggedHardwareLookupByTagReadDto> ReplaceTaggedHardwareByTagV2Async(
        RequestInfo info,
        TaggedHardwareLookupByTagReadDto existingHardware,
        ReplaceTagDto writeDto,
        CancellationToken cancellationToken = default)
    {
        // Item is cast by Kind below, so Kind and the runtime type of Item must agree or the cast
        // throws InvalidCastException.
        ArgumentNullException.ThrowIfNull(existingHardware);

        // Any kind other than the three handled ones throws ArgumentOutOfRangeException instead of
        // queueing anything.
        return existingHardware.Kind switch
        {
            TaggedHardwareKind.Bolt =>
                await ReplaceBoltTagByLookupAsync(info, (BoltReadDto)existingHardware.Item!, writeDto, cancellationToken).ConfigureAwait(false),
            TaggedHardwareKind.CalibrationRod =>
                await ReplaceCalibrationRodTagByLookupAsync(info, (CalibrationRodReadDto)existingHardware.Item!, writeDto, cancellationToken).ConfigureAwait(false),
            TaggedHardwareKind.Sensor =>
                await ReplaceSensorTagByLookupAsync(info, (SensorReadDto)existingHardware.Item!, writeDto, cancellationToken).ConfigureAwait(false),
            _ => throw new ArgumentOutOfRangeException(nameof(existingHardware), existingHardware.Kind, null)
        };
    }

    /// <summary>
    /// The caller has already resolved the bolt, so no repository lookup is made; the entity id is
    /// taken from the updated DTO.
    /// </summary>
    private async Task<TaggedHardwareLookupByTagReadDto> ReplaceBoltTagByLookupAsync(
        RequestInfo info,
        BoltReadDto existingBolt,
        ReplaceTagDto writeDto,
        CancellationToken cancellationToken)
    {
        BoltReadDto boltReadDto = existingBolt.ToBoltReadDtoWithTagReplacement(writeDto);
        OfflineRequestQueueItem queueItem = BuildBoltQueueItem(info, writeDto, boltReadDto, ActionEnum.BoltTagReplacement, boltReadDto.Id, null);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        if (!await _offlineResourceRepository.SaveLocalBoltReadDtoAsync(boltReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        return new TaggedHardwareLookupByTagReadDto
        {
            Kind = TaggedHardwareKind.Bolt,
            Item = boltReadDto
        };
    }

    private async Task<TaggedHardwareLookupByTagReadDto> ReplaceCalibrationRodTagByLookupAsync(
        RequestInfo info,
        CalibrationRodReadDto existingRod,
        ReplaceTagDto writeDto,
        CancellationToken cancellationToken)
    {
        CalibrationRodReadDto rodReadDto = existingRod.ToCalibrationRodReadDtoWithTagReplacement(writeDto);
        OfflineRequestQueueItem queueItem = BuildCalibrationRodQueueItem(info, writeDto, rodReadDto, ActionEnum.CalibrationRodTagReplacement, rodReadDto.Id, null);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        if (!await _offlineResourceRepository.SaveLocalCalibrationRodReadDtoAsync(rodReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        return new TaggedHardwareLookupByTagReadDto
        {
            Kind = TaggedHardwareKind.CalibrationRod,
            Item = rodReadDto
        };
    }

    private async Task<TaggedHardwareLookupByTagReadDto> ReplaceSensorTagByLookupAsync(
        RequestInfo info,
        SensorReadDto existingSensor,
        ReplaceTagDto writeDto,
        CancellationToken cancellationToken)
    {
        SensorReadDto sensorReadDto = existingSensor.ToSensorReadDtoWithTagReplacement(writeDto);
        // Sensors have no measurement history to trim, so the generic builder is used directly.
        OfflineRequestQueueItem queueItem = BuildQueueItem(
            info,
            writeDto,
            sensorReadDto,
            ActionEnum.SensorTagReplacement,
            sensorReadDto.Id,
            null);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        if (!await _offlineResourceRepository.SaveLocalSensorReadDtoAsync(sensorReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }

        return new TaggedHardwareLookupByTagReadDto
        {
            Kind = TaggedHardwareKind.Sensor,
            Item = sensorReadDto
        };
    }


    /* --------------------- Measurement POSTS -----------------------*/

    ///<summary>
    ///Registers a new reference measurement to a bolt against a provided calibration, adding it to the queue to register on server and updating the local database
    /// </summary>
    /// <param name="writeDto">The <c>RecordMeasurementDto</c> for the Measurement to create.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally updated <see cref="BoltReadDto"/>.</returns>
    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<BoltReadDto> RecordReferenceBoltMeasurementV2Async(RequestInfo info, string boltId, RecordMeasurementDto writeDto, CancellationToken cancellationToken = default)
    {
        // The new local id becomes the id of the measurement record, which lets the queue builder
        // keep only that record in the queued read DTO.
        string localGuid = LocalIdProvider.NewId();

        CalibrationReadDto sensorCalibration = await _offlineResourceRepository.GetCalibrationAsync(writeDto.CalibrationId, cancellationToken).ConfigureAwait(false);
        BoltReadDto existingBolt = await _offlineResourceRepository.GetBoltReadDtoAsync(boltId, cancellationToken).ConfigureAwait(false);
        // The bolt's original creator, not the current user, is passed through as the creator.
        BoltReadDto boltReadDto = existingBolt.ToBoltReadDtoWithReferenceMeasurement(writeDto, sensorCalibration, existingBolt.CreatedBy, localGuid);

        OfflineRequestQueueItem queueItem = BuildBoltQueueItem(info, writeDto, boltReadDto, ActionEnum.BoltReferenceMeasurement, boltId, localGuid);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        if (!await _offlineResourceRepository.SaveLocalBoltReadDtoAsync(boltReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return boltReadDto;
    }

    ///<summary>
    ///Registers a new elongation measurement to a bolt against a provided calibration, adding it to the queue to register on server and updating the local database
    /// </summary>
    /// <param name="writeDto">The <c>RecordMeasurementDto</c> for the Measurement to create.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally updated <see cref="BoltReadDto"/>.</returns>
    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<BoltReadDto> RecordElongationBoltMeasurementV2Async(RequestInfo info, string boltId, RecordMeasurementDto writeDto, CancellationToken cancellationToken = default)
    {
        string localGuid = LocalIdProvider.NewId();

        // Both lookups finish before anything is queued, so a missing calibration or bolt stops
        // the operation before the outbox changes.
        CalibrationReadDto sensorCalibration = await _offlineResourceRepository.GetCalibrationAsync(writeDto.CalibrationId, cancellationToken).ConfigureAwait(false);
        BoltReadDto existingBolt = await _offlineResourceRepository.GetBoltReadDtoAsync(boltId, cancellationToken).ConfigureAwait(false);
        BoltReadDto boltReadDto = existingBolt.ToBoltReadDtoWithElongationMeasurement(writeDto, sensorCalibration, existingBolt.CreatedBy, localGuid);

        OfflineRequestQueueItem queueItem = BuildBoltQueueItem(info, writeDto, boltReadDto, ActionEnum.BoltElongationMeasurement, boltId, localGuid);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        if (!await _offlineResourceRepository.SaveLocalBoltReadDtoAsync(boltReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return boltReadDto;
    }
    ///<summary>
    ///Assigns a bolt to a bolt connection offline, adding to the queue to update on server and updating the local database
    /// </summary>
    /// <param name="writeDto">The <c>AssignDto</c> for the bolt connection to assign.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally updated <see cref="BoltReadDto"/>.</returns>
    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<BoltReadDto> AssignBoltToBoltConnectionV2Async(RequestInfo info, string boltId, AssignDto writeDto, CancellationToken cancellationToken = default)
    {
        BoltReadDto existingBolt = await _offlineResourceRepository.GetBoltReadDtoAsync(boltId, cancellationToken).ConfigureAwait(false);
        string org = await _offlineResourceRepository.GetCurrentOrgAsync(cancellationToken).ConfigureAwait(false);
        // The current organisation is passed in so the local assignment reflects the tenant active
        // at the time of the change.
        BoltReadDto boltReadDto = existingBolt.ToBoltReadDtoWithAssignment(writeDto, org);
        OfflineRequestQueueItem queueItem = BuildBoltQueueItem(info, writeDto, boltReadDto, ActionEnum.BoltAssignment, boltId, null);

        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        if (!await _offlineResourceRepository.SaveLocalBoltReadDtoAsync(boltReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return boltReadDto;
    }
        /* --------------------- Calibration Rod POSTS -----------------------*/
    ///<summary>
    ///Registers a new reference measurement to a calibration rod against a provided calibration, adding it to the queue to register on server and updating the local database
    /// </summary>
    /// <param name="writeDto">The <c>RecordMeasurementDto</c> for the Measurement to create.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally updated <see cref="CalibrationRodReadDto"/>.</returns>
    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<CalibrationRodReadDto> RecordCalibrationRodReferenceMeasurementV2Async(RequestInfo info, string rodId, RecordMeasurementDto writeDto, CancellationToken cancellationToken = default)
    {
        string localGuid = LocalIdProvider.NewId();
        CalibrationRodReadDto existingRod = await _offlineResourceRepository.GetCalibrationRodAsync(rodId, cancellationToken).ConfigureAwait(false);
        CalibrationReadDto sensorCalibration = await _offlineResourceRepository.GetCalibrationAsync(writeDto.CalibrationId, cancellationToken).ConfigureAwait(false);
        CalibrationRodReadDto rodReadDto = existingRod.ToCalibrationRodReadDtoWithReferenceMeasurement(writeDto, sensorCalibration, existingRod.CreatedBy, localGuid);

        OfflineRequestQueueItem queueItem = BuildCalibrationRodQueueItem(info, writeDto, rodReadDto, ActionEnum.CalibrationRodReferenceMeasurement, rodId, localGuid);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        if (!await _offlineResourceRepository.SaveLocalCalibrationRodReadDtoAsync(rodReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return rodReadDto;
    }


    /* --------------------- Calibration POSTS -----------------------*/


    ///<summary>
    ///Registers a new calibration measurement to a calibration rod, adding it to the queue to register on server and updating the local database
    /// </summary>
    /// <param name="writeDto">The <c>RecordCalibrationDto</c> for the calibration to create.</param>
    /// <param name="cancellationToken">Cancellation token to abort the request.</param>
    /// <returns>The locally created <see cref="CalibrationReadDto"/>.</returns>
    /// <remarks>
    /// Note: Will throw <c>FailedToPutInQueue</c>the exception is thrown, back off as we don't want to risk leaving a out of sync state.
    /// </remarks>
    public async Task<CalibrationReadDto> RecordCalibrationV2Async(RequestInfo info, RecordCalibrationDto writeDto, CancellationToken cancellationToken = default)
    {
        string localGuid = LocalIdProvider.NewId();
        string organization = await _offlineResourceRepository.GetCurrentOrgAsync(cancellationToken).ConfigureAwait(false);
        CalibrationRodReadDto existingRod = await _offlineResourceRepository.GetCalibrationRodAsync(writeDto.CalibrationRodId, cancellationToken).ConfigureAwait(false);
        // The calibration is built from the rod's material factors and active reference
        // measurement as stored locally now; later local changes to the rod do not update it.
        CalibrationReadDto calibrationReadDto = writeDto.ToCalibrationReadDto(existingRod.MaterialFactors, existingRod.ActiveReferenceMeasurement, organization, info.User, localGuid);

        // Calibrations have no measurement history to trim, so the generic builder is used; the
        // entity id is null because the calibration is new.
        OfflineRequestQueueItem queueItem = BuildQueueItem(info, writeDto, calibrationReadDto, ActionEnum.SensorCalibration, null, localGuid);
        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        if (!await _offlineResourceRepository.SaveLocalCalibrationReadDtoAsync(calibrationReadDto, cancellationToken).ConfigureAwait(false))
        {
            throw new FailedToPutInQueue();
        }
        return calibrationReadDto;
    }

    /// <summary>
    /// The read DTO is trimmed only while it is serialised; the finally block puts the full history
    /// back even if serialisation throws, so the caller's object (later saved locally) is
    /// unchanged.
    /// </summary>
    private static OfflineRequestQueueItem BuildBoltQueueItem<TWrite>(
        RequestInfo info,
        TWrite writeDto,
        BoltReadDto readDto,
        ActionEnum action,
        string? entityId,
        string? localId)
    {
        ICollection<MeasurementRecordReadDto>? fullHistory = readDto.MeasurementHistory;
        // Only include the measurement record this operation created.
        try
        {
            // When localId is null, for example on tag replacement or assignment, the queued
            // history is empty rather than full.
            readDto.MeasurementHistory = FilterHistoryToLocalId(fullHistory, localId);
            return BuildQueueItem(info, writeDto, readDto, action, entityId, localId);
        }
        finally
        {
            readDto.MeasurementHistory = fullHistory;
        }
    }

    private static OfflineRequestQueueItem BuildCalibrationRodQueueItem<TWrite>(
        RequestInfo info,
        TWrite writeDto,
        CalibrationRodReadDto readDto,
        ActionEnum action,
        string? entityId,
        string? localId)
    {
        // The same trim-and-restore as for bolts: the queued copy holds only this operation's
        // record and the local copy keeps the full history.
        ICollection<MeasurementRecordReadDto>? fullHistory = readDto.MeasurementHistory;
        try
        {
            readDto.MeasurementHistory = FilterHistoryToLocalId(fullHistory, localId);
            return BuildQueueItem(info, writeDto, readDto, action, entityId, localId);
        }
        finally
        {
            readDto.MeasurementHistory = fullHistory;
        }
    }

    /// <summary>
    /// Always returns a new list, never null. An empty list comes back when either input is null or
    /// no record matches.
    /// </summary>
    private static List<MeasurementRecordReadDto> FilterHistoryToLocalId(
        ICollection<MeasurementRecordReadDto>? fullHistory,
        string? localId)
    {
        List<MeasurementRecordReadDto> filteredHistory = new();
        if (fullHistory is null || localId is null)
        {
            return filteredHistory;
        }

        foreach (MeasurementRecordReadDto record in fullHistory)
        {
            // Null entries in the history are skipped rather than throwing. Every record with a
            // matching id is kept, duplicates included.
            if (record?.Id == localId) filteredHistory.Add(record);
        }
        return filteredHistory;
    }

    /// <summary>
    /// Builds an outbox item for an offline operation, stamping the request info, a new request id
    /// and the serialized write and read DTOs.
    /// </summary>
    private static OfflineRequestQueueItem BuildQueueItem<TWrite, TRead>(
        RequestInfo info,
        TWrite writeDto,
        TRead readDto,
        ActionEnum action,
        string? entityId,
        string? localId)
    {
        // Every item gets a fresh time-ordered request id, so queueing the same operation twice
        // yields two distinct items.
        return new OfflineRequestQueueItem()
        {
            LocalId = localId,
            Action = WorkFileActionNames.ToWireString(action),
            EntityId = entityId,
            User = info.User,
            Url = info.Url,
            Method = info.Method,
            RequestId = GuidVersion7.Create().ToString(),
            WriteDto = JsonSerializer.Serialize(writeDto),
            ReadDto = JsonSerializer.Serialize(readDto),
            Resolved = false,
            QueueTime = DateTimeOffset.Now
        };
    }
}
