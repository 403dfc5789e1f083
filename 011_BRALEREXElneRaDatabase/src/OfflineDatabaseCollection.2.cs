/*
 * Gives static, per-type async access to the single LiteDB file OfflineDatabase.db in the app-data
 * folder. Every public method opens a fresh LiteDatabase with the shared DatabaseMigrations
 * mapper, so registered ids and mappings apply. It works on the collection named after T unless a
 * name is passed, and it disposes the database before returning. Each method routes its work
 * through ExecuteAsync, which runs it on the thread pool while holding the
 * DatabaseFileLocks.Offline semaphore. Opens, reads and writes are therefore serialized with every
 * other holder of that semaphore. The static constructor fixes the path and lock and creates the
 * folder before any member runs.
 */
using LiteDB;
using ElneRa.Shared.Helpers;
using System.Diagnostics;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database
{
    public static class OfflineDatabaseCollection<T>
    {
        /// <summary>
        /// Static fields of a generic class exist once per closed type T, but every T computes the
        /// same file path here.
        /// </summary>
        static readonly string _databaseFile;

        /// <summary>
        /// Taken from DatabaseFileLocks.Offline rather than created here, so whoever shares that
        /// semaphore is serialized with these calls.
        /// </summary>
        static readonly SemaphoreSlim _ioLock;

        /// <summary>
        /// Runs once per T before first use. It creates the folder so LiteDatabase can create the
        /// file in it.
        /// </summary>
        static OfflineDatabaseCollection()
        {
            _databaseFile = Path.Combine(Installation.ElneRaAppDataPath, "OfflineDatabase.db");
            _ioLock = DatabaseFileLocks.Offline;
            Installation.CreateFolderIfNotExists(Installation.ElneRaAppDataPath);
        }

        /// <summary>
        /// Each get returns a new open database, which the caller owns and must dispose; every
        /// method below wraps it in using.
        /// </summary>
        public static LiteDatabase Database
        {
            get
            {
                return new LiteDatabase(OfflineDatabaseCollection<T>._databaseFile, DatabaseMigrations.Mapper);
            }
        }

        /// <summary>
        /// ToList runs inside the using block because FindAll is lazy; enumerating it after the
        /// database is disposed would fail.
        /// </summary>
        public static async Task<ICollection<T>> GetAllAsync(string collectionName = null)
        {
            return await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    return database.GetCollection<T>(collectionName ?? typeof(T).Name).FindAll().ToList();
                }
            }).ConfigureAwait(false);
        }

        public static async Task<T> GetFirstAsync()
        {
            return await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    // Always uses the collection named after T, because this method takes no
                    // collectionName.
                    return database.GetCollection<T>(typeof(T).Name).FindAll().FirstOrDefault();
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Chooses its strategy by which arguments are set. With orderBy, it loads all matches and
        /// sorts them in memory, e.g. keys 3,1,2 ascending yield the item with key 1. Without
        /// orderBy, it uses FindOne on the predicate. With neither, it returns the first item
        /// FindAll yields, or default for an empty collection.
        /// </summary>
        public static async Task<T> GetOneAsync(Expression<Func<T, bool>> predicate = null, Expression<Func<T, object>> orderBy = null, bool descending = false, string collectionName = null)
        {
            return await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    if (orderBy != null)
                    {
                        // Skip 0 and limit int.MaxValue mean every matching document is loaded, so
                        // memory use grows with the match count.
                        var list = (predicate != null) ? collection.Find(predicate, 0, int.MaxValue).ToList() : collection.FindAll().ToList();
                        Func<T, object> keySelector = orderBy.Compile();
                        return ((!descending) ? list.OrderBy(keySelector) : list.OrderByDescending(keySelector)).FirstOrDefault();
                    }
                    if (predicate != null)
                    {
                        return collection.FindOne(predicate);
                    }
                    return collection.FindAll().FirstOrDefault();
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Filtering, ordering and the one-row limit run inside the LiteDB query rather than in
        /// memory. orderDirection is passed through as LiteDB's order value, where 1 is ascending
        /// and -1 is descending.
        /// </summary>
        public static async Task<T> GetOneAsync(BsonExpression filterExpr = null, BsonExpression orderByExpr = null, int orderDirection = 1, string collectionName = null)
        {
            return await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    if (orderByExpr != null)
                    {
                        var q = ((filterExpr == null) ? collection.Query() : collection.Query().Where(filterExpr)).OrderBy(orderByExpr, orderDirection);
                        return q.Limit(1).FirstOrDefault();
                    }
                    if (filterExpr != null)
                    {
                        return collection.FindOne(filterExpr);
                    }
                    return collection.FindAll().FirstOrDefault();
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The predicate is passed straight to Find with no null check. Any ordering is done in
        /// memory with the compiled orderBy after all matches are loaded.
        /// </summary>
        public static async Task<ICollection<T>> FindAsync(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> orderBy = null, bool descending = false, string collectionName = null)
        {
            return await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var list = database.GetCollection<T>(collectionName ?? typeof(T).Name).Find(predicate, 0, int.MaxValue).ToList();
                    if (orderBy != null)
                    {
                        Func<T, object> keySelector = orderBy.Compile();
                        list = ((!descending) ? list.OrderBy(keySelector) : list.OrderByDescending(keySelector)).ToList();
                    }
                    return list;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// A null predicate returns the whole collection. The limit is applied after ordering, so
        /// descending with limit 5 yields the five largest orderBy values.
        /// </summary>
        public static async Task<ICollection<T>> FindAsync(BsonExpression predicate, BsonExpression orderBy = null, bool descending = false, string collectionName = null, int? limit = null)
        {
            return await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var query = database.GetCollection<T>(collectionName ?? typeof(T).Name).Query();
                    if (predicate != null)
                    {
                        query = query.Where(predicate);
                    }
                    if (orderBy != null)
                    {
                        int order = descending ? -1 : 1;
                        query = query.OrderBy(orderBy, order);
                    }
                    return (limit.HasValue) ? query.Limit(limit.Value).ToList() : query.ToList();
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Upsert inserts the object or replaces the stored document with the same id.
        /// </summary>
        public static async Task SetAsync(T obj, string collectionName = null)
        {
            await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    collection.Upsert(obj);
                    return;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Bulk variant of the single upsert, done in one call on one open database.
        /// </summary>
        public static async Task SetAsync(ICollection<T> objs, string collectionName = null)
        {
            await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    collection.Upsert(objs);
                    return;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses Insert rather than Upsert, so an object whose id already exists is not replaced the
        /// way SetAsync would replace it.
        /// </summary>
        public static async Task InsertAsync(ICollection<T> objs, string collectionName = null)
        {
            await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    collection.Insert(objs);
                    return;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes every document from the named collection in one call.
        /// </summary>
        public static async Task ClearAsync(string collectionName = null)
        {
            await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    var collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    collection.DeleteAll();
                    return;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Accepts any object and serializes it with the database's mapper to read its _id. The
        /// object therefore only needs to map to the same id as the stored document. An object that
        /// yields no _id throws InvalidOperationException, which reaches the awaiting caller after
        /// the lock is released.
        /// </summary>
        public static async Task DeleteAsync(object objToDelete, string collectionName = null)
        {
            await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    ILiteCollection<T> collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    BsonMapper mapper = database.Mapper;
                    BsonValue bsonValue;
                    if (!mapper.ToDocument(objToDelete).TryGetValue("_id", out bsonValue))
                    {
                        throw new InvalidOperationException("Object has no _id field; cannot delete.");
                    }
                    collection.Delete(bsonValue);
                    return;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Answers with a count rather than a lookup: true when at least one document matches, or
        /// when the collection is non-empty if there is no predicate.
        /// </summary>
        public static async Task<bool> AnyAsync(Expression<Func<T, bool>> predicate = null, string collectionName = null)
        {
            return await ExecuteAsync(() =>
            {
                using (var database = Database)
                {
                    ILiteCollection<T> collection = database.GetCollection<T>(collectionName ?? typeof(T).Name);
                    if (predicate != null)
                    {
                        return collection.Count(predicate) > 0;
                    }
                    return collection.Count() > 0;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Task.Run keeps the blocking LiteDB work off the caller's thread. The finally releases
        /// the semaphore even when the action throws, so a failed call cannot block later ones, and
        /// the exception surfaces through the returned task.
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
                return;
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Same locking as the void variant, but it returns the action's result.
        /// </summary>
        private static async Task<TResult> ExecuteAsync<TResult>(Func<TResult> action)
        {
            return await Task.Run<TResult>(async () =>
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
        /// Calls to this method are dropped unless the DEBUG symbol is defined. It logs the caller
        /// chain for methodName.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugCaller(string methodName)
        {
            var names = new StackTrace(true)
                .GetFrames() ?? Array.Empty<StackFrame>();
            // Skip(1) drops this method's own frame. Frames of types named with '<', System
            // namespaces or no declaring type are also filtered out.
            var skip = names.Skip(1).Select(frame =>
            {
                var method = frame.GetMethod();
                var type = method.DeclaringType;
                if (type == null) return null;
                if (type.Name.Contains("<") || type.Namespace?.StartsWith("System") == true) return null;
                return type.Name + "." + method.Name;
            }).Where(name => name != null).ToList();
            var allNames = string.Join(", ", skip);
            // Produces output such as "GetAllAsync by methods: A.Load, B.Run".
            Debug.WriteLine($"{methodName} by methods: {allNames}");
        }
    }
}
