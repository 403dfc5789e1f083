/*
 * Schema for TenantReadDto documents, despite the class name: Id is the id selector and no
 * secondary indexes are created.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class OrganizationReadDtoMigration : CollectionSchemaMigration<TenantReadDto>
    {
        protected override Expression<Func<TenantReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<TenantReadDto> col)
        {
        }
    }
}
