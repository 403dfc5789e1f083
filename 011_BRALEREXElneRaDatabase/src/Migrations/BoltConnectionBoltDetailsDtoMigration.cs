/*
 * Schema for BoltConnectionBoltDetailsDto documents: BoltConnectionId is handed to the
 * CollectionSchemaMigration base as the id selector, and one non-unique index on
 * TotalNumberOfBolts is ensured.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class BoltConnectionBoltDetailsDtoMigration : CollectionSchemaMigration<BoltConnectionBoltDetailsDto>
    {
        protected override Expression<Func<BoltConnectionBoltDetailsDto, object>> DefineId() =>
            x => x.BoltConnectionId;

        protected override void DefineIndexes(ILiteCollection<BoltConnectionBoltDetailsDto> col)
        {
            col.EnsureIndex(x => x.TotalNumberOfBolts);
        }
    }
}
