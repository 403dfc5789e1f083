using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using ElneRa.Shared.Helpers;
using LiteDB;

namespace BRALEREX.ElneRa.Database;

/// <summary>
/// Generic static class, so each T gets its own static fields; the semaphore is shared by all T
/// and by every other user of the offline database file, since they all open that one file.
/// </summary>
public static class DatabaseCollection<T>
{
    private static readonly string _databaseFile;

    /// <summary>
    /// Allows one operation at a time across all T; every public method takes it before opening the
    /// database and releases it in finally, so a throwing call never leaves it held.
    /// </summary>
    private static readonly SemaphoreSlim _ioLock; // semaphore for async IO operations

    static DatabaseCollection()
    {
        _databaseFile = Path.Combine(Installation.ElneRaAppDataPath, $"OfflineDatabase.db");
        _ioLock = DatabaseFileLocks.Offline;

        // The folder must exist before LiteDatabase opens or creates the file inside it.
        Installation.CreateFolderIfNotExists(
            Path.Combine(Installation.ElneRaAppDataPath));
    }

    /// <summary>
    /// Gets the LiteDatabase instance for operations.
    /// </summary>
    public static LiteDatabase Database
    {
        // Each read of this property builds a new mapper and opens a new LiteDatabase, so the
        // caller owns the instance and must dispose it, as every method here does with using.
        get
        {            
            var mapper = new BsonMapper()
            {
                MaxDepth = 1000,
            };

            // Keys must be registered on this mapper before the database uses it, or collections
            // fall back to the default _id mapping.
            DatabaseMigrations.InitializePrimaryKeys(mapper);

            var instance = new LiteDatabase(_databaseFile, mapper);
            return instance;
        }
    }

    /// <summary>
    /// Get all the objects of type T from the database.
    /// </summary>
    public static async Task<ICollection<T>> GetAllAsync(string? collectionName = null)
    {
        DebugCaller(nameof(GetAllAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            return col.FindAll().ToList();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Gets the first object of type T from the database.
    /// </summary>
    public static async Task<T> GetFirstAsync()
    {
        DebugCaller(nameof(GetFirstAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(typeof(T).Name);
            // Returns default(T) when the collection is empty, not an exception.
            return col.FindAll().FirstOrDefault();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Gets one object of type T from the database, optionally filtered and ordered.
    /// </summary>
    public static async Task<T?> GetOneAsync(
        Expression<Func<T, bool>>? predicate = null,
        Expression<Func<T, object>>? orderBy = null,
        bool descending = false,
        string? collectionName = null)
    {
        DebugCaller(nameof(GetOneAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Without ordering, the first match in storage order is returned; with a predicate
            // FindOne stops early instead of loading everything.
            if (orderBy is null)
            {
                return predicate is null
                    ? col.FindAll().FirstOrDefault()
                    : col.FindOne(predicate);
            }
            // Ordering is done in memory, so every matching record is loaded first; cost grows
            // with the collection size.
            var all = (predicate != null
                ? col.Find(predicate, 0, int.MaxValue).ToList()
                : col.FindAll().ToList()
            );
            // Compiling runs the selector on each loaded object; a selector returning null for
            // some records sorts those by the comparer's null rule.
            var keySelector = orderBy.Compile();
            var query = descending
                ? all.OrderByDescending(keySelector)
                : all.OrderBy(keySelector);
            return query.FirstOrDefault();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Same shape as the lambda overload, but filter and ordering run inside LiteDB, and Limit(1)
    /// loads only the single top record.
    /// </summary>
    public static async Task<T?> GetOneAsync(
        BsonExpression filterExpr = null,
        BsonExpression? orderByExpr = null,
        int orderDirection = Query.Ascending,
        string? collectionName = null)
    {
        DebugCaller(nameof(GetOneAsync));
        await _ioLock.WaitAsync();

        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);

            if (orderByExpr is null)
            {
                return filterExpr is null
                    ? col.FindAll().FirstOrDefault()
                    : col.FindOne(filterExpr);
            }

            var result = (filterExpr is null
                ? col.Query()
                : col.Query().Where(filterExpr))
                .OrderBy(orderByExpr, orderDirection)
                .Limit(1)
                .FirstOrDefault();

            return result;
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Finds all objects of type T in the database that match the predicate.
    /// </summary>
    public static async Task<ICollection<T>> FindAsync(
        Expression<Func<T, bool>> predicate,
        Expression<Func<T, object>>? orderBy = null,
        bool descending = false,
        string? collectionName = null)
    {
        DebugCaller(nameof(FindAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);

            // Find with limit int.MaxValue returns all matches; ordering, when given, is applied
            // afterwards in memory.
            var results = col.Find(predicate, 0, int.MaxValue).ToList();
            if (orderBy is not null)
            {
                var keySelector = orderBy.Compile();
                results = (descending
                    ? results.OrderByDescending(keySelector)
                    : results.OrderBy(keySelector)).ToList();
            }
            return results;
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Sets an object of type T in the database.
    /// If the object already exists, it will be updated; otherwise, it will be inserted.
    /// </summary>
    public static async Task SetAsync(T obj, string? collectionName = null)
    {
        DebugCaller(nameof(SetAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Upsert matches by the key registered for T; a record with an existing key replaces
            // the stored one whole.
            col.Upsert(obj);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Sets multiple objects of type T in the database.
    /// This is an upsert operation, meaning existing objects will be updated and new ones will be inserted.
    /// </summary>
    public static async Task SetAsync(ICollection<T> objs, string? collectionName = null)
    {
        DebugCaller(nameof(SetAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // All objects are written in one call; an empty collection writes nothing.
            col.Upsert(objs);
        }
        finally
        {
            _ioLock.Release();
        }
    }
    /// <summary>
    /// Inserts multiple objects of type T into the database.
    /// It assumes that all objects are new and does not check for existing ones.
    /// </summary>
    /// <param name="objs">Collection of objects to insert.</param>
    /// <param name="collectionName">Optional collection name; if null, T.Name is used.</param>
    public static async Task InsertAsync(ICollection<T> objs, string? collectionName = null)
    {
        DebugCaller(nameof(SetAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Unlike SetAsync, Insert fails on a key already present or a unique index clash, so
            // callers must clear or check first.
            col.Insert(objs);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Removes all objects of type T from the database.
    /// </summary>
    public static async Task ClearAsync(string? collectionName = null)
    {
        DebugCaller(nameof(ClearAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Deletes the documents but keeps the collection and its indexes.
            col.DeleteAll();
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Deletes an object of type T from the database based on its _id.
    /// </summary>
    /// <param name="objToDelete">An instance of the object with its _id set.</param>
    /// <param name="collectionName">Optional collection name; if null, T.Name is used.</param>
    public static async Task DeleteAsync(object objToDelete, string? collectionName = null)
    {
        DebugCaller(nameof(DeleteAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Get the _id field from the BSON representation
            var doc = db.Mapper.ToDocument(objToDelete);
            if (!doc.TryGetValue("_id", out var id))
                throw new InvalidOperationException("Object has no _id field; cannot delete.");
            // Deleting a missing id just returns false; no error is raised.
            col.Delete(id);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Checks if any objects of type T match the predicate.
    /// </summary>
    public static async Task<bool> AnyAsync(
        Expression<Func<T, bool>>? predicate = null,
        string? collectionName = null)
    {
        DebugCaller(nameof(AnyAsync));
        await _ioLock.WaitAsync();
        try
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Count compares against zero; with a predicate the filter runs in LiteDB over the
            // whole collection.
            return predicate is null
                ? col.Count() > 0
                : col.Count(predicate) > 0;
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Debugging method to collect the caller information.
    /// </summary>
    private static void DebugCaller(string methodName)
    {
        // Skip(1) drops DebugCaller's own frame; compiler-made types whose names contain '<' and
        // System frames are dropped so only app callers remain.
        var frames = new StackTrace(true).GetFrames() ?? [];
        var callerFrames = frames.Skip(1)
            .Select(frame =>
            {
                var method = frame.GetMethod()!;
                var type = method.DeclaringType;
                if (type is null)
                {
                    return null;
                }

                if (type.Name.Contains("<") || (type.Namespace?.StartsWith("System") ?? false))
                {
                    return null;
                }

                return $"{type.Name}.{method.Name}";
            })
            .Where(name => name is not null);

        // The joined string is discarded; the stack walk still costs time on every database call.
        _ = string.Join(", ", callerFrames);
    }
}
