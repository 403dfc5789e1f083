using System.Diagnostics;
using System.Linq.Expressions;
using ElneRa.Shared.Helpers;
using LiteDB;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.Database;

/// <summary>
/// Provides access to the offline LiteDB database collection for a specific data type,
/// including the ability to store and retrieve objects asynchronously.
/// </summary>
/// <typeparam name="T">The type of objects to store and retrieve.</typeparam>
public static class OfflineDatabaseCollection<T>
{
    private static readonly string _databaseFile;
    /// <summary>
    /// One lock shared by every T, because all types open the same database file.
    /// </summary>
    private static readonly SemaphoreSlim _ioLock;

    static OfflineDatabaseCollection()
    {
        // Every T uses this one file; T only selects the default collection name.
        _databaseFile = Path.Combine(Installation.ElneRaAppDataPath, "OfflineDatabase.db");
        _ioLock = DatabaseFileLocks.Offline;

        // Runs once per T before its first use, so the folder exists before LiteDatabase opens the
        // file.
        Installation.CreateFolderIfNotExists(Installation.ElneRaAppDataPath);
        
    }
    
    /// <summary>
    /// Each read builds a new mapper and opens a new LiteDatabase; the caller owns it and must
    /// dispose it, which every method here does with using.
    /// </summary>
    public static LiteDatabase Database
    {
        get
        {
            var mapper = new BsonMapper();
            // Raised so deeply nested object graphs can be mapped without hitting the mapper's
            // depth limit.
            mapper.MaxDepth = 1_000;
            // Must run on this mapper before the database is opened with it, so id mappings apply
            // to every read and write.
            DatabaseMigrations.InitializePrimaryKeys(mapper);
            
            return new LiteDatabase(_databaseFile, mapper);
        }
        
    }

    /// <summary>
    /// Gets all the data models from the offline database that are of the specified type
    /// </summary>
    public static async Task<ICollection<T>> GetAllAsync(string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            // Without a name the collection is typeof(T).Name, so two types with the same simple
            // name in different namespaces share one collection.
            var collection = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            return collection.FindAll().ToList();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Gets the first data model from the offline database that is of the specified type
    /// </summary>
    public static async Task<T> GetFirstAsync()
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;

            var collection = db.GetCollection<T>(typeof(T).Name);
            // Always reads the typeof(T).Name collection and returns default(T) when it is empty.
            return collection.FindAll().FirstOrDefault();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Asynchronously retrieves a single document from the specified collection.
    /// A optional predicate can be applied to filter the documents.
    /// </summary>
    public static async Task<T> GetOneAsync(
        Expression<Func<T, bool>>? predicate = null,
        Expression<Func<T, object>>? orderBy = null,
        bool descending = false,
        string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);

            // Without an ordering the match is decided by LiteDB; with one, every match is loaded
            // and sorted in memory.
            if (orderBy == null)
            {
                return predicate == null ? col.FindAll().FirstOrDefault() : col.FindOne(predicate);
            }

            var list = predicate != null ? col.Find(predicate, 0, int.MaxValue).ToList() : col.FindAll().ToList();

            // The ordering runs as compiled C# over the loaded list, so memory and time grow with
            // the number of matches.
            var keySelector = orderBy.Compile();
            var ordered = descending ? list.OrderByDescending(keySelector) : list.OrderBy(keySelector);

            return ordered.FirstOrDefault();
        }
        finally
        {
            _ioLock.Release();
        }
    }
    
    public static async Task<T> GetOneAsync(
        BsonExpression? filterExpr = null,
        BsonExpression? orderByExpr = null,
        int orderDirection = 1,
        string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);

            if (orderByExpr == null)
            {
                return filterExpr == null ? col.FindAll().FirstOrDefault() : col.FindOne(filterExpr);
            }

            // Here the filter, sort and limit run inside LiteDB; orderDirection is 1 for ascending
            // and -1 for descending.
            return (filterExpr == null ? col.Query() : col.Query().Where(filterExpr)).OrderBy(orderByExpr, orderDirection).Limit(1).FirstOrDefault();

        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Asynchronously retrieves multiple documents from the specified collection.
    /// A optional predicate can be applied to filter the documents.
    /// </summary>
    public static async Task<ICollection<T>> FindAsync(Expression<Func<T,bool>> predicate,
        Expression<Func<T, object>>? orderBy = null,
        bool descending = false,
        string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Skip 0 and limit int.MaxValue return every match; any ordering is applied afterwards
            // in memory.
            var list = col.Find(predicate, 0, int.MaxValue).ToList();

            if (orderBy != null)
            {
                var keySelector = orderBy.Compile();
                list = descending ? list.OrderByDescending(keySelector).ToList() : list.OrderBy(keySelector).ToList();
            }

            return list;
        }
        finally
        {
            _ioLock.Release();
        }
    }
    
    public static async Task<ICollection<T>> FindAsync(
        BsonExpression predicate,
        BsonExpression? orderBy = null,
        bool descending = false,
        string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name).Query();
            if (predicate != null)
            {
                col = col.Where(predicate);
            }
            if (orderBy != null)
            {
                // LiteDB's OrderBy(BsonExpression, int) accepts a numeric order direction (1 = asc, -1 = desc)
                // Map the provided boolean descending flag to LiteDB's numeric order.
                int liteOrder = descending ? -1 : 1;
                col = col.OrderBy(orderBy, liteOrder);
            }

            return col.ToList();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Set the object in the offline database based on its id
    /// </summary>
    public static async Task SetAsync(T obj, string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var collection = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Replaces the document with the same _id or inserts it when absent; a clash on a
            // unique index makes LiteDB throw.
            collection.Upsert(obj);
        }
        finally
        {
            _ioLock.Release();
        }
    }
    
    /// <summary>
    /// Set the object in the offline database based on its id
    /// </summary>
    public static async Task SetAsync(ICollection<T> objs, string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var collection = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Each object is upserted by its own _id, so existing documents are replaced and new
            // ones added.
            collection.Upsert(objs);
        }
        finally
        {
            _ioLock.Release();
        }
    }
    
    /// <summary>
    /// Set the object in the offline database based on its id
    /// </summary>
    public static async Task InsertAsync(ICollection<T> objs, string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var collection = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Unlike SetAsync this never replaces: an _id or unique-index value that already
            // exists makes LiteDB throw.
            collection.Insert(objs);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Remove all the data of the type T from the offline database
    /// </summary>
    public static async Task ClearAsync(string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var collection = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Removes the documents only; the collection itself is not dropped.
            collection.DeleteAll();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Remove a specific data of the type T from the offline database
    /// </summary>
    public static async Task DeleteAsync(object objToDelete, string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var collection = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            
            // The object is mapped with this database's mapper so the configured id member becomes
            // "_id"; the mapping uses the object's runtime type.
            var doc = db.Mapper.ToDocument(objToDelete);
            if (!doc.TryGetValue("_id", out var idValue))
                throw new InvalidOperationException("Object has no _id field; cannot delete.");
            
            // An id that is not stored deletes nothing and raises no error.
            collection.Delete(idValue);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Determines whether the database contains data for the specified type. An optional predicate can be used to filter the documents.
    /// </summary>
    /// <param name="predicate">The condition to apply on the documents</param>
    /// <param name="collectionName">Specifies a custom collection name</param>
    public static async Task<bool> AnyAsync(Expression<Func<T, bool>>? predicate = null, string? collectionName = null)
    {
        DebugCaller();
        
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Returns false for an empty or missing collection.
            return predicate == null ? col.Count() > 0 : col.Count(predicate) > 0;
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Builds the names of the methods that are calling the calling method.
    /// </summary>
    private static void DebugCaller([System.Runtime.CompilerServices.CallerMemberName] string? methodName = null)
    {
        // The joined string is discarded; frame 0 is this method itself and is skipped.
        _ = string.Join(", ", (new StackTrace(true).GetFrames() ?? [])
            .Skip(1)
            .Select(frame =>
            {
                var method = frame.GetMethod();
                var type = method.DeclaringType;

                if (type == null) return null;
                // Compiler-generated async state machine types have names containing "<" and would
                // hide the real caller.
                if (type.Name.Contains("<")) return null; // skip state machine types
                if (type.Namespace?.StartsWith("System") == true) return null;

                return $"{type.Name}.{method.Name}";
            })
            .Where(name => name != null));
    }
}
