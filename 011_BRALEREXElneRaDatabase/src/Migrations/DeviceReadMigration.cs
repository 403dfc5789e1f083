/*
 * Keys DeviceReadDto documents by Id with a unique serial number index.
 */
using BRALEREX.ElneRa.Http.DeviceManagement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class DeviceReadMigration : CollectionSchemaMigration<DeviceReadDto>
{
    protected override System.Linq.Expressions.Expression<Func<DeviceReadDto, object>> DefineId()
        => x => x.Id;

    protected override void DefineIndexes(ILiteCollection<DeviceReadDto> col)
    {
        // Storing a second device with an existing serial number is rejected.
        col.EnsureIndex(x => x.SerialNumber, unique: true);
    }
}
