/*
 * Schema for EulaReadDto documents: Id is the id selector passed to the base class, and no
 * secondary indexes are defined.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.UserManagement;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class EulaReadDtoMigration : CollectionSchemaMigration<EulaReadDto>
    {
        protected override Expression<Func<EulaReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<EulaReadDto> col)
        {
        }
    }
}
