/*
 * Schema for CalibrationRodReadDto documents keyed by Id, with a unique index on CurrentTag.TagId.
 * Two rods can therefore never be stored with the same tag id.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class CalibrationRodReadDtoMigration : CollectionSchemaMigration<CalibrationRodReadDto>
    {
        protected override Expression<Func<CalibrationRodReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<CalibrationRodReadDto> col)
        {
            col.EnsureIndex(x => x.CurrentTag.TagId, true);
        }
    }
}
