/*
 * Keys MaterialSettingDto documents by Value, with no secondary indexes.
 */
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class MaterialSettingMigration : CollectionSchemaMigration<MaterialSettingDto>
{
    /// <summary>
    /// Materials with equal Value share a key, so an upsert overwrites.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<MaterialSettingDto, object>> DefineId()
        => x => x.Value; // Needed to default when fetch from api

    protected override void DefineIndexes(ILiteCollection<MaterialSettingDto> col)
    {
        
    }
}
