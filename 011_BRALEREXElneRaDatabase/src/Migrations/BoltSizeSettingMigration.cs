/*
 * Keys BoltSizeSettingDto documents by Value and adds no secondary indexes.
 */
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class BoltSizeSettingMigration : CollectionSchemaMigration<BoltSizeSettingDto>
{
    /// <summary>
    /// Equal Value means one key, so an upsert replaces the earlier setting.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<BoltSizeSettingDto, object>> DefineId()
        => x => x.Value; // Needed to default when fetch from api

    protected override void DefineIndexes(ILiteCollection<BoltSizeSettingDto> col)
    {
        
    }
}
