/*
 * Keys SensorReadDto documents by Id and indexes their current tag id.
 */
using BRALEREX.ElneRa.Http.DeviceManagement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class SensorReadMigration : CollectionSchemaMigration<SensorReadDto>
{
    protected override System.Linq.Expressions.Expression<Func<SensorReadDto, object>> DefineId()
        => x => x.Id;

    protected override void DefineIndexes(ILiteCollection<SensorReadDto> col)
    {
        // Unique, so two sensors cannot carry the same tag id.
        col.EnsureIndex(x => x.CurrentTag.TagId, unique: true);
    }
}
