/*
 * Schema for MeasurementRecordReadDto documents keyed by Id. Instead of indexing single fields, it
 * builds two named indexes over string expressions that join DeviceId, SensorId and Type with '|'
 * separators.
 */
using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class MeasurementRecordReadDtoMigration : CollectionSchemaMigration<MeasurementRecordReadDto>
    {
        protected override Expression<Func<MeasurementRecordReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<MeasurementRecordReadDto> col)
        {
            // For DeviceId "d1", SensorId "s2" and Type "T", the key is "d1|s2|T". A query
            // benefits only if it filters on this same concatenated expression.
            col.EnsureIndex("ByDeviceSensorCalibration", BsonExpression.Create("DeviceId + '|' + SensorId + '|' + Type"));
            // The same key without the sensor part, so "d1|T" for the example above, which covers
            // device-wide lookups of one Type.
            col.EnsureIndex("ByDeviceCalibration", BsonExpression.Create("DeviceId + '|' + Type"));
        }
    }
}
