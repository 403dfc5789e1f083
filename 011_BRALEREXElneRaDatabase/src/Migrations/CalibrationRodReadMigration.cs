/*
 * Keys CalibrationRodReadDto documents by Id and indexes their tag id.
 */
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class CalibrationRodReadMigration : CollectionSchemaMigration<CalibrationRodReadDto>
{
    protected override System.Linq.Expressions.Expression<Func<CalibrationRodReadDto, object>> DefineId()
        => x => x.Id;

    protected override void DefineIndexes(ILiteCollection<CalibrationRodReadDto> col)
    {
        // Unique, so two calibration rods cannot hold the same tag id.
        col.EnsureIndex(x => x.CurrentTag.TagId, unique: true);
    }
}
