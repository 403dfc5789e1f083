using System.CodeDom.Compiler;

namespace BRALEREX.ElneRa.Http.HardwareMeasurement;

[GeneratedCode("NSwag", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
public partial interface IHardwareMeasurementApi
{
    /// <summary>
    /// Retrieves information about a bolt
    /// </summary>
    /// <param name="hardwareId">The id of the bolt to retrieve</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> GetBoltAsync(string hardwareId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a bolt by its unique RFID Tag
    /// </summary>
    /// <param name="tagId">The unique identifier of the RFID Tag</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> GetBoltByTagAsync(string tagId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a bolt by any unique RFID Tag attached to it (current or previous)
    /// </summary>
    /// <param name="tagId">The unique identifier of the RFID Tag</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> GetBoltByDuplicateTagAsync(string tagId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all bolts on an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the organization</param>
    /// <returns>The bolts were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BoltReadDto>> GetBoltsByOrganizationAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new bolt on an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> CreateBoltAsync(string tenantId, BoltPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all bolts in a group using the group's id
    /// </summary>
    /// <param name="groupId">The id of the group</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolts were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    [System.Obsolete]
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BoltReadDto>> GetBoltsByGroupAsync(string groupId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all bolts in a hardware collection using the hardware collection's id
    /// </summary>
    /// <param name="collectionId">The id of the hardware collection</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolts were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BoltReadDto>> GetBoltsByHardwareCollectionAsync(string collectionId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all bolts in an organization that are currently unassigned to any hardware collection
    /// </summary>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolts were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BoltReadDto>> GetAllUnassignedBoltsAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all bolts in an organization that are manufactured by a selected company
    /// </summary>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolts were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BoltReadDto>> GetAllManufacturedByAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Assigns a bolt to the hardware collection or to the "unassigned" hardware collection
    /// </summary>
    /// <param name="boltId">The id of the bolt to assign to</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was assigned successfully to the hardware collection</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> AssignBoltAsync(string boltId, string tenantId, AssignmentDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Unassigns a bolt from the hardware collection and places it in the "unassigned" hardware collection
    /// </summary>
    /// <param name="boltId">The id of the bolt to unassign</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was unassigned successfully from the hardware collection and placed into the "unassigned" collection</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> UnassignBoltAsync(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Changes the RFID tag attached to the bolt
    /// </summary>
    /// <param name="boltId">The id of the bolt to change the RFID tag of</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt's RFID tag was changed successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> ChangeBoltTagAsync(string boltId, string tenantId, HardwareTagDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a bolt
    /// </summary>
    /// <param name="boltId">The id of the bolt to delete</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was deleted successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteBoltAsync(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates a bolt
    /// </summary>
    /// <param name="boltId">The id of the bolt to update</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The bolt was updated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<BoltReadDto> UpdateBoltAsync(string boltId, string tenantId, BoltPutDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new bolt (reference) measurement
    /// </summary>
    /// <param name="boltId">The id of the bolt</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The measurement was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> CreateBoltReferenceMeasurementAsync(string boltId, string tenantId, ReferenceMeasurementPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the most recent bolt (reference) measurement for a bolt
    /// </summary>
    /// <param name="boltId">The id of the bolt</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The measurement was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> GetLatestBoltReferenceMeasurementAsync(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the most recent bolt measurements for an organization's list of bolts
    /// </summary>
    /// <param name="ids">The ids of the bolts</param>
    /// <returns>The measurements were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IElongationMeasurementReadDto>> GetLatestBoltReferenceMeasurementMultipleAsync(string tenantId, System.Collections.Generic.IEnumerable<string> ids = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all bolt measurements for a bolt
    /// </summary>
    /// <param name="boltId">The id of the bolt</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The measurements were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IElongationMeasurementReadDto>> GetAllBoltMeasurementsAsync(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new bolt (standard) measurement
    /// </summary>
    /// <param name="boltId">The id of the bolt</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The measurement was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> CreateBoltStandardMeasurementAsync(string boltId, string tenantId, StandardMeasurementPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the most recent bolt (standard) measurement for a bolt
    /// </summary>
    /// <param name="boltId">The id of the bolt</param>
    /// <param name="tenantId">The tenant id of the bolt's owner</param>
    /// <returns>The measurement was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> GetLatestBoltStandardMeasurementAsync(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the most recent bolt measurements for an organization's list of bolts
    /// </summary>
    /// <param name="ids">The ids of the bolts</param>
    /// <returns>The measurements were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IElongationMeasurementReadDto>> GetLatestBoltStandardMeasurementMultipleAsync(string tenantId, System.Collections.Generic.IEnumerable<string> ids = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves audit points for a measurement
    /// </summary>
    /// <param name="measurementId">The id of the measurement</param>
    /// <param name="tenantId">The tenant id of the measurement's owner</param>
    /// <returns>The measurement audit was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<MeasurementAudit> GetMeasurementAuditAsync(string measurementId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Gives all material settings used in elnera
    /// </summary>
    /// <returns>All material settings were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<MaterialSettingDto>> MaterialSettingsAsync(System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Gives all bolt types used in elnera
    /// </summary>
    /// <returns>All bolt types were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SettingDto>> BoltTypesAsync(System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Gives all bolt sizes used in elnera
    /// </summary>
    /// <returns>All bolt sizes were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BoltSizeSettingDto>> BoltSizesAsync(System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a calibration rod
    /// </summary>
    /// <param name="calibrationRodId">The id of the calibration rod to retrieve</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The calibration rod was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<CalibrationRodReadDto> GetCalibrationRodAsync(string calibrationRodId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates a calibration rod
    /// </summary>
    /// <param name="calibrationRodId">The id of the calibration rod to update</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The calibration rod was updated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<CalibrationRodReadDto> UpdateCalibrationRodAsync(string calibrationRodId, string tenantId, CalibrationRodPutDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a calibration rod
    /// </summary>
    /// <param name="calibrationRodId">The id of the calibration rod to delete</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The calibration rod was deleted successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteCalibrationRodAsync(string calibrationRodId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a calibration rod by its unique RFID Tag
    /// </summary>
    /// <param name="tagId">The unique identifier of the RFID Tag</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The calibration rod was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<CalibrationRodReadDto> GetCalibrationRodByTagAsync(string tagId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all calibration rods on an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the organization</param>
    /// <returns>The calibration rods were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CalibrationRodReadDto>> GetAllCalibrationRodsAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new calibration rod on an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The calibration rod was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<CalibrationRodReadDto> CreateCalibrationRodAsync(string tenantId, CalibrationRodPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Changes the RFID tag attached to the calibration rod
    /// </summary>
    /// <param name="calibrationRodId">The id of the calibration rod to change the RFID tag of</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The calibration rod's RFID tag was changed successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<CalibrationRodReadDto> ChangeCalibrationRodTagAsync(string calibrationRodId, string tenantId, HardwareTagDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new calibration rod (reference) measurement
    /// </summary>
    /// <param name="calibrationRodId">The id of the calibration rod</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The measurement was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> CreateReferenceMeasurementAsync(string calibrationRodId, string tenantId, ReferenceMeasurementPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the most recent calibration rod (reference) measurement for a calibration rod
    /// </summary>
    /// <param name="calibrationRodId">The id of the calibration rod</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The measurement was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> GetLatestReferenceMeasurementAsync(string calibrationRodId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all calibration rod measurements for an organization's list of calibration rods
    /// </summary>
    /// <param name="ids">The ids of the calibration rods</param>
    /// <returns>The measurements were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IElongationMeasurementReadDto>> GetLatestCalibrationRodReferenceMeasurementMultipleAsync(string tenantId, System.Collections.Generic.IEnumerable<string> ids = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a calibration measurement
    /// </summary>
    /// <param name="measurementId">The id of the calibration measurement to retrieve</param>
    /// <param name="tenantId">The tenant id of the calibration measurement's owner</param>
    /// <returns>The calibration measurement was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> GetCalibrationMeasurementAsync(string measurementId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a new calibration measurement
    /// </summary>
    /// <param name="calibrationRodId">The id of the calibration rod</param>
    /// <param name="tenantId">The tenant id of the calibration rod's owner</param>
    /// <returns>The measurement was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> CreateCalibrationAsync(string calibrationRodId, string tenantId, CalibrationMeasurementPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the latest calibration measurement done with the device and sensor combination
    /// </summary>
    /// <param name="deviceId">The id of the device</param>
    /// <param name="sensorId">The id of the sensor</param>
    /// <param name="tenantId">The tenant id of the calibration's owner</param>
    /// <returns>The calibration was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<IElongationMeasurementReadDto> GetCalibrationOfSensorAndDeviceAsync(string deviceId, string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all calibrations done by an ultrasonic device
    /// </summary>
    /// <param name="deviceId">The id of the ultrasonic device</param>
    /// <param name="tenantId">The tenant id of the calibration's owner</param>
    /// <returns>The calibrations were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IElongationMeasurementReadDto>> GetCalibrationsByDeviceAsync(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch all domain events
    /// </summary>
    /// <param name="domain">Domain that the event(s) belong to</param>
    /// <param name="domainReferenceId">Used to identify a specific ressource within a domain</param>
    /// <param name="tenantId">The tenant id of the resources owner</param>
    /// <param name="eventAction">Available action that an event implements (f.ex CREATED, UPDATED or DELETED)</param>
    /// <param name="startDate">Event start date</param>
    /// <param name="endDate">Event end date</param>
    /// <param name="sortBy">Sort by</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <param name="ascending">Ordering direction</param>
    /// <returns>Measurement events was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DomainEventRecord>> FetchEventsAsync(string domain, string domainReferenceId, string tenantId, string eventAction = null, System.Nullable<System.DateTimeOffset> startDate = default, System.Nullable<System.DateTimeOffset> endDate = default, string sortBy = null, System.Nullable<int> pageIndex = default, System.Nullable<int> pageSize = default, System.Nullable<bool> ascending = default, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets hardware constraints for a collection
    /// </summary>
    /// <param name="collectionId">The hardware collection id</param>
    /// <param name="tenantId">The tenant id of the hardware collection's owner</param>
    /// <returns>The hardware constraints for the collection were retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<HardwareCollectionConstraintsReadDto> GetHardwareConstraintsAsync(string collectionId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Sets hardware constraints for a collection
    /// </summary>
    /// <param name="collectionId">The hardware collection id</param>
    /// <param name="tenantId">The tenant id of the hardware collection's owner</param>
    /// <returns>The hardware constraints for the collection were set successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<HardwareCollectionConstraintsReadDto> SetHardwareConstraintsAsync(string collectionId, string tenantId, HardwareCollectionConstraintsWriteDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes hardware constraints for a collection and the descendant sub collections
    /// </summary>
    /// <param name="collectionId">The hardware collection id</param>
    /// <param name="tenantId">The tenant id of the hardware collection's owner</param>
    /// <returns>The hardware constraints for the collections were deleted successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteHardwareConstraintsAsync(string collectionId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Purges all measurements for an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the organization</param>
    /// <returns>All measurements were purged successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DomainEventRecord>> PurgeAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

}
