/*
 * Keys BoltReadDto documents by Id and indexes them.
 */
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class BoltReadMigration : CollectionSchemaMigration<BoltReadDto>
{
    protected override System.Linq.Expressions.Expression<Func<BoltReadDto, object>> DefineId()
        => x => x.Id;

    protected override void DefineIndexes(ILiteCollection<BoltReadDto> col)
    {
        // Unique: a second bolt carrying the same tag id is rejected.
        col.EnsureIndex(x => x.CurrentTag.TagId, unique: true);
        // Many bolts may share an Assigned value.
        col.EnsureIndex(x => x.Assigned, unique:false);
    }
}
