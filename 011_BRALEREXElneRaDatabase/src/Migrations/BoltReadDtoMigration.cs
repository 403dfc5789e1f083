/*
 * Schema for BoltReadDto documents, keyed by Id. It ensures one unique index on the nested
 * CurrentTag.TagId path and two non-unique indexes on the Assignment sub-document's Index and
 * BoltConnection values.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class BoltReadDtoMigration : CollectionSchemaMigration<BoltReadDto>
    {
        protected override Expression<Func<BoltReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<BoltReadDto> col)
        {
            // Unique, so storing a second bolt whose CurrentTag.TagId equals an existing bolt's is
            // rejected.
            col.EnsureIndex(x => x.CurrentTag.TagId, true);
            col.EnsureIndex(x => x.Assignment.Index, false);
            col.EnsureIndex(x => x.Assignment.BoltConnection, false);
        }
    }
}
