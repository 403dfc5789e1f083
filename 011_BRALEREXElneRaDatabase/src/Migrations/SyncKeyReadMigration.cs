/*
 * Describes the LiteDB collection of SyncKeyReadDto records to the migration base, with no extra
 * indexes declared.
 */
using System.Linq.Expressions;
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;

namespace BRALEREX.ElneRa.Database.Migrations;

public class SyncKeyReadMigration : CollectionSchemaMigration<SyncKeyReadDto>
{
    protected override Expression<Func<SyncKeyReadDto, object>> DefineId()
    {
        // The Secret value, not an Id field, is the document key.
        return x => x.Secret;
    }

    protected override void DefineIndexes(ILiteCollection<SyncKeyReadDto> col)
    {
    }
}
