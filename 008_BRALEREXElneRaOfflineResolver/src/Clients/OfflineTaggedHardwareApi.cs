/*
 * Serves the tagged-hardware API interface while offline, in three ways. Reads are answered from
 * local OfflineDatabaseCollection stores and passed, usually with an identifier, through the
 * shared OfflineApiResponse wrapper. A few writes are queued: each checks its body, gets the HTTP
 * method and URL of the matching online TaggedHardwareApi call, wraps them with the first stored
 * user's id in a RequestInfo, and hands that to OfflineActionQueuer. All other members throw the
 * not-supported exception that the wrapper builds. Obsolete-member warnings (CS0618) are silenced
 * for the whole class and restored after it.
 */
#pragma warning disable CS0618
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Http;
using BRALEREX.ElneRa.OfflineResolver.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using System.Net;
using System.Net.Http;

namespace BRALEREX.ElneRa.OfflineResolver.Clients;
/// <summary>
/// Holds no cache of its own, so every read goes back to the offline collections. The only mutable
/// state besides the injected queuer is the OnException event, which the Response wrapper reaches
/// through a delegate.
/// </summary>
public class OfflineTaggedHardwareApi : ITaggedHardwareApi
{
    /// <summary>
    /// Takes every supported write (register, assign, unassign, measurements, calibration, tag
    /// replacement) and returns the DTO that the caller gets back in place of a server response.
    /// </summary>
    private readonly OfflineActionQueuer _offlineActionQueuer;
    /// <summary>
    /// Keeps the status array passed to the constructor. The same array instance is also given to
    /// Response when it is built.
    /// </summary>
    private HttpStatusCode[] _allowedStatuses { get; set; }
    /// <summary>
    /// Built once in the constructor and shared by every read and every unsupported member. It
    /// carries the localized tagged-hardware label, the allowed statuses and a way to reach
    /// OnException.
    /// </summary>
    private readonly OfflineApiResponse Response;

    /// <summary>
    /// Builds the request metadata stored with a queued action. The user id comes from the first
    /// GlobalUserReadDto in the offline database. If that collection has no entry, User becomes an
    /// empty string rather than null, so RequestInfo.User is never null here.
    /// </summary>
    private async Task<RequestInfo> GetRequestInfo(HttpMethod method, Uri url)
    {
        GlobalUserReadDto? user = await OfflineDatabaseCollection<GlobalUserReadDto>.GetFirstAsync().ConfigureAwait(false);
        return new RequestInfo
        {
            Method = method,
            Url = url.ToString(),
            User = user?.Id ?? string.Empty,
        };
    }

    /// <summary>
    /// Both arguments are stored as given, with no null checks. Response must be created here
    /// because it needs allowedStatuses and the event accessor.
    /// </summary>
    public OfflineTaggedHardwareApi(OfflineActionQueuer offlineActionQueuer, HttpStatusCode[] allowedStatuses)
    {
        _offlineActionQueuer = offlineActionQueuer;
        this._allowedStatuses = allowedStatuses;
        // The lambda reads OnException each time it is invoked, not once now. Handlers subscribed
        // after construction are therefore still seen by Response.
        Response = new OfflineApiResponse(Strings.offline_api_tagged_hardware, allowedStatuses, () => OnException);
    }

    /// <summary>
    /// Raised through the Response wrapper with the exception, a status code, the content and the
    /// method name, which mirrors the shape of an online failure report.
    /// </summary>
    public event Action<(Exception ex, HttpStatusCode statusCode, string content, string method)> OnException;

    /// <summary>
    /// Looks the bolt up by Id alone. Of the options, only includeMeasurements changes the result:
    /// tenantId, includeArchived and generateWaveForm are not used. The lookup and the measurement
    /// stripping run as one task, and Response gets boltId as its identifier.
    /// </summary>
    public Task<BoltReadDto> GetBoltV2Async(string boltId, string tenantId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, CancellationToken cancellationToken = default)
        => Response.Wrap(
            ApplyMeasurementIncludeOptionAsync(
                OfflineDatabaseCollection<BoltReadDto>.GetOneAsync(x => x.Id == boltId),
                includeMeasurements),
            boltId);

    /// <summary>
    /// Like every member below that throws, the exception comes from Response. It is thrown when
    /// the method is called, not stored in a returned Task.
    /// </summary>
    public Task<BoltReadDto> EraseBoltV2Async(string boltId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> GetBoltByTagV2Async(string tagId, string tenantId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> GetBoltGlobalV2Async(string boltId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> GetBoltByTagGlobalV2Async(string tagId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Matches bolts whose Assignment.BoltConnection equals the given id. The sorting, range, date
    /// and paging arguments are not applied: the whole matching set goes to WrapToBoltReadPage,
    /// with boltConnectionId as the identifier.
    /// </summary>
    public Task<BoltReadDtoPageDto> GetBoltsOfBoltConnectionV2Async(string boltConnectionId, string tenantId, string? sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        => Response.WrapToBoltReadPage<ICollection<BoltReadDto>>(
            ApplyMeasurementIncludeOptionAsync(OfflineDatabaseCollection<BoltReadDto>.FindAsync(x => x.Assignment.BoltConnection == boltConnectionId), includeMeasurements),
            boltConnectionId);

    /// <summary>
    /// Treats a bolt as unassigned only when its Assignment is null. No identifier is given to the
    /// page wrapper, so null is passed, and the filter and paging arguments are not used.
    /// </summary>
    public Task<BoltReadDtoPageDto> GetUnassignedBoltsV2Async(string tenantId, string? sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
       => Response.WrapToBoltReadPage<ICollection<BoltReadDto>>(
            ApplyMeasurementIncludeOptionAsync(OfflineDatabaseCollection<BoltReadDto>.FindAsync(x => x.Assignment == null), includeMeasurements),
            null);

    /// <summary>
    /// Awaits the single-bolt lookup and then applies the same rule as the synchronous overload
    /// below. A null bolt is passed through unchanged.
    /// </summary>
    private static async Task<BoltReadDto?> ApplyMeasurementIncludeOptionAsync(Task<BoltReadDto?> boltTask, bool? includeMeasurements)
        => ApplyMeasurementIncludeOption(await boltTask.ConfigureAwait(false), includeMeasurements);

    /// <summary>
    /// Collection form of the measurement rule. The collection that was read is returned itself,
    /// with its items changed in place, and a null collection comes back as null.
    /// </summary>
    private static async Task<ICollection<BoltReadDto>?> ApplyMeasurementIncludeOptionAsync(Task<ICollection<BoltReadDto>?> boltsTask, bool? includeMeasurements)
    {
        var bolts = await boltsTask.ConfigureAwait(false);
        // Only an explicit false does anything here. For null or true, the loop is skipped and the
        // bolts keep all their measurement data.
        if (includeMeasurements == false)
        {
            // The empty collection expression stands in for a null result, so a missing collection
            // loops zero times instead of failing.
            foreach (var bolt in bolts ?? [])
            {
                ApplyMeasurementIncludeOption(bolt, includeMeasurements);
            }
        }

        return bolts;
    }

    /// <summary>
    /// Clears the measurement data from one bolt only when includeMeasurements is exactly false.
    /// With null (the default) or true, or when the bolt is null, the bolt is returned untouched.
    /// For example, includeMeasurements = null keeps MeasurementHistory as stored, while false
    /// empties it.
    /// </summary>
    private static BoltReadDto? ApplyMeasurementIncludeOption(BoltReadDto? bolt, bool? includeMeasurements)
    {
        if (includeMeasurements != false || bolt is null)
        {
            return bolt;
        }

        // Changes the object that the database read returned, not a copy made here.
        bolt.ActiveReferenceMeasurement = null;
        bolt.LatestElongationMeasurement = null;
        // The history is set to an empty collection rather than null, so callers can still
        // enumerate it after stripping.
        bolt.MeasurementHistory = [];
        return bolt;
    }

    /// <summary>
    /// The null check runs first, so a missing body fails before any URL work or user lookup. The
    /// queuer, not the database, supplies the returned bolt.
    /// </summary>
    public async Task<BoltReadDto> RegisterBoltV2Async(string tenantId, BoltRegisterDto body = null!, CancellationToken cancellationToken = default)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        // Passes an expression of the same call on the online TaggedHardwareApi, a factory that
        // builds that client over an HttpClient, and HttpContext.Instance.BaseUrl. The helper
        // returns the HTTP method and URL used for the queued request.
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.RegisterBoltV2Async(tenantId, body, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);


        // GetRequestInfo is awaited inside the argument list, so the stored-user lookup happens
        // after the method and URL are known and before the queuer is called.
        return await _offlineActionQueuer.RegisterBoltV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), body, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Bulk lookup by ids is not offered offline. Callers must fetch bolts one at a time with
    /// GetBoltV2Async.
    /// </summary>
    public Task<ICollection<BoltReadDto>> GetBoltsByIdsV2Async(string tenantId, bool? includeArchived = null, IEnumerable<string> ids = null!, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// There is no request body, so there is no null check. Only boltId and the RequestInfo reach
    /// the queuer; tenantId is used only in the online call expression that produces the URL.
    /// </summary>
    public async Task<BoltReadDto> UnassignBoltV2Async(string boltId, string tenantId, CancellationToken cancellationToken = default)
    {
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.UnassignBoltV2Async(boltId, tenantId, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);


        // The queuer returns the bolt as it stands after the queued unassignment.
        return await _offlineActionQueuer.UnassignBoltV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), boltId, cancellationToken).ConfigureAwait(false);
    }

    public Task<BoltReadDto> SetActiveReferenceMeasurementOnBoltV2Async(string boltId, string measurementId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> RecordManualBoltMeasurementV2Async(string boltId, string tenantId, RecordManualMeasurementDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> RestoreBoltV2Async(string boltId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> ReplaceBoltTagV2Async(string boltId, string tenantId, ReplaceTagDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> InvalidateBoltTagV2Async(string boltId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Same queuing pattern as registration. boltId travels separately from the body, so the queuer
    /// knows which bolt the reference measurement belongs to.
    /// </summary>
    public async Task<BoltReadDto> RecordReferenceBoltMeasurementV2Async(string boltId, string tenantId, RecordMeasurementDto body = null!, CancellationToken cancellationToken = default)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.RecordReferenceBoltMeasurementV2Async(boltId, tenantId, body, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);


        return await _offlineActionQueuer.RecordReferenceBoltMeasurementV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), boltId, body, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Elongation measurements follow the same path as reference measurements, but the online call
    /// expression differs, so the method and URL derived for them differ too.
    /// </summary>
    public async Task<BoltReadDto> RecordElongationBoltMeasurementV2Async(string boltId, string tenantId, RecordMeasurementDto body = null!, CancellationToken cancellationToken = default)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.RecordElongationBoltMeasurementV2Async(boltId, tenantId, body, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);


        return await _offlineActionQueuer.RecordElongationBoltMeasurementV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), boltId, body, cancellationToken).ConfigureAwait(false);
    }

    public Task<BoltReadDto> ChangePhysicalPropertiesOnBoltV2Async(string boltId, string tenantId, BoltChangePhysicalPropertiesDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// The AssignDto body and boltId both go to the queuer. tenantId shapes only the derived URL.
    /// </summary>
    public async Task<BoltReadDto> AssignBoltToBoltConnectionV2Async(string boltId, string tenantId, AssignDto body = null!, CancellationToken cancellationToken = default)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.AssignBoltToBoltConnectionV2Async(boltId, tenantId, body, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);


        return await _offlineActionQueuer.AssignBoltToBoltConnectionV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), boltId, body, cancellationToken).ConfigureAwait(false);
    }

    public Task<BoltReadDto> ArchiveBoltV2Async(string boltId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Finds the calibration by Id only; tenantId does not filter. The id is given to Response as
    /// the identifier for the result.
    /// </summary>
    public Task<CalibrationReadDto> GetCalibrationV2Async(string calibrationId, string tenantId, CancellationToken cancellationToken = default)
        => Response.Wrap(
            OfflineDatabaseCollection<CalibrationReadDto>.GetOneAsync(x => x.Id == calibrationId),
            calibrationId);

    public Task<ICollection<CalibrationReadDto>> GetCalibrationByIdsV2Async(string tenantId, IEnumerable<string> calibrationIds = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<CalibrationWithRelatedHardwareReadDtoPageDto> GetCalibrationsV2Async(string tenantId, int? skip = null, int? take = null, string? deviceId = null, string? sensorId = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Returns at most one calibration per sensor of the device. deviceId is passed to Response as
    /// the identifier.
    /// </summary>
    public Task<ICollection<CalibrationReadDto>> GetNewestCalibrationOfDeviceV2Async(string deviceId, string tenantId, CancellationToken cancellationToken = default)
        => Response.Wrap(
            GetNewestCalibrationPerSensorAsync(deviceId, tenantId),
            deviceId);

    /// <summary>
    /// Unlike the by-id lookups, this one also filters on TenantId. GetOneAsync is given MeasuredAt
    /// as its ordering key and true as its flag to choose among several matches, and Response
    /// receives sensorId rather than deviceId.
    /// </summary>
    public Task<CalibrationReadDto> GetNewestCalibrationOfDeviceAndSensorV2Async(string deviceId, string sensorId, string tenantId, CancellationToken cancellationToken = default)
        => Response.Wrap(
            OfflineDatabaseCollection<CalibrationReadDto>.GetOneAsync(
                x => x.DeviceId == deviceId && x.SensorId == sensorId && x.TenantId == tenantId,
                x => x.MeasuredAt,
                true),
            sensorId);

    /// <summary>
    /// Loads every calibration for the device and tenant, groups them by SensorId, and keeps the
    /// one with the latest MeasuredAt in each group. For example, sensor A measured at 10:00 and
    /// 12:00 and sensor B at 11:00 give [A@12:00, B@11:00]. Groups appear in the order their first
    /// item was read. With equal MeasuredAt values, the stable descending sort keeps the one read
    /// first.
    /// </summary>
    private static async Task<ICollection<CalibrationReadDto>> GetNewestCalibrationPerSensorAsync(string deviceId, string tenantId)
        => (await OfflineDatabaseCollection<CalibrationReadDto>.FindAsync(
            x => x.DeviceId == deviceId && x.TenantId == tenantId).ConfigureAwait(false))
            .GroupBy(x => x.SensorId)
            .Select(g => g.OrderByDescending(c => c.MeasuredAt).First())
            .ToList();

    /// <summary>
    /// Calibrations are queued with only the body and request info, since there is no path id. The
    /// body check comes before the URL work, as in the other queued writes.
    /// </summary>
    public async Task<CalibrationReadDto> RecordCalibrationV2Async(string tenantId, RecordCalibrationDto body = null!, CancellationToken cancellationToken = default)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.RecordCalibrationV2Async(tenantId, body, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);


        return await _offlineActionQueuer.RecordCalibrationV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), body, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// No calibration-rod read by id or tag is offered offline. Rods can only be listed through
    /// GetAllCalibrationRodsV2Async or found through the tag lookup.
    /// </summary>
    public Task<CalibrationRodReadDto> GetCalibrationRodV2Async(string rodId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<CalibrationRodReadDto> EraseCalibrationRodV2Async(string rodId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<CalibrationRodReadDto> GetCalibrationRodByTagV2Async(string tag, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<CalibrationRodReadDto> RegisterCalibrationRodV2Async(string tenantId, RegisterCalibrationRodDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<ICollection<CalibrationRodReadDto>> GetCalibrationRodsByIdsV2Async(string tenantId, IEnumerable<string> rodIds = null!, bool? includeArchived = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<CalibrationRodReadDto> RestoreCalibrationRodV2Async(string rodId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<CalibrationRodReadDto> ReplaceCalibrationRodTagV2Async(string rodId, string tenantId, ReplaceTagDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// The only queued calibration-rod write. rodId and the body go to the queuer next to the
    /// request info.
    /// </summary>
    public async Task<CalibrationRodReadDto> RecordCalibrationRodReferenceMeasurementV2Async(string rodId, string tenantId, RecordMeasurementDto body = null!, CancellationToken cancellationToken = default)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.RecordCalibrationRodReferenceMeasurementV2Async(rodId, tenantId, body, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);


        return await _offlineActionQueuer.RecordCalibrationRodReferenceMeasurementV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), rodId, body, cancellationToken).ConfigureAwait(false);
    }

    public Task<CalibrationRodReadDto> ArchiveCalibrationRodV2Async(string rodId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Devices can be read offline only through GetDeviceBySerialV2Async, which matches on
    /// MachineId. This id-based read throws.
    /// </summary>
    public Task<DeviceReadDto> GetDeviceV2Async(string deviceId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task EraseDeviceV2Async(string deviceId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Matches on MachineId, not on Id. tenantId does not filter, and machineId is the identifier
    /// given to Response.
    /// </summary>
    public Task<DeviceReadDto> GetDeviceBySerialV2Async(string machineId, string tenantId, CancellationToken cancellationToken = default)
        => Response.Wrap(
            OfflineDatabaseCollection<DeviceReadDto>.GetOneAsync(x => x.MachineId == machineId),
            machineId);

    public Task<DeviceReadDto> CreateDeviceV2Async(string tenantId, DeviceSelfRegisterDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<DeviceReadDto> UpdateVersionsV2Async(string deviceId, string tenantId, DeviceVersionPatchDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<DeviceReadDto> ArchiveDeviceV2Async(string deviceId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<DeviceReadDto> RestoreDeviceV2Async(string deviceId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Finds the sensor by Id only; tenantId is not part of the query.
    /// </summary>
    public Task<SensorReadDto> GetSensorV2Async(string sensorId, string tenantId, CancellationToken cancellationToken = default)
        => Response.Wrap(
            OfflineDatabaseCollection<SensorReadDto>.GetOneAsync(x => x.Id == sensorId),
            sensorId);

    public Task<SensorReadDto> UpdateSensorV2Async(string sensorId, string tenantId, SensorPutDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task EraseSensorV2Async(string sensorId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<SensorReadDto> GetSensorByTagV2Async(string tagId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Reads every stored sensor without filtering on deviceId, size, frequency or paging. deviceId
    /// reaches only the page wrapper, as its identifier.
    /// </summary>
    public Task<SensorReadDtoPageDto> GetSensorsOfDeviceV2Async(string deviceId, string tenantId, string? sortBy = null, bool? ascending = null, SensorSize? size = null, SensorFrequency? frequency = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
        => Response.WrapToSensorReadPage<ICollection<SensorReadDto>>(
            OfflineDatabaseCollection<SensorReadDto>.GetAllAsync(),
            deviceId);

    public Task<SensorReadDto> CreateSensorV2Async(string tenantId, SensorPostDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<SensorReadDto> ArchiveSensorV2Async(string sensorId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<SensorReadDto> RestoreSensorV2Async(string sensorId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<SensorReadDto> SensorReplaceTagV2Async(string sensorId, string tenantId, ReplaceTagDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Returns the first stored SensorSettingsDto. This is the only wrapped read that gives
    /// Response no identifier.
    /// </summary>
    public Task<SensorSettingsDto> GetSensorSettingsV2Async(string tenantId, CancellationToken cancellationToken = default)
        => Response.Wrap(
            OfflineDatabaseCollection<SensorSettingsDto>.GetFirstAsync());

    /// <summary>
    /// The tenant-scoped and global tag lookups share one implementation, so tenantId makes no
    /// difference offline.
    /// </summary>
    public Task<TaggedHardwareLookupByTagReadDto> GetTaggedHardwareByTagV2Async(string tagId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        => GetTaggedHardwareByTagAsync(tagId, includeArchived);

    public Task<TaggedHardwareLookupByTagReadDto> GetTaggedHardwareByTagGlobalV2Async(string tagId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        => GetTaggedHardwareByTagAsync(tagId, includeArchived);

    /// <summary>
    /// Resolves the tag to existing hardware first. The queuer then gets that resolved object
    /// rather than the raw tagId, so an unknown tag is never queued.
    /// </summary>
    public async Task<TaggedHardwareLookupByTagReadDto> ReplaceTaggedHardwareByTagV2Async(string tagId, string tenantId, ReplaceTagDto body = null!, CancellationToken cancellationToken = default)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        // Passing null for includeArchived means only non-archived hardware can be replaced.
        var existingHardware = await GetTaggedHardwareByTagAsync(tagId, null).ConfigureAwait(false);
        if (existingHardware is null)
        {
            // When nothing matches, no URL is derived and nothing is queued. The null result goes
            // through Response with tagId, and Response decides what the caller sees.
            return await Response.Wrap<TaggedHardwareLookupByTagReadDto?>(
                Task.FromResult<TaggedHardwareLookupByTagReadDto?>(null),
                tagId).ConfigureAwait(false);
        }

        // The method and URL are derived only after an existing item was found, so a missing tag
        // never pays for the URL work.
        var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<TaggedHardwareApi>((c) => c.ReplaceTaggedHardwareByTagV2Async(tagId, tenantId, body, cancellationToken), (http) => new TaggedHardwareApi(HttpContext.Instance.BaseUrl, http), HttpContext.Instance.BaseUrl).ConfigureAwait(false);

        return await _offlineActionQueuer.ReplaceTaggedHardwareByTagV2Async(await GetRequestInfo(method, url).ConfigureAwait(false), existingHardware, body, cancellationToken).ConfigureAwait(false);
    }

    public Task<TaggedHardwareLookupByTagReadDto> InvalidateTaggedHardwareByTagV2Async(string tagId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Checks the collections in a fixed order: bolts, then calibration rods, then sensors. The
    /// first item that passes its archive test wins. Each collection gives at most one match, and
    /// an archived match just moves the search to the next collection. For example, a tag held by
    /// an archived bolt and by an active sensor, with includeArchived null, returns the sensor.
    /// </summary>
    private async Task<TaggedHardwareLookupByTagReadDto?> GetTaggedHardwareByTagAsync(string tagId, bool? includeArchived)
    {
        var bolt = await OfflineDatabaseCollection<BoltReadDto>.GetOneAsync(x => x.CurrentTag != null && x.CurrentTag.TagId == tagId).ConfigureAwait(false);
        // An item passes the archive test when includeArchived is exactly true, or when it is not
        // archived. A null includeArchived behaves like false.
        if (bolt is not null && (includeArchived == true || bolt.ArchivedAt is null))
        {
            return new TaggedHardwareLookupByTagReadDto
            {
                Kind = TaggedHardwareKind.Bolt,
                Item = bolt,
            };
        }

        // Reached only when no bolt matched, or when the matching bolt was archived and archived
        // items were not requested.
        var calibrationRod = await OfflineDatabaseCollection<CalibrationRodReadDto>.GetOneAsync(x => x.CurrentTag != null && x.CurrentTag.TagId == tagId).ConfigureAwait(false);
        if (calibrationRod is not null && (includeArchived == true || calibrationRod.ArchivedAt is null))
        {
            return new TaggedHardwareLookupByTagReadDto
            {
                Kind = TaggedHardwareKind.CalibrationRod,
                Item = calibrationRod,
            };
        }

        var sensor = await OfflineDatabaseCollection<SensorReadDto>.GetOneAsync(x => x.CurrentTag != null && x.CurrentTag.TagId == tagId).ConfigureAwait(false);
        // Sensors mark archiving with the IsArchived flag rather than an ArchivedAt timestamp, so
        // this test compares that flag with false.
        if (sensor is not null && (includeArchived == true || sensor.IsArchived == false))
        {
            return new TaggedHardwareLookupByTagReadDto
            {
                Kind = TaggedHardwareKind.Sensor,
                Item = sensor,
            };
        }

        // No collection gave a usable item. The null result goes through Response with tagId, so a
        // miss is handled the same way as the wrapped reads.
        return await Response.Wrap<TaggedHardwareLookupByTagReadDto?>(
            Task.FromResult<TaggedHardwareLookupByTagReadDto?>(null),
            tagId).ConfigureAwait(false);
    }

    public Task<DeviceReadDto> GetDeviceByMachineIdV2Async(string machineId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<CharacteristicPretensionDto> GetCharacteristicPretensionOfBoltConnectionV2Async(string boltConnectionId, string tenantId, DateTimeOffset? measuredAtStart = null, DateTimeOffset? measuredAtEnd = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDtoPageDto> GetBoltsOfManufacturerV2Async(string tenantId, string? sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDtoPageDto> GetUnassignedBoltsGlobalV2Async(string? sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDtoPageDto> GetAllBoltsV2Async(string tenantId, string? sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> ChangeMeasurementCommentV2Async(string boltId, string measurementId, string tenantId, SetMeasurementCommentDto body = null!, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> ArchiveMeasurementV2Async(string boltId, string measurementId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> RestoreMeasurementV2Async(string boltId, string measurementId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<BoltReadDto> EraseMeasurementV2Async(string boltId, string measurementId, string tenantId, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Returns every stored calibration rod. The archive, date, sort and paging arguments are
    /// ignored, and tenantId serves only as the identifier for the page wrapper.
    /// </summary>
    public Task<CalibrationRodReadDtoPageDto> GetAllCalibrationRodsV2Async(string tenantId, string? sortBy = null, bool? ascending = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
        => Response.WrapToCalibrationRodReadPage<ICollection<CalibrationRodReadDto>>(
            OfflineDatabaseCollection<CalibrationRodReadDto>.GetAllAsync(),
            tenantId);

    public Task<DeviceReadDtoPageDto> GetAllDevicesV2Async(string? sortBy = null, bool? ascending = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<DeviceReadDtoPageDto> GetAllByOrganizationUsageV2Async(string tenantId, string? sortBy = null, bool? ascending = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<SensorReadDtoPageDto> GetAllSensorsV2Async(IEnumerable<string> sensorIds = null!, string? sortBy = null, bool? ascending = null, SensorSize? size = null, SensorFrequency? frequency = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    public Task<SensorReadDtoPageDto> GetSensorsOfTenantV2Async(string tenantId, string? sortBy = null, bool? ascending = null, SensorSize? size = null, SensorFrequency? frequency = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
        => throw Response.CreateNotSupportedOfflineException();

    /// <summary>
    /// Finds the details by BoltConnectionId. The measuredAt range is not applied, and tenantId
    /// does not filter the lookup.
    /// </summary>
    public Task<BoltConnectionBoltDetailsDto> GetBoltConnectionBoltDetailsV2Async(string boltConnectionId, string tenantId, DateTimeOffset? measuredAtStart = null, DateTimeOffset? measuredAtEnd = null, CancellationToken cancellationToken = default)
        => Response.Wrap(
            OfflineDatabaseCollection<BoltConnectionBoltDetailsDto>.GetOneAsync(x => x.BoltConnectionId == boltConnectionId),
            boltConnectionId);
}
#pragma warning restore CS0618
