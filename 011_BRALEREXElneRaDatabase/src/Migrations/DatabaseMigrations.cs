/*
 * Declares, for each stored DTO type, which member is its LiteDB document id and which secondary
 * indexes its collection gets, by overriding the two hooks of CollectionSchemaMigration<T>.
 * DefineId returns an expression selecting the key member. DefineIndexes calls EnsureIndex, which
 * creates an index only if it is missing, so running it on every open is harmless. Unique indexes
 * also act as integrity rules, because LiteDB refuses a second document with the same indexed
 * value.
 */
using System.Linq.Expressions;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Queue;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class TreeNodeReadDtoMigration : CollectionSchemaMigration<TreeNodeReadDto>
{
    /// <summary>
    /// Tree nodes are keyed by RefId rather than an Id member, so upserting a node whose RefId
    /// already exists replaces that document.
    /// </summary>
    protected override Expression<Func<TreeNodeReadDto, object>> DefineId()
    {
        return x => x.RefId;
    }

    /// <summary>
    /// No secondary indexes here, so queries on anything but the key scan the whole collection.
    /// </summary>
    protected override void DefineIndexes(ILiteCollection<TreeNodeReadDto> col)
    { }
}

public class OrganizationReadDtoMigration : CollectionSchemaMigration<TenantReadDto>
{
    protected override Expression<Func<TenantReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<TenantReadDto> col)
    { }
}

public class TenantUserReadDtoMigration : CollectionSchemaMigration<TenantUserReadDto>
{
    protected override Expression<Func<TenantUserReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<TenantUserReadDto> col)
    { }
}

public class GlobalUserReadDtoMigration : CollectionSchemaMigration<GlobalUserReadDto>
{
    protected override Expression<Func<GlobalUserReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<GlobalUserReadDto> col)
    { }
}

public class EulaReadDtoMigration : CollectionSchemaMigration<EulaReadDto>
{
    protected override Expression<Func<EulaReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<EulaReadDto> col)
    { }
}

public class CalibrationReadDtoMigration : CollectionSchemaMigration<CalibrationReadDto>
{
    protected override Expression<Func<CalibrationReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    /// <summary>
    /// Four single-field indexes let calibrations be filtered by measurement time, device, tenant
    /// or sensor without a full scan.
    /// </summary>
    protected override void DefineIndexes(ILiteCollection<CalibrationReadDto> col)
    {
        col.EnsureIndex(x => x.MeasuredAt);
        col.EnsureIndex(x => x.DeviceId);
        col.EnsureIndex(x => x.TenantId);
        col.EnsureIndex(x => x.SensorId);
    }
}

public class CalibrationRodReadDtoMigration : CollectionSchemaMigration<CalibrationRodReadDto>
{
    protected override Expression<Func<CalibrationRodReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<CalibrationRodReadDto> col)
    {
        // The unique index on the nested tag id means a write of a second rod with the same TagId
        // throws, so one tag identifies at most one rod.
        col.EnsureIndex(x => x.CurrentTag.TagId, true);
    }
}

public class DeviceReadDtoMigration : CollectionSchemaMigration<DeviceReadDto>
{
    protected override Expression<Func<DeviceReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<DeviceReadDto> col)
    {
        // A unique MachineId allows at most one device per machine, and a duplicate makes the
        // write fail.
        col.EnsureIndex(x => x.MachineId, unique: true);
    }
}

public class BoltConnectionReadDtoMigration : CollectionSchemaMigration<BoltConnectionReadDto>
{
    protected override Expression<Func<BoltConnectionReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<BoltConnectionReadDto> col)
    { }
}

public class BoltConnectionBoltDetailsDtoMigration : CollectionSchemaMigration<BoltConnectionBoltDetailsDto>
{
    protected override Expression<Func<BoltConnectionBoltDetailsDto, object>> DefineId()
    {
        // Keyed by BoltConnectionId, so each connection has at most one details document, and
        // setting it again overwrites it.
        return x => x.BoltConnectionId;
    }

    protected override void DefineIndexes(ILiteCollection<BoltConnectionBoltDetailsDto> col)
    {
        col.EnsureIndex(x => x.TotalNumberOfBolts);
    }
}

public class BoltReadDtoMigration : CollectionSchemaMigration<BoltReadDto>
{
    protected override Expression<Func<BoltReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<BoltReadDto> col)
    {
        col.EnsureIndex(x => x.CurrentTag.TagId, true);
        // Non-unique indexes on the assignment let bolts be looked up by their position index or
        // by their bolt connection.
        col.EnsureIndex(x => x.Assignment.Index);
        col.EnsureIndex(x => x.Assignment.BoltConnection);
    }
}

public class MeasurementRecordReadDtoMigration : CollectionSchemaMigration<MeasurementRecordReadDto>
{
    protected override Expression<Func<MeasurementRecordReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    /// <summary>
    /// Both indexes key on a string joined from fields with '|', such as "D1|S2|Zero" for device
    /// D1, sensor S2, type Zero. The separator keeps "A"+"BC" apart from "AB"+"C". A query can use
    /// these indexes only if it filters on the same expression.
    /// </summary>
    protected override void DefineIndexes(ILiteCollection<MeasurementRecordReadDto> col)
    {
        // Create Index
        col.EnsureIndex(
            "ByDeviceSensorCalibration",
            BsonExpression.Create("DeviceId + '|' + SensorId + '|' + Type"),
            unique: false);

        // Create Index
        col.EnsureIndex(
            "ByDeviceCalibration",
            BsonExpression.Create("DeviceId + '|' + Type"),
            unique: false);
    }
}

public class SensorReadDtoMigration : CollectionSchemaMigration<SensorReadDto>
{
    protected override Expression<Func<SensorReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<SensorReadDto> col)
    {
        col.EnsureIndex(x => x.CurrentTag.TagId, true);
    }
}

public class SensorSettingsDtoMigration : CollectionSchemaMigration<SensorSettingsDto>
{
    /// <summary>
    /// Only DefineIndexes is overridden, so the id comes from whatever the base class supplies.
    /// </summary>
    protected override void DefineIndexes(ILiteCollection<SensorSettingsDto> col)
    { }
}

public class OfflineRequestQueueItemMigration : CollectionSchemaMigration<OfflineRequestQueueItem>
{
    protected override Expression<Func<OfflineRequestQueueItem, object>> DefineId()
    {
        // Keyed by RequestId, so re-queuing a request with the same id replaces the stored item
        // instead of adding a second one.
        return x => x.RequestId;
    }

    protected override void DefineIndexes(ILiteCollection<OfflineRequestQueueItem> col)
    { }
}
