/*
 * Base for per-type migrations: DatabaseMigrations calls SetIndexes on an open database to build
 * indexes through DefineIndexes on the collection named CollectionName, and SetPrimaryKey to
 * register DefineId's member, if any.
 */
using System.Linq.Expressions;
using LiteDB;

namespace BRALEREX.ElneRa.Database;

public abstract class CollectionSchemaMigration<T> : ISchemaMigration
{
    protected virtual string CollectionName => typeof(T).Name;
    
    protected abstract void DefineIndexes(ILiteCollection<T> col);

    protected virtual Expression<Func<T, object>>? DefineId() => null;

    void ISchemaMigration.SetIndexes(LiteDatabase db)
    {
        var collection = db.GetCollection<T>(CollectionName);
        DefineIndexes(collection);
    }
    
    void ISchemaMigration.SetPrimaryKey(BsonMapper mapper)
    {
        var idProperty = DefineId();
        if (idProperty != null)
        {
            mapper.Entity<T>().Id(idProperty);
        }
    }
}
