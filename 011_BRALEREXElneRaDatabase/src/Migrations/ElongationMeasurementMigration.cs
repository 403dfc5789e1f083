/*
 * Keys elongation measurements by Id and adds two non-unique composite lookup indexes, one by
 * hardware reference and one by device and sensor.
 */
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class ElongationMeasurementMigration : CollectionSchemaMigration<IElongationMeasurementReadDto>
{
    protected override System.Linq.Expressions.Expression<Func<IElongationMeasurementReadDto, object>> DefineId()
        => x => x.Id; // Needed for the correct individual read-operations

    protected override void DefineIndexes(ILiteCollection<IElongationMeasurementReadDto> col)
    {
        // Values A, B, C give the key "A|B|C"; the separator keeps "1|23" distinct from "12|3".
        col.EnsureIndex(
            "ByHardwareReference",     // index name
            BsonExpression.Create("HardwareId + '|' + HardwareType + '|' + Type"),
            unique: false
        );
        // Queries must use this same expression for LiteDB to use the index.
        col.EnsureIndex(
            "ByDeviceSensorCalibration",     // index name
            BsonExpression.Create("DeviceId + '|' + SensorId + '|' + Type"), 
            unique: false
        );

    }
}
