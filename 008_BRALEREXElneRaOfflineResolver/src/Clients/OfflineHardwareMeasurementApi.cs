/*
 * Serves the hardware measurement API while offline. Reads are answered from local database
 * collections, four writes are turned into queued requests, and every other call is refused by
 * raising OnException with BadRequest. A queued write first derives the HTTP method and URL from
 * the matching call on the online HardwareMeasurementApi through ApiReflectionHelper. It then
 * passes a RequestInfo to the OfflineActionQueuer and returns whatever the queuer returns.
 * Single-item lookups that find nothing raise a 404-style event unless the allowed statuses
 * include NotFound or NoContent. Refused and missing results come back as null, an empty
 * collection or a completed task rather than an exception, so callers learn of them only through
 * OnException.
 */
using LiteDB;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using BRALEREX.ElneRa.Http.Helpers;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Http;
using BRALEREX.ElneRa.Offline.Queue;
using System.Net;

namespace BRALEREX.ElneRa.OfflineResolver.Clients
{
    /// <summary>
    /// Implements IHardwareMeasurementApi, so it can stand in wherever the online client is
    /// expected. None of its methods read the tenantId argument, and none of the local reads use
    /// the cancellation token.
    /// </summary>
    public class OfflineHardwareMeasurementApi : IHardwareMeasurementApi
    {
        /// <summary>
        /// Shared by the four write methods (AssignBoltAsync, CreateBoltAsync and the two bolt
        /// measurement creations). It is the only path by which an offline call leads to later
        /// work.
        /// </summary>
        private readonly OfflineActionQueuer _offlineActionQueuer;
        /// <summary>
        /// Read only by the single-item lookups. If it contains NotFound or NoContent, a lookup
        /// that finds nothing returns null without raising OnException.
        /// </summary>
        private HttpStatusCode[] _allowedStatuses { get; set; }
        /// <summary>
        /// Raised synchronously through ?.Invoke, so with no subscriber every refusal and miss
        /// passes silently. For refused methods, Title is the method name; for misses it is a
        /// readable label, and Detail names the requested id.
        /// </summary>
        public event Action<(Exception Exception, HttpStatusCode Status, string Title, string Detail)>? OnException;
        /// <summary>
        /// Stores both arguments as given. The same queuer instance may be shared with other
        /// offline clients.
        /// </summary>
        public OfflineHardwareMeasurementApi(OfflineActionQueuer offlineActionQueuer, HttpStatusCode[] allowedStatuses)
        {
            _offlineActionQueuer = offlineActionQueuer;
            _allowedStatuses = allowedStatuses;
        }
        public async Task<BoltReadDto> AssignBoltAsync(string boltId, string tenantId, AssignmentDto body, CancellationToken cancellationToken = default)
        {
            // The helper receives the online client's call and a factory that builds that client
            // from the shared HttpContext base URL; the method and URL it returns are stored in
            // the request. The user is the Id of the first locally stored MeReadDto, so that
            // record and its Id must exist before any queued write. Otherwise the null-forgiving
            // dereference throws.
            var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<HardwareMeasurementApi>(c => c.AssignBoltAsync(boltId, tenantId, body, cancellationToken), http => new HardwareMeasurementApi(Http.ClientFactory.HttpContext.Instance.BaseUrl, http), Http.ClientFactory.HttpContext.Instance.BaseUrl);
            // Assignment goes to the queuer's AssignBolt with the request info and body. The bolt
            // id reaches the queue only inside the derived URL.
            return await _offlineActionQueuer.AssignBolt(new RequestInfo()
            {
                Method = method,
                Url = url.ToString(),
                User = (await DatabaseCollection<MeReadDto>.GetFirstAsync())!.Id!,
            }, body, default);
        }

        /// <summary>
        /// Returns every stored bolt size setting with no filtering; the token is unused.
        /// </summary>
        public async Task<ICollection<BoltSizeSettingDto>> BoltSizesAsync(CancellationToken cancellationToken = default)
        {
            return await DatabaseCollection<BoltSizeSettingDto>.GetAllAsync();
        }

        /// <summary>
        /// Returns the whole local SettingDto collection as the bolt types, with no filter on the
        /// kind of setting.
        /// </summary>
        public async Task<ICollection<SettingDto>> BoltTypesAsync(CancellationToken cancellationToken = default)
        {
            return await DatabaseCollection<SettingDto>.GetAllAsync();
        }

        public Task<BoltReadDto> ChangeBoltTagAsync(string boltId, string tenantId, HardwareTagDto body, CancellationToken cancellationToken = default)
        {
            // Returns a completed Task holding null, so awaiting it gives null after OnException
            // has fired. The same holds for every other unsupported method.
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(ChangeBoltTagAsync), "Does not support offline use"));
            return Task.FromResult<BoltReadDto>(null!);
        }

        public Task<CalibrationRodReadDto> ChangeCalibrationRodTagAsync(string calibrationRodId, string tenantId, HardwareTagDto body, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(ChangeCalibrationRodTagAsync), "Does not support offline use"));
            return Task.FromResult<CalibrationRodReadDto>(null!);
        }

        /// <summary>
        /// Follows the same request-building steps as AssignBoltAsync but queues through
        /// CreateBoltAsync. This is the one queued write that forwards the caller's cancellation
        /// token.
        /// </summary>
        public async Task<BoltReadDto> CreateBoltAsync(string tenantId, BoltPostDto body, CancellationToken cancellationToken = default)
        {
            var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<HardwareMeasurementApi>(c => c.CreateBoltAsync(tenantId, body, cancellationToken), http => new HardwareMeasurementApi(Http.ClientFactory.HttpContext.Instance.BaseUrl, http), Http.ClientFactory.HttpContext.Instance.BaseUrl);
            var value = await _offlineActionQueuer.CreateBoltAsync(new RequestInfo()
            {
                Method = method,
                Url = url.ToString(),
                User = (await DatabaseCollection<MeReadDto>.GetFirstAsync())!.Id!,
            }, body, cancellationToken);
            // Hands back the queuer's result unchanged, so whatever bolt the queuer produces is
            // what the caller sees.
            return value;
        }

        /// <summary>
        /// Reference and standard bolt measurements both go through PerformMeasurement; only the
        /// body type and the derived URL differ. The result is typed as the shared measurement
        /// interface.
        /// </summary>
        public async Task<IElongationMeasurementReadDto> CreateBoltReferenceMeasurementAsync(string boltId, string tenantId, ReferenceMeasurementPostDto body, CancellationToken cancellationToken = default)
        {
            var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<HardwareMeasurementApi>(c => c.CreateBoltReferenceMeasurementAsync(boltId, tenantId, body, cancellationToken), http => new HardwareMeasurementApi(Http.ClientFactory.HttpContext.Instance.BaseUrl, http), Http.ClientFactory.HttpContext.Instance.BaseUrl);

            return await _offlineActionQueuer.PerformMeasurement(new RequestInfo()
            {
                Method = method,
                Url = url.ToString(),
                User = (await DatabaseCollection<MeReadDto>.GetFirstAsync())!.Id!,
            }, body, default);
        }

        /// <summary>
        /// Same path as the reference measurement, differing only in the StandardMeasurementPostDto
        /// body and the online call used to derive the URL.
        /// </summary>
        public async Task<IElongationMeasurementReadDto> CreateBoltStandardMeasurementAsync(string boltId, string tenantId, StandardMeasurementPostDto body, CancellationToken cancellationToken = default)
        {
            var (method, url) = await ApiReflectionHelper.GetMethodAndUrlAsync<HardwareMeasurementApi>(c => c.CreateBoltStandardMeasurementAsync(boltId, tenantId, body, cancellationToken), http => new HardwareMeasurementApi(Http.ClientFactory.HttpContext.Instance.BaseUrl, http), Http.ClientFactory.HttpContext.Instance.BaseUrl);

            return await _offlineActionQueuer.PerformMeasurement(new RequestInfo()
            {
                Method = method,
                Url = url.ToString(),
                User = (await DatabaseCollection<MeReadDto>.GetFirstAsync())!.Id!,
            }, body, default);
        }

        /// <summary>
        /// Calibration measurements cannot be taken offline, unlike bolt measurements. The caller
        /// gets null after the event.
        /// </summary>
        public Task<IElongationMeasurementReadDto> CreateCalibrationAsync(string calibrationRodId, string tenantId, CalibrationMeasurementPostDto body, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(CreateCalibrationAsync), "Does not support offline use"));
            return Task.FromResult<IElongationMeasurementReadDto>(null!);
        }

        /// <summary>
        /// Calibration rods cannot be created offline, so no rod can be added before reconnecting.
        /// </summary>
        public Task<CalibrationRodReadDto> CreateCalibrationRodAsync(string tenantId, CalibrationRodPostDto body, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(CreateCalibrationRodAsync), "Does not support offline use"));
            return Task.FromResult<CalibrationRodReadDto>(null!);
        }

        /// <summary>
        /// This is the calibration rod reference measurement; the bolt variant is
        /// CreateBoltReferenceMeasurementAsync, which is queued.
        /// </summary>
        public Task<IElongationMeasurementReadDto> CreateReferenceMeasurementAsync(string calibrationRodId, string tenantId, ReferenceMeasurementPostDto body, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(CreateReferenceMeasurementAsync), "Does not support offline use"));
            return Task.FromResult<IElongationMeasurementReadDto>(null!);
        }

        /// <summary>
        /// Returning a completed task from a method typed as a plain Task means a bare await
        /// succeeds after the event fires.
        /// </summary>
        public Task DeleteBoltAsync(string boltId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(DeleteBoltAsync), "Does not support offline use"));
            return Task.CompletedTask;
        }

        public Task DeleteCalibrationRodAsync(string calibrationRodId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(DeleteCalibrationRodAsync), "Does not support offline use"));
            return Task.CompletedTask;
        }

        public Task DeleteHardwareConstraintsAsync(string collectionId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(DeleteHardwareConstraintsAsync), "Does not support offline use"));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Every filter, paging and sort argument is ignored; only the refusal is reported.
        /// </summary>
        public Task<ICollection<DomainEventRecord>> FetchEventsAsync(string domain, string domainReferenceId, string tenantId, string eventAction, DateTimeOffset? startDate = null, DateTimeOffset? endDate = null, string sortBy = "", int? pageIndex = null, int? pageSize = null, bool? ascending = null, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(FetchEventsAsync), "Does not support offline use"));
            // Collection-returning refusals hand back an empty collection rather than null, so
            // callers can enumerate safely. An empty result here looks like a real empty result
            // unless OnException is observed.
            return Task.FromResult<ICollection<DomainEventRecord>>([]);
        }

        /// <summary>
        /// Refused even though single latest measurements can be read locally.
        /// </summary>
        public Task<ICollection<IElongationMeasurementReadDto>> GetAllBoltMeasurementsAsync(string boltId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetAllBoltMeasurementsAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<IElongationMeasurementReadDto>>([]);
        }

        public Task<ICollection<CalibrationRodReadDto>> GetAllCalibrationRodsAsync(string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetAllCalibrationRodsAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<CalibrationRodReadDto>>([]);
        }

        /// <summary>
        /// Refused offline; the caller gets an empty list.
        /// </summary>
        public Task<ICollection<BoltReadDto>> GetAllManufacturedByAsync(string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetAllManufacturedByAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<BoltReadDto>>([]);
        }

        /// <summary>
        /// Refused offline; unassigned bolts cannot be listed from local data.
        /// </summary>
        public Task<ICollection<BoltReadDto>> GetAllUnassignedBoltsAsync(string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetAllUnassignedBoltsAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<BoltReadDto>>([]);
        }

        /// <summary>
        /// Looks a bolt up by Id only. Unlike the tag lookup, it never raises an event when nothing
        /// matches and returns whatever GetOneAsync yields.
        /// </summary>
        public async Task<BoltReadDto> GetBoltAsync(string hardwareId, string tenantId, CancellationToken cancellationToken = default)
        {
            return await DatabaseCollection<BoltReadDto>.GetOneAsync(x => x.Id == hardwareId);
        }

        public async Task<BoltReadDto> GetBoltByTagAsync(string tagId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Matches on the bolt's current tag only.
            var result = await DatabaseCollection<BoltReadDto>.GetOneAsync(x => x.CurrentTag.TagId == tagId);
            // The event fires only when there is no match and neither tolerated status is allowed.
            // With allowed statuses [NotFound], a miss returns null quietly; with an empty array,
            // the 404 event fires and null is still returned.
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Hardware Not Found", $"Resource '{tagId}' not found (404)"));
            }
            // The null-forgiving operator hides a possible null from the compiler, so callers must
            // check for null even though the return type says otherwise.
            return result!;
        }

        /// <summary>
        /// Grouped bolts can be read offline through GetBoltsByHardwareCollectionAsync, which
        /// filters on the assignment's GroupId; this group variant is refused.
        /// </summary>
        public Task<ICollection<BoltReadDto>> GetBoltsByGroupAsync(string groupId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetBoltsByGroupAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<BoltReadDto>>([]);
        }

        public async Task<ICollection<BoltReadDto>> GetBoltsByHardwareCollectionAsync(string collectionId, string tenantId, CancellationToken cancellationToken = default)
        {
            // The Assigned null check keeps unassigned bolts out. A bolt matches when its
            // assignment's GroupId equals the collection id, so no match gives an empty collection
            // with no event.
            return await DatabaseCollection<BoltReadDto>.FindAsync(x => x.Assigned != null && x.Assigned.GroupId == collectionId);
        }

        public Task<ICollection<BoltReadDto>> GetBoltsByOrganizationAsync(string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetBoltsByOrganizationAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<BoltReadDto>>([]);
        }

        public async Task<IElongationMeasurementReadDto> GetCalibrationMeasurementAsync(string measurementId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Matches on measurement Id alone, so a measurement of any type with that Id is
            // returned, not only calibrations.
            var result = await DatabaseCollection<IElongationMeasurementReadDto>.GetOneAsync(x => x.Id == measurementId);
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Calibration Measurement Not Found", $"Resource '{measurementId}' not found (404)"));
            }
            return result!;
        }

        public async Task<IElongationMeasurementReadDto> GetCalibrationOfSensorAndDeviceAsync(string deviceId, string sensorId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Builds a key per stored measurement by joining DeviceId, SensorId and Type with '|'
            // and compares it with the built string. For device d1 and sensor s2 the target is
            // d1|s2|Calibration. MeasuredAt and -1 are passed as ordering, and LiteDB uses -1 for
            // descending order, so the newest matching calibration comes first.
            var result = await DatabaseCollection<IElongationMeasurementReadDto>.GetOneAsync(
                Query.EQ("DeviceId + '|' + SensorId + '|' + Type", $"{deviceId}|{sensorId}|Calibration"), BsonExpression.Create("MeasuredAt"), -1);
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                // Detail names only the device id, even though the sensor id also took part in the
                // match.
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Sensor And Device Calibration Not Found", $"Resource '{deviceId}' not found (404)"));
            }
            return result!;
        }

        /// <summary>
        /// Single calibration rods cannot be fetched by id offline, although
        /// GetCalibrationRodByTagAsync can find one by tag.
        /// </summary>
        public Task<CalibrationRodReadDto> GetCalibrationRodAsync(string calibrationRodId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetCalibrationRodAsync), "Does not support offline use"));
            return Task.FromResult<CalibrationRodReadDto>(null!);
        }

        public async Task<CalibrationRodReadDto> GetCalibrationRodByTagAsync(string tagId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Same tag match and not-found rule as GetBoltByTagAsync, applied to the calibration
            // rod collection.
            var result = await DatabaseCollection<CalibrationRodReadDto>.GetOneAsync(x => x.CurrentTag.TagId == tagId);
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Calibration Rod Not Found", $"Resource '{tagId}' not found (404)"));
            }
            return result!;
        }

        public async Task<HardwareCollectionConstraintsReadDto> GetHardwareConstraintsAsync(string collectionId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Constraints are stored per collection and looked up by HardwareCollectionId. A miss
            // follows the same allowed-status rule as the other lookups.
            var result = await DatabaseCollection<HardwareCollectionConstraintsReadDto>.GetOneAsync(x => x.HardwareCollectionId == collectionId);
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Hardware Constraints Not Found", $"Resource '{collectionId}' not found (404)"));
            }
            return result!;
        }

        public async Task<IElongationMeasurementReadDto> GetLatestBoltReferenceMeasurementAsync(string boltId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Uses the same concatenated-key and newest-first pattern as the device calibration
            // lookup, with hardware type fixed to Bolt and type to Reference. For bolt b42 the
            // target key is b42|Bolt|Reference.
            var result = await DatabaseCollection<IElongationMeasurementReadDto>.GetOneAsync(
                Query.EQ("HardwareId + '|' + HardwareType + '|' + Type", $"{boltId}|Bolt|Reference"), BsonExpression.Create("MeasuredAt"), -1);
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Latest Bolt Reference Measurement Not Found", $"Resource '{boltId}' not found (404)"));
            }
            return result!;
        }

        /// <summary>
        /// The batched form of the latest-reference lookup is refused, so callers must make one
        /// call per bolt.
        /// </summary>
        public Task<ICollection<IElongationMeasurementReadDto>> GetLatestBoltReferenceMeasurementMultipleAsync(string tenantId, IEnumerable<string> ids, CancellationToken cancellationToken)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetLatestBoltReferenceMeasurementMultipleAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<IElongationMeasurementReadDto>>([]);
        }

        public async Task<IElongationMeasurementReadDto> GetLatestBoltStandardMeasurementAsync(string boltId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Same as the reference lookup with Standard as the type, giving key b42|Bolt|Standard
            // for bolt b42.
            var result = await DatabaseCollection<IElongationMeasurementReadDto>.GetOneAsync(
                Query.EQ("HardwareId + '|' + HardwareType + '|' + Type", $"{boltId}|Bolt|Standard"), BsonExpression.Create("MeasuredAt"), -1);
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Latest Bolt Elongation Measurement Not Found", $"Resource '{boltId}' not found (404)"));
            }
            return result!;
        }

        public Task<ICollection<IElongationMeasurementReadDto>> GetLatestBoltStandardMeasurementMultipleAsync(string tenantId, IEnumerable<string> ids, CancellationToken cancellationToken)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetLatestBoltStandardMeasurementMultipleAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<IElongationMeasurementReadDto>>([]);
        }

        /// <summary>
        /// Although it takes a list of ids, it returns a single item, so the refusal yields null
        /// rather than an empty collection.
        /// </summary>
        public Task<IElongationMeasurementReadDto> GetLatestCalibrationRodReferenceMeasurementAsync(string tenantId, IEnumerable<string> ids, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetLatestCalibrationRodReferenceMeasurementAsync), "Does not support offline use"));
            return Task.FromResult<IElongationMeasurementReadDto>(null!);
        }

        /// <summary>
        /// Refused offline; returns an empty collection like the other batched methods.
        /// </summary>
        public Task<ICollection<IElongationMeasurementReadDto>> GetLatestCalibrationRodReferenceMeasurementMultipleAsync(string tenantId, IEnumerable<string> ids, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetLatestCalibrationRodReferenceMeasurementMultipleAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<IElongationMeasurementReadDto>>([]);
        }

        public async Task<IElongationMeasurementReadDto> GetLatestReferenceMeasurementAsync(string calibrationRodId, string tenantId, CancellationToken cancellationToken = default)
        {
            // Rod reference measurements use CalibrationRod as the hardware type. For rod r7 the
            // target key is r7|CalibrationRod|Reference, and the newest match is returned.
            var result = await DatabaseCollection<IElongationMeasurementReadDto>.GetOneAsync(
                Query.EQ("HardwareId + '|' + HardwareType + '|' + Type", $"{calibrationRodId}|CalibrationRod|Reference"), BsonExpression.Create("MeasuredAt"), -1);
            if (result is null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
            {
                OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, "Calibration Rod Reference Measurement Not Found", $"Resource '{calibrationRodId}' not found (404)"));
            }
            return result!;
        }

        /// <summary>
        /// Audits are not stored locally; the caller receives null after the event.
        /// </summary>
        public Task<MeasurementAudit> GetMeasurementAuditAsync(string measurementId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetMeasurementAuditAsync), "Does not support offline use"));
            return Task.FromResult<MeasurementAudit>(null!);
        }

        /// <summary>
        /// Returns all stored material settings, unfiltered.
        /// </summary>
        public async Task<ICollection<MaterialSettingDto>> MaterialSettingsAsync(CancellationToken cancellationToken = default)
        {
            return await DatabaseCollection<MaterialSettingDto>.GetAllAsync();
        }

        /// <summary>
        /// Nothing is deleted from local storage; the event is raised and an empty event list is
        /// returned.
        /// </summary>
        public Task<ICollection<DomainEventRecord>> PurgeAsync(string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(PurgeAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<DomainEventRecord>>([]);
        }

        /// <summary>
        /// Constraints can be read locally but not written. Nothing is queued, so the change is not
        /// recorded for later.
        /// </summary>
        public Task<HardwareCollectionConstraintsReadDto> SetHardwareConstraintsAsync(string collectionId, string tenantId, HardwareCollectionConstraintsWriteDto body, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(SetHardwareConstraintsAsync), "Does not support offline use"));
            return Task.FromResult<HardwareCollectionConstraintsReadDto>(null!);
        }

        /// <summary>
        /// Unassignment is not queued offline, although assignment is, so an offline assign cannot
        /// be undone before reconnecting.
        /// </summary>
        public Task<BoltReadDto> UnassignBoltAsync(string boltId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(UnassignBoltAsync), "Does not support offline use"));
            return Task.FromResult<BoltReadDto>(null!);
        }

        /// <summary>
        /// Bolt edits are refused and nothing is recorded for later.
        /// </summary>
        public Task<BoltReadDto> UpdateBoltAsync(string boltId, string tenantId, BoltPutDto body, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(UpdateBoltAsync), "Does not support offline use"));
            return Task.FromResult<BoltReadDto>(null!);
        }

        /// <summary>
        /// Rod edits are refused the same way as bolt edits.
        /// </summary>
        public Task<CalibrationRodReadDto> UpdateCalibrationRodAsync(string calibrationRodId, string tenantId, CalibrationRodPutDto body, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(UpdateCalibrationRodAsync), "Does not support offline use"));
            return Task.FromResult<CalibrationRodReadDto>(null!);
        }

        /// <summary>
        /// Finding a bolt by a duplicated tag needs server data and is refused; only the
        /// current-tag lookup works offline.
        /// </summary>
        public Task<BoltReadDto> GetBoltByDuplicateTagAsync(string tagId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetBoltByDuplicateTagAsync), "Does not support offline use"));
            return Task.FromResult<BoltReadDto>(null!);
        }

        /// <summary>
        /// Listing calibrations by device is refused, while the single newest calibration for a
        /// device and sensor can still be read locally.
        /// </summary>
        public Task<ICollection<IElongationMeasurementReadDto>> GetCalibrationsByDeviceAsync(string deviceId, string tenantId, CancellationToken cancellationToken = default)
        {
            OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetCalibrationsByDeviceAsync), "Does not support offline use"));
            return Task.FromResult<ICollection<IElongationMeasurementReadDto>>([]);
        }
    }
}
