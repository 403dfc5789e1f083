/*
 * Contract for LiteDB schema setup: mapper primary keys and database indexes.
 */
using LiteDB;

namespace BRALEREX.ElneRa.Database;

public interface ISchemaMigration
{
    public void SetPrimaryKey(BsonMapper mapper);
    public void SetIndexes(LiteDatabase db);
}
