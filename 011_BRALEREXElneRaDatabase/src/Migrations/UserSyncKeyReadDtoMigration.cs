/*
 * Picks Secret as the id selector for UserSyncKeyCreateDto documents and defines no indexes.
 */
using System.Linq.Expressions;
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;

namespace BRALEREX.ElneRa.Database.Migrations;

public class UserSyncKeyReadDtoMigration: CollectionSchemaMigration<UserSyncKeyCreateDto>
{
    protected override Expression<Func<UserSyncKeyCreateDto, object>> DefineId() {
        return x => x.Secret;
    }

    protected override void DefineIndexes(ILiteCollection<UserSyncKeyCreateDto> col) {
        // The empty body leaves the collection with no extra indexes.
        return;
    }
}
