using LiteDB;
using BRALEREX.ElneRa.Http.Structure;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    /// <summary>
    /// Schema for BoltConnectionReadDto documents: the Id property is the id selector given to the
    /// base class, and no secondary indexes are created.
    /// </summary>
    public class BoltConnectionReadDtoMigration : CollectionSchemaMigration<BoltConnectionReadDto>
    {
        protected override Expression<Func<BoltConnectionReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<BoltConnectionReadDto> col)
        {
        }
    }
}
