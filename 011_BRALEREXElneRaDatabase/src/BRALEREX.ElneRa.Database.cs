using System ;
using System.Collections.Generic ;
using System.Diagnostics ;
using System.IO ;
using System.Linq ;
using System.Linq.Expressions ;
using System.Reflection ;
using System.Threading ;
using System.Threading.Tasks ;
using LiteDB ;
using ElneRa.Shared.Helpers ;

namespace BRALEREX.ElneRa.Database ;

/// <summary>
/// Базовый класс для любой “таблицы”: задаёт индексы.
/// </summary>
public abstract class CollectionSchemaMigration<T> : ISchemaMigration
{
    /// <summary>
    ///     Defines the indexes for the collection.
    ///     Must be implemented by each derived class.
    /// </summary>
    /// <param name="col">The LiteDB collection to which indexes should be applied.</param>
    protected abstract void DefineIndexes( ILiteCollection<T> col ) ;

    /// <summary>
    /// Name of the collection to be created
    /// </summary>
    protected virtual string CollectionName => typeof(  T ).Name ;

    /// <summary>
    /// Override to indicate an custom primary key; empty or null - skip redefining
    /// </summary>
    protected virtual Expression <Func <T, object >> DefineId() => null ;

    void ISchemaMigration.SetIndexes( LiteDatabase db )
    {
        // This only reaches the collection; DefineIndexes adds the indexes.
        var col = db.GetCollection <T>( CollectionName ) ;
        DefineIndexes( col ) ;
    }

    void ISchemaMigration.SetPrimaryKey( BsonMapper mapper )
    {
        // A null expression leaves LiteDB's default Id convention for T unchanged.
        var idExpr = DefineId() ;

        if ( idExpr is not null )
            mapper.Entity <T>().Id( idExpr ) ;
    }
}

/// <summary>
///     Provides CRUD operations and querying for LiteDB database in the ElneRa system.
/// </summary>
/// <typeparam name="T">
///     The type of document stored in the collection.
/// </typeparam>
/// <remarks>
///     Handles database initialization and path configuration internally.
/// </remarks>
public static class CommonDatabaseCollection<T>
{
    static CommonDatabaseCollection()
    {
        // A static constructor runs before the first use of any static member, so the folder
        // exists before any database or backup file is touched.
        Installation.CreateFolderIfNotExists(Installation.ElneRaAppDataPath) ;
    }

    private static readonly string _databaseFile = Path.Combine( Installation.ElneRaAppDataPath, "CommonDatabase.db" ) ;
    /// <summary>
    /// One lock shared by every T, since every T opens the same file.
    /// </summary>
    private static readonly SemaphoreSlim _ioLock = DatabaseFileLocks.Common ;

    /// <summary>
    ///     Создаёт файл резервный копии таблицы данных 
    /// </summary>
    public static void Backup( string backupName = "CommonDatabase-backup.db" )
    {
        var fullBackupName = Path.Combine( Installation.ElneRaAppDataPath, backupName ) ;
        // The backup is written next to the database file under the given name.
        Installation.CopyFile( _databaseFile, fullBackupName ) ;
    }

    /// <summary>
    ///     Восстанавливает таблицу данных из файла резервной копии и удаляет его
    /// </summary>
    public static void RestoreBackup( string backupName = "CommonDatabase-backup.db" )
    {
        var fullBackupName = Path.Combine( Installation.ElneRaAppDataPath, backupName ) ;
        // The copy runs before the backup is removed, so the backup is deleted only after it has
        // been written over the database file.
        Installation.CopyFile( fullBackupName, _databaseFile ) ;
        Installation.RemoveFile( fullBackupName ) ;
    }

    /// <summary>
    /// Every access builds a new mapper and opens a new LiteDatabase on the file. The caller owns
    /// the instance and must dispose it.
    /// </summary>
    public static LiteDatabase Database
    {
        get
        {
            // Создаём маппер LiteDB
            var mapper = new BsonMapper
            {
                MaxDepth = 1000
            } ;

            // Primary keys must be registered on the mapper before the database is built with it.
            // Keys for both the Common and the Offline types are registered here.
            DatabaseMigrations.InitializePrimaryKeys( mapper ) ;

            // Открываем или создаём файл CommonDatabase.db
            return new LiteDatabase( _databaseFile, mapper ) ;
        }
    }

    /// <summary>
    ///     Gets all documents in the specified collection.
    /// </summary>
    public static async Task <ICollection <T>> GetAllAsync( string collectionName = null )
    {
        DebugCaller( nameof( GetAllAsync ) ) ;
        
        // The wait stays outside the try so that the finally releases only a slot this call
        // actually acquired.
        await _ioLock.WaitAsync() ;
        try
        {
            // The database is disposed when the try block ends, before the finally releases the
            // lock, so the file is closed before the next caller opens it. Results must be fully
            // read before then, which is why queries end in ToList or FirstOrDefault.
            using var db = Database ;
            // The collection name defaults to the type name. Indexes from a migration apply only
            // when its CollectionName matches the name used here.
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;
            return col.FindAll().ToList() ;
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Returns the first document in the collection or default if it's empty, like Queryable.FirstOrDefault()
    /// </summary>
    public static async Task <T> GetFirstAsync()
    {
        DebugCaller( 
            nameof(GetFirstAsync )
        ) ;
        
        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            // This always reads the type-named collection; no other collection name can be chosen.
            var col = db.GetCollection <T>( typeof(  T ).Name ) ;
            return col.FindAll().FirstOrDefault() ;
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Gets the first document matching the optional filter and ordering,
    ///     using LiteDB’s default Id BSON type.
    /// </summary>
    public static async Task <T> GetOneAsync(
        Expression <Func <T, bool >> predicate = null,
        Expression <Func <T, object >> orderBy = null,
        bool descending = false,
        string collectionName = null)
    {
        DebugCaller( nameof( GetOneAsync ) ) ;

        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;

            // 1) No ordering → return with/without predicate
            if ( orderBy == null )
                return predicate == null ? col.FindAll().FirstOrDefault() : col.FindOne( predicate ) ;

            // 2) With ordering → fetch eligible items (or all) into a list
            var eligible = predicate != null
                ? col.Find( predicate ).ToList()
                : col.FindAll().ToList() ;

            // 3) In‑memory sort, then take first
            var compiledOrderBy = orderBy.Compile() ;
            // With an empty result, FirstOrDefault returns default(T).
            return ( descending
                ? eligible.OrderByDescending( compiledOrderBy )
                : eligible.OrderBy( compiledOrderBy )
            ).FirstOrDefault() ;
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Gets the first document matching the optional filter and ordering.
    /// </summary>
    public static async Task <T> GetOneAsync(BsonExpression filterExpr = null, BsonExpression orderByExpr = null, int orderDirection = 1, string collectionName = null)
    {
        DebugCaller( nameof( GetOneAsync ) ) ;

        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;

            if ( orderByExpr == null ) // No ordering → return with/without predicate
                return filterExpr == null ? col.FindAll().FirstOrDefault() : col.FindOne( filterExpr ) ;

            // With ordering → build a query with/without filter
            var query = filterExpr == null ? col.Query() : col.Query().Where( filterExpr ) ;

            // Sort in the database, then take first
            return ( query.OrderBy( orderByExpr, orderDirection ) ).Limit(1).FirstOrDefault() ;
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Finds documents matching a predicate.
    /// </summary>
    public static async Task <ICollection <T>> FindAsync(
        Expression <Func <T, bool >> predicate,
        Expression <Func <T, object >> orderBy = null,
        bool descending = false,
        string collectionName = null)
    {
        DebugCaller( nameof( FindAsync ) ) ;
        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;
            var results = col.Find( predicate ).ToList() ; // LiteDB's Find(Expression<Func<T,bool>>)

            if ( orderBy != null )
            {
                var compiled = orderBy.Compile() ;
                results = ( descending
                    ? results.OrderByDescending( compiled )
                    : results.OrderBy( compiled ) ).ToList() ;
            }

            return results ;
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Finds documents matching a filter, with optional ordering by any BsonExpression.
    /// </summary>
    public static async Task <ICollection <T>> FindAsync(
        BsonExpression predicate,
        BsonExpression orderBy = null,
        bool descending = false,
        string collectionName = null)
    {
        DebugCaller( nameof( FindAsync ) ) ;

        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;

            // Build query: Find(filter).OrderBy(expr, order)
            var query = col.Query() ;
            // With a null predicate, no filter is applied and every document in the collection is
            // returned.
            if ( predicate != null )
                query = query.Where( predicate ) ;
            if ( orderBy != null )
            {
                var dir = descending ? Query.Descending : Query.Ascending ;
                query = query.OrderBy( orderBy, dir ) ;
            }

            // Execute and materialize
            var results = query.ToList() ;
            return results ;
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Inserts or updates (upserts) a single document.
    /// </summary>
    public static async Task SetAsync( T obj, string collectionName = null)
    {
        DebugCaller( nameof( SetAsync ) ) ;
        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;
            // Upsert replaces the document with the same _id, or inserts it when no such document
            // exists.
            col.Upsert( obj ) ;              // LiteDB Upsert
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Upserts (inserts or updates) multiple documents.
    /// </summary>
    public static async Task SetAsync( ICollection <T > objs, string collectionName = null)
    {
        DebugCaller( nameof( SetAsync ) ) ;
        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;
            col.Upsert( objs ) ; // LiteDB Upsert(IEnumerable<T>)
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Inserts multiple documents.
    /// </summary>
    public static async Task InsertAsync( ICollection<T > objs, string collectionName = null)
    {
        DebugCaller( nameof( SetAsync ) ) ;
        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;
            // Unlike Upsert, Insert does not replace documents whose _id already exists.
            col.Insert( objs ) ; // LiteDB Insert(IEnumerable<T>)
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Deletes all documents in the collection.
    /// </summary>
    public static async Task ClearAsync( string collectionName = null )
    {
        DebugCaller( nameof( ClearAsync ) ) ;

        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;
            col.DeleteAll(); // LiteDB DeleteAll
        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Deletes a single document by its _id. Throws InvalidOperationException if no _id property is found.
    /// </summary>
    public static async Task DeleteAsync( object objToDelete, string collectionName = null)
    {
        DebugCaller( nameof( DeleteAsync ) ) ;
        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;

            // 1) Convert the POCO into a BsonDocument
            var bsonDoc = db.Mapper.ToDocument( objToDelete ) ;

            // 2) If it contains _id, delete by that key
            if ( ! bsonDoc.TryGetValue( "_id", out BsonValue idValue ) )
                throw new InvalidOperationException("Object has no _id field; cannot delete.");

            // The bool result of Delete is not read, so deleting an id that does not exist returns
            // normally.
            col.Delete( idValue ) ;

        }
        finally { _ioLock.Release() ; }
    }

    /// <summary>
    ///     Checks whether any documents exist in the collection.
    /// </summary>
    public static async Task <bool> AnyAsync(
        Expression <Func <T, bool >> predicate = null,
        string collectionName = null)
    {
        DebugCaller( nameof( AnyAsync ) ) ;
        await _ioLock.WaitAsync() ;
        try
        {
            using var db = Database ;
            var col = db.GetCollection <T>( collectionName ?? typeof(  T ).Name ) ;
            // With no predicate, any document counts, so an empty collection gives false.
            return predicate == null
                ? col.Count() > 0
                : col.Count( predicate ) > 0 ;
        }
        finally { _ioLock.Release() ; }
    }

    private static void DebugCaller( string methodName )
    {
        // Walk up the frames, skipping this one, and collect those outside System namespaces
        var relevantCallers = ( new StackTrace( true ).GetFrames() ?? Array.Empty< StackFrame>() )
            .Skip( 1 ) // drop DebugCaller itself
            .Select( frame =>
            {
                var method = frame.GetMethod() ;
                var type = method.DeclaringType ;
                if ( type == null )
                    return null ; // e.g. lambda or dynamic
                // skip compiler‑generated or framework frames
                if ( type.Name.Contains( "<" ) || type.Namespace?.StartsWith("System") == true )
                    return null ;

                return $"{type.Name}.{method.Name}" ;
            } )
            .Where( name => name != null ) ;

        string.Join( ", ", relevantCallers ) ;
    }
}

/// <summary>
/// Run all schema migrations (indexes/PK) for Offline & Common databases.
/// </summary>
public static class DatabaseMigrations
{
    public static async Task InitializeOfflineCollectionIndexesAsync()
    {
        // LiteDB calls block, so they run on a pool thread and not on the caller's thread.
        await Task.Run(() =>
        {
            // The type argument only gives access to the Database property and has no effect on
            // which collections are indexed.
            using var db = OfflineDatabaseCollection <object >.Database ;
            foreach ( var m in OfflineMigrations )
                m.SetIndexes(db);
        } ) ;
    }

    public static async Task InitializeCommonCollectionIndexesAsync()
    {
        await Task.Run( () =>
        {
            using var db = CommonDatabaseCollection <object >.Database ;
            foreach ( var m in CommonMigrations )
                m.SetIndexes( db ); // создаём индексы
        } ) ;
    }

    public static void InitializePrimaryKeys( BsonMapper mapper )
    {
        // Migrations listed in both arrays have SetPrimaryKey applied to the same mapper twice.
        foreach ( var m in CommonMigrations.Concat( OfflineMigrations ).ToList() )
            m.SetPrimaryKey( mapper ) ;
    }

    // Коллекция миграций для Offline-таблиц
    public static ISchemaMigration[] OfflineMigrations = ( ISchemaMigration[] )
    [
        new Migrations.BoltConnectionReadDtoMigration(),
        new Migrations.BoltReadDtoMigration(),
        new Migrations.CalibrationRodReadDtoMigration(),
        new Migrations.CalibrationReadDtoMigration(),
        new Migrations.DeviceReadDtoMigration(),
        new Migrations.GlobalUserReadDtoMigration(),
        new Migrations.MeasurementRecordReadDtoMigration(),
        new Migrations.OfflineRequestQueueItemMigration(),
        new Migrations.TenantUserReadDtoMigration(),
        new Migrations.SensorReadDtoMigration(),
        new Migrations.SensorSettingsDtoMigration(),
        new Migrations.UserSyncKeyReadDtoMigration(),
        new Migrations.TreeNodeReadDtoMigration(),
        new Migrations.BoltConnectionBoltDetailsDtoMigration()
    ];

    // Коллекция миграций для Common-таблиц
    public static ISchemaMigration[] CommonMigrations = ( ISchemaMigration[] )
    [
        new Migrations.GlobalUserReadDtoMigration(),
        new Migrations.TenantUserReadDtoMigration()
    ];
}

/// <summary>
///     Manages the file of the offline LiteDB database: removal, backup and restore.
/// </summary>
public static class OfflineDatabaseCollection
{
    private static readonly string _databaseFile = Path.Combine( Installation.ElneRaAppDataPath, "OfflineDatabase.db" ) ;

    /// <summary>
    /// Only the database file is removed.
    /// </summary>
    public static void Destroy()
        => Installation.RemoveFile( _databaseFile ) ;

    /// <summary>
    ///     Создаёт файл резервный копии таблицы данных 
    /// </summary>
    public static void Backup( string backupName="OfflineDatabase-backup.db" )
    {
        var fullBackupName = Path.Combine( Installation.ElneRaAppDataPath, backupName ) ;
        Installation.CopyFile( _databaseFile, fullBackupName ) ;
    }

    /// <summary>
    ///     Восстанавливает таблицу данных из файла резервной копии и удаляет его
    /// </summary>
    public static void RestoreBackup( string backupName="OfflineDatabase-backup.db" )
    {
        var fullBackupName = Path.Combine( Installation.ElneRaAppDataPath, backupName ) ;
        // As in the Common restore, the copy comes before the backup is removed.
        Installation.CopyFile( fullBackupName, _databaseFile ) ;
        Installation.RemoveFile( fullBackupName ) ;
    }
}
