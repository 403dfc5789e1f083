/*
 * Keys constraint documents by HardwareCollectionId, giving one document per hardware collection,
 * with no secondary indexes.
 */
using static BRALEREX.ElneRa.Http.HardwareMeasurement.HardwareCollectionConstraintsReadDto;
using BRALEREX.ElneRa.Http.HardwareMeasurement;
using LiteDB;

namespace BRALEREX.ElneRa.Database.Migrations;

public class HardwareCollectionConstraintsMigration : CollectionSchemaMigration<HardwareCollectionConstraintsReadDto>
{
    /// <summary>
    /// Upserting constraints for an existing collection id replaces the stored document.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<HardwareCollectionConstraintsReadDto, object>> DefineId()
        => x => x.HardwareCollectionId; 

    protected override void DefineIndexes(ILiteCollection<HardwareCollectionConstraintsReadDto> col)
    {

    }
}
