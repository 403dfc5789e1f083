/*
 * Keys HardwareCollectionReadDto documents by Id and defines no secondary indexes.
 */
using BRALEREX.ElneRa.Http.ProjectManagement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class HardwareCollectionReadMigration : CollectionSchemaMigration<HardwareCollectionReadDto>
{
    protected override System.Linq.Expressions.Expression<Func<HardwareCollectionReadDto, object>> DefineId()
        => x => x.Id; // Needed to default when fetch from api

    /// <summary>
    /// Without indexes, lookups other than by Id scan the whole collection.
    /// </summary>
    protected override void DefineIndexes(ILiteCollection<HardwareCollectionReadDto> col)
    {
    }
}
