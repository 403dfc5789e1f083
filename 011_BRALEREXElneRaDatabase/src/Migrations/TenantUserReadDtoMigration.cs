/*
 * Schema for TenantUserReadDto documents: Id is the id selector handed to the base class, and no
 * secondary indexes are created.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class TenantUserReadDtoMigration : CollectionSchemaMigration<TenantUserReadDto>
    {
        protected override Expression<Func<TenantUserReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<TenantUserReadDto> col)
        {
        }
    }
}
