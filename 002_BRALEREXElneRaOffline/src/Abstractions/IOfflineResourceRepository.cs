/*
 * Declares local storage for tagged-hardware read DTOs. Save methods take a bolt, calibration rod,
 * sensor or calibration read DTO and report success as a bool. The get methods look items up by id
 * and also return a reference measurement for a bolt and the current organization as a string.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Offline.Abstractions;

public interface IOfflineResourceRepository
{
    /// <summary>
    /// This overload takes a bolt id and a single measurement record, while the next one takes a
    /// whole bolt read DTO.
    /// </summary>
    Task<bool> SaveLocalBoltReadDtoAsync(string boltId, MeasurementRecordReadDto readDto, CancellationToken cancellationToken = default);
    Task<bool> SaveLocalBoltReadDtoAsync(BoltReadDto readDto, CancellationToken cancellationToken = default);
    Task<bool> SaveLocalCalibrationRodReadDtoAsync(CalibrationRodReadDto readDto, CancellationToken cancellationToken = default);
    Task<bool> SaveLocalSensorReadDtoAsync(SensorReadDto readDto, CancellationToken cancellationToken = default);
    Task<bool> SaveLocalCalibrationReadDtoAsync(CalibrationReadDto readDto, CancellationToken cancellationToken = default);

    Task<BoltReadDto> GetBoltReadDtoAsync(string id, CancellationToken cancellationToken = default);

    Task<CalibrationReadDto> GetCalibrationAsync(string calibrationId, CancellationToken cancellationToken = default);

    Task<CalibrationRodReadDto> GetCalibrationRodAsync(string rodId, CancellationToken cancellationToken = default);

	Task<MeasurementRecordReadDto> GetReferenceMeasurementAsync(string boltId, CancellationToken cancellationToken = default);

	Task<string> GetCurrentOrgAsync(CancellationToken cancellationToken = default);
}
