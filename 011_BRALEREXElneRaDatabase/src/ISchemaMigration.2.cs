/*
 * Contract for setting a collection's primary key on a BsonMapper and creating its indexes in a
 * database.
 */
using LiteDB;

namespace BRALEREX.ElneRa.Database
{
    public interface ISchemaMigration
    {
        void SetPrimaryKey(BsonMapper mapper);

        void SetIndexes(LiteDatabase db);
    }
}
