/*
 * Gives the migration base the id selector and index setup for the LiteDB collection of MeReadDto
 * records.
 */
using System.Linq.Expressions;
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;

namespace BRALEREX.ElneRa.Database.Migrations;

public class MeReadDtoMigration : CollectionSchemaMigration<MeReadDto>
{
    protected override Expression<Func<MeReadDto, object>> DefineId()
    {
        // Each record is keyed by its Id.
        return x => x.Id;
    }

    protected override void DefineIndexes(ILiteCollection<MeReadDto> col)
    {
    }
}
