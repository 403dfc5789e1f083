/*
 * Keys SettingDto documents by Value, without secondary indexes.
 */
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class BoltTypeSettingMigration : CollectionSchemaMigration<SettingDto>
{
    /// <summary>
    /// Settings with equal Value share a key; an upsert overwrites the earlier one.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<SettingDto, object>> DefineId()
        => x => x.Value; // Needed to default when fetch from api

    protected override void DefineIndexes(ILiteCollection<SettingDto> col)
    {
        
    }
}
