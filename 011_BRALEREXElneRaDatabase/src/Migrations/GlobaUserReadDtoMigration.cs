/*
 * Describes the LiteDB collection for GlobalUserReadDto records to the shared migration base,
 * keying each record by its Id.
 */
using System.Linq.Expressions;
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;

namespace BRALEREX.ElneRa.Database.Migrations;

public class GlobaUserReadDtoMigration : CollectionSchemaMigration<GlobalUserReadDto>
{
    protected override Expression<Func<GlobalUserReadDto, object>> DefineId()
    {
        return x => x.Id;
    }

    /// <summary>
    /// Empty body: no secondary indexes are declared.
    /// </summary>
    protected override void DefineIndexes(ILiteCollection<GlobalUserReadDto> col)
    {
    }
}
