using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Http.TaggedHardware
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface ITaggedHardwareApi
    {
        System.Threading.Tasks.Task<BoltReadDto> GetBoltV2Async(string boltId, string tenantId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> EraseBoltV2Async(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<BoltReadDto> GetBoltByTagV2Async(string tagId, string tenantId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> GetBoltGlobalV2Async(string boltId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<BoltReadDto> GetBoltByTagGlobalV2Async(string tagId, bool? includeArchived = null, bool? includeMeasurements = null, bool? generateWaveForm = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDtoPageDto> GetBoltsOfBoltConnectionV2Async(string boltConnectionId, string tenantId, string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<CharacteristicPretensionDto> GetCharacteristicPretensionOfBoltConnectionV2Async(string boltConnectionId, string tenantId, System.DateTimeOffset? measuredAtStart = null, System.DateTimeOffset? measuredAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltConnectionBoltDetailsDto> GetBoltConnectionBoltDetailsV2Async(string boltConnectionId, string tenantId, System.DateTimeOffset? measuredAtStart = null, System.DateTimeOffset? measuredAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDtoPageDto> GetBoltsOfManufacturerV2Async(string tenantId, string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDtoPageDto> GetUnassignedBoltsGlobalV2Async(string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, bool? includeMeasurements = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDtoPageDto> GetUnassignedBoltsV2Async(string tenantId, string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDtoPageDto> GetAllBoltsV2Async(string tenantId, string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> RegisterBoltV2Async(string tenantId, BoltRegisterDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BoltReadDto>> GetBoltsByIdsV2Async(string tenantId, bool? includeArchived = null, System.Collections.Generic.IEnumerable<string> ids = null, bool? includeMeasurements = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> UnassignBoltV2Async(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> SetActiveReferenceMeasurementOnBoltV2Async(string boltId, string measurementId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> RecordManualBoltMeasurementV2Async(string boltId, string tenantId, RecordManualMeasurementDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> ChangeMeasurementCommentV2Async(string boltId, string measurementId, string tenantId, SetMeasurementCommentDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> ArchiveMeasurementV2Async(string boltId, string measurementId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> RestoreMeasurementV2Async(string boltId, string measurementId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> EraseMeasurementV2Async(string boltId, string measurementId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> RestoreBoltV2Async(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<BoltReadDto> ReplaceBoltTagV2Async(string boltId, string tenantId, ReplaceTagDto body = null, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<BoltReadDto> InvalidateBoltTagV2Async(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> RecordReferenceBoltMeasurementV2Async(string boltId, string tenantId, RecordMeasurementDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> RecordElongationBoltMeasurementV2Async(string boltId, string tenantId, RecordMeasurementDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> ChangePhysicalPropertiesOnBoltV2Async(string boltId, string tenantId, BoltChangePhysicalPropertiesDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> AssignBoltToBoltConnectionV2Async(string boltId, string tenantId, AssignDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<BoltReadDto> ArchiveBoltV2Async(string boltId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationReadDto> GetCalibrationV2Async(string calibrationId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CalibrationReadDto>> GetCalibrationByIdsV2Async(string tenantId, System.Collections.Generic.IEnumerable<string> calibrationIds = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationWithRelatedHardwareReadDtoPageDto> GetCalibrationsV2Async(string tenantId, int? skip = null, int? take = null, string deviceId = null, string sensorId = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationReadDto> RecordCalibrationV2Async(string tenantId, RecordCalibrationDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CalibrationReadDto>> GetNewestCalibrationOfDeviceV2Async(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationReadDto> GetNewestCalibrationOfDeviceAndSensorV2Async(string deviceId, string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationRodReadDto> GetCalibrationRodV2Async(string rodId, string tenantId, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationRodReadDto> EraseCalibrationRodV2Async(string rodId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<CalibrationRodReadDto> GetCalibrationRodByTagV2Async(string tag, string tenantId, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationRodReadDtoPageDto> GetAllCalibrationRodsV2Async(string tenantId, string sortBy = null, bool? ascending = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationRodReadDto> RegisterCalibrationRodV2Async(string tenantId, RegisterCalibrationRodDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CalibrationRodReadDto>> GetCalibrationRodsByIdsV2Async(string tenantId, System.Collections.Generic.IEnumerable<string> rodIds = null, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationRodReadDto> RestoreCalibrationRodV2Async(string rodId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<CalibrationRodReadDto> ReplaceCalibrationRodTagV2Async(string rodId, string tenantId, ReplaceTagDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationRodReadDto> RecordCalibrationRodReferenceMeasurementV2Async(string rodId, string tenantId, RecordMeasurementDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<CalibrationRodReadDto> ArchiveCalibrationRodV2Async(string rodId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDto> GetDeviceV2Async(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task EraseDeviceV2Async(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDto> GetDeviceByMachineIdV2Async(string machineId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDtoPageDto> GetAllDevicesV2Async(string sortBy = null, bool? ascending = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDtoPageDto> GetAllByOrganizationUsageV2Async(string tenantId, string sortBy = null, bool? ascending = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDto> CreateDeviceV2Async(string tenantId, DeviceSelfRegisterDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDto> UpdateVersionsV2Async(string deviceId, string tenantId, DeviceVersionPatchDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDto> ArchiveDeviceV2Async(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<DeviceReadDto> RestoreDeviceV2Async(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDto> GetSensorV2Async(string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDto> UpdateSensorV2Async(string sensorId, string tenantId, SensorPutDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task EraseSensorV2Async(string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDtoPageDto> GetAllSensorsV2Async(System.Collections.Generic.IEnumerable<string> sensorIds = null, string sortBy = null, bool? ascending = null, SensorSize? size = null, SensorFrequency? frequency = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<SensorReadDto> GetSensorByTagV2Async(string tagId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDtoPageDto> GetSensorsOfDeviceV2Async(string deviceId, string tenantId, string sortBy = null, bool? ascending = null, SensorSize? size = null, SensorFrequency? frequency = null, int? skip = null, int? take = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDtoPageDto> GetSensorsOfTenantV2Async(string tenantId, string sortBy = null, bool? ascending = null, SensorSize? size = null, SensorFrequency? frequency = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDto> CreateSensorV2Async(string tenantId, SensorPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDto> ArchiveSensorV2Async(string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorReadDto> RestoreSensorV2Async(string sensorId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        [System.Obsolete]
        System.Threading.Tasks.Task<SensorReadDto> SensorReplaceTagV2Async(string sensorId, string tenantId, ReplaceTagDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<SensorSettingsDto> GetSensorSettingsV2Async(string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TaggedHardwareLookupByTagReadDto> GetTaggedHardwareByTagV2Async(string tagId, string tenantId, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TaggedHardwareLookupByTagReadDto> GetTaggedHardwareByTagGlobalV2Async(string tagId, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TaggedHardwareLookupByTagReadDto> ReplaceTaggedHardwareByTagV2Async(string tagId, string tenantId, ReplaceTagDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TaggedHardwareLookupByTagReadDto> InvalidateTaggedHardwareByTagV2Async(string tagId, string tenantId, System.Threading.CancellationToken cancellationToken = default);
    }
}
