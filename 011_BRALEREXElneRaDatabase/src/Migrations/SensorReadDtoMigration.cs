/*
 * Schema for SensorReadDto documents keyed by Id, with a unique index on CurrentTag.TagId so no
 * two stored sensors share a tag id.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class SensorReadDtoMigration : CollectionSchemaMigration<SensorReadDto>
    {
        protected override Expression<Func<SensorReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<SensorReadDto> col)
        {
            col.EnsureIndex(x => x.CurrentTag.TagId, true);
        }
    }
}
