/*
 * Reads and writes offline copies of bolts, calibrations, rods, sensors and the tenant in the
 * local database, with one collection per DTO type. Lookups match on Id. Each save awaits SetAsync
 * on the matching collection and then reports true, so a failed write surfaces as an exception
 * rather than as false. The measurement overload of SaveLocalBoltReadDtoAsync is the only method
 * that edits a loaded record before writing it back.
 */
using System.Threading;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Abstractions;

namespace BRALEREX.ElneRa.OfflineResolver.Implementations;

public class OfflineResourceRepositoryResolver : IOfflineResourceRepository
{
	public async Task<BoltReadDto?> GetBoltReadDtoAsync(string id, CancellationToken cancellationToken = default)
		=> await OfflineDatabaseCollection<BoltReadDto>.GetOneAsync(x => x.Id == id).ConfigureAwait(false);

	/// <summary>
	/// Reports the Id of the first stored tenant record as the current organization.
	/// </summary>
	public async Task<string?> GetCurrentOrgAsync(CancellationToken cancellationToken = default)
	{
		var org = await OfflineDatabaseCollection<TenantReadDto>.GetFirstAsync().ConfigureAwait(false);
		return org.Id;
	}

	public async Task<CalibrationReadDto?> GetCalibrationAsync(string calibrationId, CancellationToken cancellationToken = default)
		=> await OfflineDatabaseCollection<CalibrationReadDto>
		.GetOneAsync(x => x.Id == calibrationId).ConfigureAwait(false);

	public async Task<CalibrationRodReadDto?> GetCalibrationRodAsync(string rodId, CancellationToken cancellationToken)
		=> await OfflineDatabaseCollection<CalibrationRodReadDto>.GetOneAsync(x => x.Id == rodId).ConfigureAwait(false);

	/// <summary>
	/// Reads the reference from the stored bolt rather than from a separate collection; an unknown
	/// boltId yields null.
	/// </summary>
	public async Task<MeasurementRecordReadDto?> GetReferenceMeasurementAsync(string boltId, CancellationToken cancellationToken = default)
	{
		var dto = await OfflineDatabaseCollection<BoltReadDto>
				.GetOneAsync(x => x.Id == boltId).ConfigureAwait(false);
		return dto?.ActiveReferenceMeasurement;
	}

	/// <summary>
	/// The record's Type picks the slot it replaces: Reference sets ActiveReferenceMeasurement,
	/// Elongation sets LatestElongationMeasurement, and any other type throws before anything is
	/// written. Every accepted record is also appended to MeasurementHistory, so the history grows
	/// by one on each call.
	/// </summary>
	public async Task<bool> SaveLocalBoltReadDtoAsync(string boltId, MeasurementRecordReadDto readDto, CancellationToken cancellationToken = default)
	{
		BoltReadDto? dto = await OfflineDatabaseCollection<BoltReadDto>
			.GetOneAsync(x => x.Id == boltId).ConfigureAwait(false);
		if (readDto.Type == MeasurementType.Reference) dto.ActiveReferenceMeasurement = readDto;
		else if (readDto.Type == MeasurementType.Elongation) dto.LatestElongationMeasurement = readDto;
		else throw new System.InvalidOperationException("cannot add MeasurementRecordReadDto with type = " + readDto.Type);

		// The updated bolt is written back to the local database.
		dto.MeasurementHistory.Add(readDto);
		await OfflineDatabaseCollection<BoltReadDto>.SetAsync(dto).ConfigureAwait(false);

		return true;
	}

	public async Task<bool> SaveLocalCalibrationRodReadDtoAsync(CalibrationRodReadDto readDto, CancellationToken cancellationToken = default)
	{
		await OfflineDatabaseCollection<CalibrationRodReadDto>.SetAsync(readDto).ConfigureAwait(false);
		return true;
	}

	public async Task<bool> SaveLocalSensorReadDtoAsync(SensorReadDto readDto, CancellationToken cancellationToken = default)
	{
		await OfflineDatabaseCollection<SensorReadDto>.SetAsync(readDto).ConfigureAwait(false);
		return true;
	}

	public async Task<bool> SaveLocalCalibrationReadDtoAsync(CalibrationReadDto readDto, CancellationToken cancellationToken = default)
	{
		await OfflineDatabaseCollection<CalibrationReadDto>.SetAsync(readDto).ConfigureAwait(false);
		return true;
	}

	/// <summary>
	/// Unlike the measurement overload, this stores the given bolt object directly without loading
	/// the existing one.
	/// </summary>
	public async Task<bool> SaveLocalBoltReadDtoAsync(BoltReadDto readDto, CancellationToken cancellationToken = default)
	{
		await OfflineDatabaseCollection<BoltReadDto>.SetAsync(readDto).ConfigureAwait(false);
		return true;
	}
}
