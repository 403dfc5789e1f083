/*
 * Schema for TreeNodeReadDto documents: RefId, not an Id property, is the document id, and there
 * are no secondary indexes.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.Structure;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class TreeNodeReadDtoMigration : CollectionSchemaMigration<TreeNodeReadDto>
    {
        protected override Expression<Func<TreeNodeReadDto, object>> DefineId() =>
            x => x.RefId;

        protected override void DefineIndexes(ILiteCollection<TreeNodeReadDto> col)
        {
        }
    }
}
