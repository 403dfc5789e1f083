/*
 * Gives static, per-type access to the shared common LiteDB file. Each public operation runs on
 * the thread pool through ExecuteAsync, opens a fresh LiteDatabase with the shared
 * DatabaseMigrations mapper, and works on the collection named after T unless a name is given. It
 * disposes the database before returning. Every closed generic type shares the single
 * DatabaseFileLocks.Common semaphore, so reads, writes, backup and restore of the file run one at
 * a time across all T. Results are turned into lists inside the lock, so nothing lazy outlives the
 * disposed database.
 */
using System.Diagnostics;
using System.Linq.Expressions;
using ElneRa.Shared.Helpers;
using LiteDB;

namespace BRALEREX.ElneRa.Database;

public static class CommonDatabaseCollection<T>
{
    /// <summary>
    /// Static fields exist once per closed type T, but each computes the same path, so all T
    /// address one file.
    /// </summary>
    private static readonly string _databaseFile = Path.Combine(Installation.ElneRaAppDataPath, "CommonDatabase.db");
    private static readonly SemaphoreSlim _ioLock = DatabaseFileLocks.Common;

    /// <summary>
    /// Runs once per closed type T before its first use, so the data folder exists before any
    /// database is opened.
    /// </summary>
    static CommonDatabaseCollection()
    {
        Installation.CreateFolderIfNotExists(Installation.ElneRaAppDataPath);
    }

    public static void Backup(string backupName = "CommonDatabase-backup.db")
    {
        // Synchronous wait on the same semaphore the async operations use, so no operation on this
        // file runs while it is copied.
        _ioLock.Wait();
        try
        {
            var backupFile = Path.Combine(Installation.ElneRaAppDataPath, backupName);
            Installation.CopyFile(_databaseFile, backupFile);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    public static void RestoreBackup(string backupName = "CommonDatabase-backup.db")
    {
        _ioLock.Wait();
        try
        {
            var backupFile = Path.Combine(Installation.ElneRaAppDataPath, backupName);
            Installation.CopyFile(backupFile, _databaseFile);
            // The backup is deleted after it is restored, so each backup can be restored only
            // once.
            Installation.RemoveFile(backupFile);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Each access creates a new LiteDatabase that the caller owns and must dispose; the methods
    /// below do so with using.
    /// </summary>
    public static LiteDatabase Database => new(_databaseFile, DatabaseMigrations.Mapper);

    public static async Task<ICollection<T>> GetAllAsync(string? collectionName = null)
    {
        return await ExecuteAsync(() =>
        {
            using var db = Database;
            // The default name matches the default CollectionName in CollectionSchemaMigration, so
            // indexes defined there apply here unless one side overrides the name.
            return db.GetCollection<T>(collectionName ?? typeof(T).Name).FindAll().ToList();
        }).ConfigureAwait(false);
    }

    public static async Task<T?> GetFirstAsync()
    {
        return await ExecuteAsync(() =>
        {
            using var db = Database;
            return db.GetCollection<T>(typeof(T).Name).FindAll().FirstOrDefault();
        }).ConfigureAwait(false);
    }

    public static async Task<T?> GetOneAsync(Expression<Func<T, bool>>? predicate = null, Expression<Func<T, object>>? orderBy = null, bool descending = false, string? collectionName = null)
    {
        return await ExecuteAsync(() =>
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);

            // Without an ordering, the first match in LiteDB's own order is returned.
            if (orderBy is null)
            {
                return predicate is null
                    ? col.FindAll().FirstOrDefault()
                    : col.FindOne(predicate);
            }

            // With an ordering, every matching document is loaded into memory and sorted by the
            // compiled key; for keys 3, 7 and 5 with descending set, the document with 7 is
            // returned.
            var list = predicate is null
                ? col.FindAll().ToList()
                : col.Find(predicate).ToList();

            var keySelector = orderBy.Compile();
            var ordered = descending
                ? list.OrderByDescending(keySelector)
                : list.OrderBy(keySelector);

            return ordered.FirstOrDefault();
        }).ConfigureAwait(false);
    }

    public static async Task<T?> GetOneAsync(BsonExpression? filterExpr = null, BsonExpression? orderByExpr = null, int orderDirection = Query.Ascending, string? collectionName = null)
    {
        return await ExecuteAsync(() =>
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);

            // Fast path: no sorting
            if (orderByExpr is null)
            {
                return filterExpr is null
                    ? col.FindAll().FirstOrDefault()
                    : col.FindOne(filterExpr);
            }

            // Unlike the overload above, filtering, ordering and the one-item limit are evaluated
            // by LiteDB's query engine rather than in memory.
            var q = filterExpr is null
                ? col.Query()
                : col.Query().Where(filterExpr);

            return q.OrderBy(orderByExpr, orderDirection).Limit(1).FirstOrDefault();
        }).ConfigureAwait(false);
    }

    public static async Task<ICollection<T>> FindAsync(Expression<Func<T, bool>> predicate, Expression<Func<T, object>>? orderBy = null, bool descending = false, string? collectionName = null)
    {
        return await ExecuteAsync(() =>
        {
            using var db = Database;
            var list = db.GetCollection<T>(collectionName ?? typeof(T).Name).Find(predicate).ToList();
            
            // Apply sorting if specified
            if (orderBy != null)
            {
                // Sorting happens in memory after all matches are loaded; without orderBy the list
                // keeps LiteDB's order.
                var keySelector = orderBy.Compile();
                list = descending
                    ? list.OrderByDescending(keySelector).ToList()
                    : list.OrderBy(keySelector).ToList();
            }

            return list;
        }).ConfigureAwait(false);
    }

    public static async Task<ICollection<T>> FindAsync(BsonExpression predicate, BsonExpression orderBy = null, bool descending = false, string? collectionName = null)
    {
        return await ExecuteAsync(() =>
        {
            using var db = Database;
            var query = db.GetCollection<T>(collectionName ?? typeof(T).Name).Query();

            // A null predicate leaves the query unfiltered, so every document in the collection is
            // returned.
            if (predicate != null)
            {
                query = query.Where(predicate);
            }

            if (orderBy != null)
            {
                var direction = descending ? Query.Descending : Query.Ascending;
                query = query.OrderBy(orderBy, direction);
            }

            return query.ToList();
        }).ConfigureAwait(false);
    }
    
    public static async Task SetAsync(T obj, string? collectionName = null)
    {
        await ExecuteAsync(() =>
        {
            using var db = Database;
            // Upsert inserts obj or replaces the stored document that has the same id.
            db.GetCollection<T>(collectionName ?? typeof(T).Name).Upsert(obj);
        }).ConfigureAwait(false);
    }

    public static async Task SetAsync(ICollection<T> objs, string? collectionName = null)
    {
        await ExecuteAsync(() =>
        {
            using var db = Database;
            db.GetCollection<T>(collectionName ?? typeof(T).Name).Upsert(objs);
        }).ConfigureAwait(false);
    }
    
    public static async Task InsertAsync(ICollection<T> objs, string? collectionName = null)
    {
        await ExecuteAsync(() =>
        {
            using var db = Database;
            // This is Insert rather than Upsert, so stored documents with the same id are not
            // replaced.
            db.GetCollection<T>(collectionName ?? typeof(T).Name).Insert(objs);
        }).ConfigureAwait(false);
    }

    public static async Task ClearAsync(string? collectionName = null)
    {
        await ExecuteAsync(() =>
        {
            using var db = Database;
            // Removes all documents but keeps the collection itself, unlike DropCollectionAsync.
            db.GetCollection<T>(collectionName ?? typeof(T).Name).DeleteAll();
        }).ConfigureAwait(false);
    }

    public static async Task DropCollectionAsync(string collectionName)
    {
        // Blank names are rejected before the lock is taken; a collection that does not exist is
        // left alone without error.
        if (string.IsNullOrWhiteSpace(collectionName))
        {
            throw new ArgumentException("Collection name is required.", nameof(collectionName));
        }

        await ExecuteAsync(() =>
        {
            using var db = Database;
            if (db.CollectionExists(collectionName))
            {
                db.DropCollection(collectionName);
            }
        }).ConfigureAwait(false);
    }

    public static async Task DeleteAsync(object objToDelete, string? collectionName = null)
    {
        await ExecuteAsync(() =>
        {
            using var db = Database;
            var collection = db.GetCollection<T>(collectionName ?? typeof(T).Name);

            // objToDelete is typed as object, so its id is found by mapping it to a document with
            // the shared mapper, which stores the registered primary key as _id.
            var mappedObj = db.Mapper.ToDocument(objToDelete);
            if (!mappedObj.TryGetValue("_id", out var objId))
            {
                throw new InvalidOperationException("Object has no _id field; cannot delete.");
            }

            collection.Delete(objId);
        }).ConfigureAwait(false);
    }

    public static async Task<bool> AnyAsync(Expression<Func<T, bool>>? predicate = null, string? collectionName = null)
    {
        return await ExecuteAsync(() =>
        {
            using var db = Database;
            var col = db.GetCollection<T>(collectionName ?? typeof(T).Name);
            // Whether any document exists is decided by counting the matches and comparing with
            // zero.
            return predicate is null ? col.Count() > 0 : col.Count(predicate) > 0;
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// Runs the action on the thread pool after awaiting the shared semaphore and releases it even
    /// when the action throws, so the exception reaches the awaiting caller. The semaphore is not
    /// reentrant: an action that called another method of this class would wait on itself.
    /// </summary>
    private static async Task ExecuteAsync(Action action)
    {
        await Task.Run(async () =>
        {
            await _ioLock.WaitAsync().ConfigureAwait(false);
            try
            {
                action();
            }
            finally
            {
                _ioLock.Release();
            }
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// Same as the overload above, but passes the action's result back to the caller.
    /// </summary>
    private static async Task<TResult> ExecuteAsync<TResult>(Func<TResult> action)
    {
        return await Task.Run(async () =>
        {
            await _ioLock.WaitAsync().ConfigureAwait(false);
            try
            {
                return action();
            }
            finally
            {
                _ioLock.Release();
            }
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// With Conditional("DEBUG"), calls to this method are removed from builds where DEBUG is not
    /// defined.
    /// </summary>
    [Conditional("DEBUG")]
    private static void DebugCaller(string methodName)
    {
        var trace = new StackTrace(true);
        var frames = trace?.GetFrames() ?? Array.Empty<StackFrame>();

        // Skips this method's own frame, then drops compiler-generated types, whose names contain
        // '<', and types in System namespaces, leaving type.method names of the callers.
        var callerChain = frames
            .Skip(1)
            .Select(frame =>
            {
                var method = frame.GetMethod();
                var type = method!.DeclaringType;
                if (type is null) return null!;
                if (type.Name.Contains("<") || type.Namespace?.StartsWith("System") == true) return null!;
                return type.Name + "." + method.Name;
            })
            .Where(name => name is not null);

        var joined = string.Join(", ", callerChain);
    }
}
