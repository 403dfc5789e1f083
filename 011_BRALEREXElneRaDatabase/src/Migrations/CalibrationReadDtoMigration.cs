using LiteDB;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    /// <summary>
    /// Schema for CalibrationReadDto documents keyed by Id. It adds four non-unique indexes on
    /// MeasuredAt, DeviceId, TenantId and SensorId so queries filtering or sorting on any one of
    /// them can use an index.
    /// </summary>
    public class CalibrationReadDtoMigration : CollectionSchemaMigration<CalibrationReadDto>
    {
        protected override Expression<Func<CalibrationReadDto, object>> DefineId() =>
            x => x.Id;

        protected override void DefineIndexes(ILiteCollection<CalibrationReadDto> col)
        {
            col.EnsureIndex(x => x.MeasuredAt, false);
            col.EnsureIndex(x => x.DeviceId, false);
            col.EnsureIndex(x => x.TenantId, false);
            col.EnsureIndex(x => x.SensorId, false);
        }
    }
}
