/*
 * Schema for DeviceReadDto documents keyed by Id, with a unique index on MachineId, so each
 * machine id can appear on at most one stored device.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class DeviceReadDtoMigration : CollectionSchemaMigration<DeviceReadDto>
    {
        protected override Expression<Func<DeviceReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<DeviceReadDto> col)
        {
            col.EnsureIndex(x => x.MachineId, true);
        }
    }
}
