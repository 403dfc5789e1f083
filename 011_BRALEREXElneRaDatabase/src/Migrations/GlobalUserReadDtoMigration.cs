/*
 * Schema for GlobalUserReadDto documents: the Id property is given as the id selector, and the
 * collection gets no secondary indexes.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class GlobalUserReadDtoMigration : CollectionSchemaMigration<GlobalUserReadDto>
    {
        protected override Expression<Func<GlobalUserReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<GlobalUserReadDto> col)
        {
        }
    }
}
