/*
 * Schema for SensorSettingsDto documents. It defines no indexes and does not override DefineId.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class SensorSettingsDtoMigration : CollectionSchemaMigration<SensorSettingsDto>
    {
        protected override void DefineIndexes(ILiteCollection<SensorSettingsDto> col)
        {
        }
    }
}
