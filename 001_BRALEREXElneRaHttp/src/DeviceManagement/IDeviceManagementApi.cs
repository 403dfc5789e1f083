using System.CodeDom.Compiler;

namespace BRALEREX.ElneRa.Http.DeviceManagement;

[GeneratedCode("NSwag", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
public partial interface IDeviceManagementApi
{
    /// <summary>
    /// Retrieves information about a device
    /// </summary>
    /// <param name="deviceId">The id of the device to retrieve</param>
    /// <param name="tenantId">The tenant id of the device's owner</param>
    /// <returns>The device was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DeviceReadDto> GetDeviceAsync(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates a device
    /// </summary>
    /// <param name="deviceId">The id of the device to update</param>
    /// <param name="tenantId">The tenant id of the device's owner</param>
    /// <returns>The device was updated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DeviceReadDto> UpdateDeviceAsync(string deviceId, string tenantId, DevicePutDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a device
    /// </summary>
    /// <param name="deviceId">The id of the device to delete</param>
    /// <param name="tenantId">The tenant id of the device's owner</param>
    /// <returns>The device was deleted successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteDeviceAsync(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all devices on an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the organization to fetch from</param>
    /// <returns>The devices were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeviceReadDto>> GetAllDevicesAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new device
    /// </summary>
    /// <param name="tenantId">The tenant id of the device's owner</param>
    /// <returns>The device was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DeviceReadDto> CreateDeviceAsync(string tenantId, DevicePostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a device by its serial number
    /// </summary>
    /// <param name="deviceSerial">The serial number of the device to retrieve</param>
    /// <param name="tenantId">The tenant id of the device's owner</param>
    /// <returns>The device was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DeviceReadDto> GetDeviceBySerialAsync(string deviceSerial, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a sensor
    /// </summary>
    /// <param name="sensorId">The id of the sensor to retrieve</param>
    /// <param name="tenantId">The tenant id of the sensor's owner</param>
    /// <returns>The sensor was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<SensorReadDto> GetSensorAsync(string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates a sensor
    /// </summary>
    /// <param name="sensorId">The id of the sensor to update</param>
    /// <param name="tenantId">The tenant id of the sensor's owner</param>
    /// <returns>The sensor was updated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<SensorReadDto> UpdateSensorAsync(string sensorId, string tenantId, SensorPutDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a sensor
    /// </summary>
    /// <param name="sensorId">The id of the sensor to delete</param>
    /// <param name="tenantId">The tenant id of the sensor's owner</param>
    /// <returns>The sensor was deleted successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteSensorAsync(string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all sensors on an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the organization</param>
    /// <returns>The sensors were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SensorReadDto>> GetAllSensorsAsync(string tenantId, System.Collections.Generic.IEnumerable<string> sensorIds = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new ultrasonic sensor
    /// </summary>
    /// <param name="tenantId">The id of the sensor's owner</param>
    /// <returns>The sensor was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<SensorReadDto> CreateSensorAsync(string tenantId, SensorPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a sensor by its tag
    /// </summary>
    /// <param name="tagId">The tag id of the sensor</param>
    /// <param name="tenantId">The tenant id of the sensor's owner</param>
    /// <returns>The sensor was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<SensorReadDto> GetSensorByTagAsync(string tagId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a list of all valid SensorSizes for organization.
    /// </summary>
    /// <param name="tenantId">The tenant id of the sensor's owner</param>
    /// <returns>Returns a collection of SensorSizes.</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SensorSizeSetting>> GetSensorSizesAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a list of all valid SensorFrequencies for organization.
    /// </summary>
    /// <param name="tenantId">The tenant id of the sensor's owner</param>
    /// <returns>Returns a collection of SensorFrequencies.</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SensorFrequencySetting>> GetSensorFrequenciesAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

}
