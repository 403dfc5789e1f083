/*
 * Serves the device management API from local data while offline. Device-by-serial and
 * sensor-by-tag lookups query the local DatabaseCollection store, and the two settings queries
 * return whole stored collections. Every other operation raises OnException with a BadRequest
 * status and returns without throwing: null for single objects, an empty list for collections, a
 * completed Task for deletes. A lookup that finds nothing returns null and raises a 404-style
 * notification, unless the allowed statuses include NotFound or NoContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.DeviceManagement;
using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.OfflineResolver.Clients;
public class OfflineDeviceManagementApi : IDeviceManagementApi
{
    private readonly OfflineActionQueuer _offlineActionQueuer;
    /// <summary>
    /// Statuses the caller treats as normal outcomes for lookups. For example, with { NotFound } an
    /// unknown serial passed to GetDeviceBySerialAsync returns null and raises no event; with an
    /// empty array the same call returns null and raises the 404 notification.
    /// </summary>
    private readonly HttpStatusCode[] _allowedStatuses;
    /// <summary>
    /// Both dependencies are stored as given, and the lookups read _allowedStatuses on every call.
    /// </summary>
    public OfflineDeviceManagementApi(OfflineActionQueuer offlineActionQueuer, HttpStatusCode[] allowedStatuses)
    {
        _offlineActionQueuer = offlineActionQueuer;
        _allowedStatuses = allowedStatuses;
    }
    /// <summary>
    /// Failures are reported through this event instead of thrown exceptions. The tuple carries an
    /// exception, a status code, a title and a message; for unsupported calls the title is the
    /// method name. Because of the ?. call, nothing is signalled when no handler is attached, and
    /// the caller sees only the null or empty result.
    /// </summary>
    public event Action<(Exception exception, HttpStatusCode statusCode, string title, string message)>? OnException;
    public Task<DeviceReadDto> CreateDeviceAsync(string tenantId, DevicePostDto body, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(CreateDeviceAsync), "Does not support offline use"));
        // This returns a completed Task with a null result, so a caller that awaits it gets null
        // after OnException has fired; the other unsupported methods also return completed Tasks.
        return Task.FromResult<DeviceReadDto>(null!);
    }

    public Task<SensorReadDto> CreateSensorAsync(string tenantId, SensorPostDto body, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(CreateSensorAsync), "Does not support offline use"));
        return Task.FromResult<SensorReadDto>(null!);
    }

    public Task DeleteDeviceAsync(string deviceId, string tenantId, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(DeleteDeviceAsync), "Does not support offline use"));
        return Task.CompletedTask;
    }

    public Task DeleteSensorAsync(string sensorId, string tenantId, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(DeleteSensorAsync), "Does not support offline use"));
        return Task.CompletedTask;
    }

    public Task<ICollection<DeviceReadDto>> GetAllDevicesAsync(string tenantId, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetAllDevicesAsync), "Does not support offline use"));
        // Unsupported methods that return collections give a new empty list rather than null, so
        // callers can enumerate the result without a null check.
        return Task.FromResult<ICollection<DeviceReadDto>>(new List<DeviceReadDto>());
    }

    public Task<ICollection<SensorReadDto>> GetAllSensorsAsync(string tenantId, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetAllSensorsAsync), "Does not support offline use"));
        return Task.FromResult<ICollection<SensorReadDto>>(new List<SensorReadDto>());
    }

    public Task<DeviceReadDto> GetDeviceAsync(string deviceId, string tenantId, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetDeviceAsync), "Does not support offline use"));
        return Task.FromResult<DeviceReadDto>(null!);
    }

    public async Task<DeviceReadDto?> GetDeviceBySerialAsync(string deviceSerial, string tenantId, CancellationToken cancellationToken = default)
    {
        // Takes a stored device whose SerialNumber equals deviceSerial by plain string equality;
        // tenantId plays no part in the query.
        var device = await DatabaseCollection<DeviceReadDto>.GetOneAsync(x => x.SerialNumber == deviceSerial);
        // Either NotFound or NoContent in the allowed list is enough to suppress the notification;
        // the null result is returned in every case.
        if (device == null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
        {
            OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, $"Device Not Found", $"Resource '{deviceSerial}' not found (404)"));
        }
        return device;
    }

    public Task<SensorReadDto> GetSensorAsync(string sensorId, string tenantId, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetSensorAsync), "Does not support offline use"));
        return Task.FromResult<SensorReadDto>(null!);
    }

    public async Task<SensorReadDto?> GetSensorByTagAsync(string tagId, string tenantId, CancellationToken cancellationToken = default)
    {
        // Matches on the sensor's current tag id. The null-forgiving operator only affects
        // compiler nullability checks, not runtime behaviour.
        var sensor = await DatabaseCollection<SensorReadDto>.GetOneAsync(x => x.CurrentTag!.TagId == tagId);
        if (sensor == null && !_allowedStatuses.Contains(HttpStatusCode.NotFound) && !_allowedStatuses.Contains(HttpStatusCode.NoContent))
        {
            OnException?.Invoke((new Exception("Not found"), HttpStatusCode.NotFound, $"Sensor Not Found", $"Resource '{tagId}' not found (404)"));
        }
        return sensor;
    }

    public async Task<ICollection<SensorFrequencySetting>> GetSensorFrequenciesAsync(string tenantId, CancellationToken cancellationToken = default)
    {
        // Returns every stored frequency setting with no filtering; GetSensorSizesAsync below
        // works the same way for size settings.
        return await DatabaseCollection<SensorFrequencySetting>.GetAllAsync();
    }

    public async Task<ICollection<SensorSizeSetting>> GetSensorSizesAsync(string tenantId, CancellationToken cancellationToken = default)
    {
        return await DatabaseCollection<SensorSizeSetting>.GetAllAsync();
    }

    public Task<DeviceReadDto> UpdateDeviceAsync(string deviceId, string tenantId, DevicePutDto body, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(UpdateDeviceAsync), "Does not support offline use"));
        return Task.FromResult<DeviceReadDto>(null!);
    }

    public Task<SensorReadDto> UpdateSensorAsync(string sensorId, string tenantId, SensorPutDto body, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(UpdateSensorAsync), "Does not support offline use"));
        return Task.FromResult<SensorReadDto>(null!);
    }

    /// <summary>
    /// This overload takes a set of sensor ids, but it reports the call as unsupported and returns
    /// an empty list, like the single-argument GetAllSensorsAsync.
    /// </summary>
    public Task<ICollection<SensorReadDto>> GetAllSensorsAsync(string tenantId, IEnumerable<string> sensorIds, CancellationToken cancellationToken = default)
    {
        OnException?.Invoke((new Exception("No offline support"), HttpStatusCode.BadRequest, nameof(GetAllSensorsAsync), "Does not support offline use"));
        return Task.FromResult<ICollection<SensorReadDto>>(new List<SensorReadDto>());
    }
}
