/*
 * Records write actions made while offline. Each public method builds a read DTO locally from data
 * in the offline resource repository, wraps the request info and the JSON-serialized write and
 * read DTOs in an outbox queue item, adds it to the outbox, and then saves the read DTO through
 * the repository. The caller gets the locally built read DTO back at once. The item is queued
 * before the save, so if the save returns false, FailedToPutInQueue is thrown while the item is
 * already in the outbox.
 */
using System.Text.Json;
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using BRALEREX.ElneRa.Offline.Abstractions;
using BRALEREX.ElneRa.Offline.Exceptions;
using BRALEREX.ElneRa.Offline.Converter;
using BRALEREX.ElneRa.Offline.Http;
using BRALEREX.ElneRa.Offline.LocalId;

namespace BRALEREX.ElneRa.Offline.Queue;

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
    /// Passes through the outbox service's ListQueue as it is returned.
    /// </summary>
    public List<OfflineRequestQueueItem> Queue => _queue.ListQueue;

    public async Task<BoltReadDto?> AssignBolt(RequestInfo info, AssignmentDto writeDto, CancellationToken cancellationToken = default)
    {
        // The bolt key is the second-to-last URL segment: "api/bolts/42/assignment" splits into
        // [..., "42", "assignment"], and ^2 picks "42".
        var key = KeyFromBehind(info.Url, 2);

        var bolt = await _offlineResourceRepository.GetBoltReadDtoAsync(key, cancellationToken);
        var orgId = await _offlineResourceRepository.GetCurrentOrgAsync(cancellationToken);
        var readDto = DtoConverter.ToBoltReadDtoWithAssignment(bolt, orgId, writeDto);
        
        var queueItem = BuildQueueItem(info, writeDto, readDto);

        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken))
            throw new FailedToPutInQueue();

        if (!await _offlineResourceRepository.SaveLocalReadDtoAsync(readDto, cancellationToken))
            throw new FailedToPutInQueue();
        
        return readDto;
    }

    /// <summary>
    /// Splits on "/" and indexes from the end. The index must be between 1 and the segment count,
    /// or an IndexOutOfRangeException is thrown. A trailing slash adds an empty last segment and
    /// shifts the result: "a/b/" gives ["a", "b", ""], so ^2 is "b".
    /// </summary>
    private static string KeyFromBehind(string url, int index)
    {
        var split = url.Split("/");
        return split[^index];
    }

    public async Task<BoltReadDto?> CreateBoltAsync(RequestInfo info, BoltPostDto writeDto, CancellationToken cancellationToken = default)
    {
        // The same local id goes into both the read DTO and the queue item, which links the two
        // records.
        var localId = LocalIdProvider.NewId();
        var orgId = await _offlineResourceRepository.GetCurrentOrgAsync(cancellationToken);
        var readDto = DtoConverter.ToBoltReadDto(writeDto, orgId, localId);

        var queueItem = BuildQueueItem(info, writeDto, readDto, localId);

        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken))
            throw new FailedToPutInQueue();

        if (!await _offlineResourceRepository.SaveLocalReadDtoAsync(readDto, cancellationToken))
            throw new FailedToPutInQueue();

        return readDto;
    }

    public async Task<IElongationMeasurementReadDto> PerformMeasurement(RequestInfo info, ReferenceMeasurementPostDto writeDto, CancellationToken cancellationToken = default)
    {
        
        var localId = LocalIdProvider.NewId();

        // This uses the same URL pattern as AssignBolt. The DTO below takes bolt.Id from the
        // repository record, not this raw segment.
        var boltId = KeyFromBehind(info.Url, 2);
        
        var bolt = await _offlineResourceRepository.GetBoltReadDtoAsync(boltId, cancellationToken);

        var material = await _offlineResourceRepository.GetMaterialAsync(bolt.Material, cancellationToken);
        
        var offset = await _offlineResourceRepository.GetOffsetAsync(writeDto.CalibrationId, cancellationToken);
        
        var readDto = DtoConverter.ToReferenceMeasurementReadDto(
            writeDto,
            boltId: bolt.Id,
            type: DtoConverter.HardwareType(1),
            material: material,
            offset: offset,
            localId);

        var queueItem = BuildQueueItem(info, writeDto, readDto, localId);

        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken))
            throw new FailedToPutInQueue();

        if (!await _offlineResourceRepository.SaveLocalReadDtoAsync(readDto, cancellationToken))
            throw new FailedToPutInQueue();

        return readDto;
    }
    
    public async Task<IElongationMeasurementReadDto> PerformMeasurement(RequestInfo info, StandardMeasurementPostDto writeDto, CancellationToken cancellationToken = default)
    {
        
        var localId = LocalIdProvider.NewId();

        var boltId = KeyFromBehind(info.Url, 2);
        
        var bolt = await _offlineResourceRepository.GetBoltReadDtoAsync(boltId, cancellationToken);

        var material = await _offlineResourceRepository.GetMaterialAsync(bolt.Material, cancellationToken);
        
        var offset = await _offlineResourceRepository.GetOffsetAsync(writeDto.CalibrationId, cancellationToken);
        // Unlike the reference overload, a standard measurement also needs the bolt's stored
        // reference measurement, looked up by bolt.Id and passed as referenceProtocol.
        var refMeasurement =
            await _offlineResourceRepository.GetReferenceMeasurementAsync(bolt.Id, cancellationToken);
        
        var readDto = DtoConverter.ToElongationMeasurementReadDto(
            writeDto,
            referenceProtocol: refMeasurement,
            boltId: bolt.Id,
            DtoConverter.HardwareType(1),
            material: material,
            offset: offset,
            localId);

        var queueItem = BuildQueueItem(info, writeDto, readDto, localId);

        if (!await _queue.AddToQueueAsync(queueItem, cancellationToken))
            throw new FailedToPutInQueue();

        if (!await _offlineResourceRepository.SaveLocalReadDtoAsync(readDto, cancellationToken))
            throw new FailedToPutInQueue();

        return readDto;
    }

    /// <summary>
    /// Each item gets a fresh version-7 GUID as RequestId, starts unresolved, and is stamped with
    /// the local time including its offset. Assignments pass no localId, so LocalId stays null for
    /// them. Both DTOs are serialized with default JsonSerializer options.
    /// </summary>
    private static OfflineRequestQueueItem BuildQueueItem<TWrite, TRead>(RequestInfo info, TWrite writeDto, TRead readDto, string? localId = null)
        => new()
        {
            LocalId = localId,
            User = info.User,
            Url = info.Url,
            Method = info.Method,
            RequestId = Guid.CreateVersion7().ToString(),
            WriteDto = JsonSerializer.Serialize(writeDto),
            ReadDto = JsonSerializer.Serialize(readDto),
            Resolved = false,
            QueueTime = DateTimeOffset.Now
        };
}
