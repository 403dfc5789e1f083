/*
 * Schema for UserSyncKeyCreateDto documents: the Secret property is used as the document id, and
 * no secondary indexes are defined.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class UserSyncKeyReadDtoMigration : CollectionSchemaMigration<UserSyncKeyCreateDto>
    {
        protected override Expression<Func<UserSyncKeyCreateDto, object>> DefineId() =>
            x => x.Secret;

        protected override void DefineIndexes(ILiteCollection<UserSyncKeyCreateDto> col)
        {
        }
    }
}
