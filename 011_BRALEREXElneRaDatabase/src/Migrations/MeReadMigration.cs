/*
 * Keys MeReadDto documents by Id; no secondary indexes are defined.
 */
using BRALEREX.ElneRa.Http.UserManagement;

namespace BRALEREX.ElneRa.Database.Migrations;

public class MeReadMigration : CollectionSchemaMigration<MeReadDto>
{
    protected override System.Linq.Expressions.Expression<Func<MeReadDto, object>> DefineId()
        => x => x.Id; // Needed to default when fetch from api

    /// <summary>
    /// Filters on fields other than Id scan every document.
    /// </summary>
    protected override void DefineIndexes(LiteDB.ILiteCollection<MeReadDto> col)
    {
        
    }
}
