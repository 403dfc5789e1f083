/*
 * Holds the schema migrations for the offline and common databases and the single lazily built
 * BsonMapper that both collection classes use. Creating the mapper registers the primary key of
 * every migration. The index methods open each database once and let every migration in that
 * database's list define its indexes.
 */
using BRALEREX.ElneRa.Database.Migrations;

namespace BRALEREX.ElneRa.Database;

public static class DatabaseMigrations
{
    public static LiteDB.BsonMapper Mapper => SharedMapper.Value;

    /// <summary>
    /// Offline DB collection indexes. Without these, the first sync against a large offline DB can be extremely slow
    /// (LiteDB may full-scan per upsert).
    /// </summary>
    public static async Task InitializeOfflineCollectionIndexesAsync()
    {
        await Task.Run(() =>
        {
            // The object type argument only reaches the static Database property; the migrations
            // open their own typed collections.
            using var db = OfflineDatabaseCollection<object>.Database;
            foreach (var migration in OfflineMigrations)
            {
                migration.SetIndexes(db);
            }
        });
    }

    public static async Task InitializeCommonCollectionIndexesAsync()
    {
        await Task.Run(() =>
        {
            using var db = CommonDatabaseCollection<object>.Database;
            foreach (var migration in CommonMigrations)
            {
                migration.SetIndexes(db);
            }
        });
    }

    public static void InitializePrimaryKeys(LiteDB.BsonMapper mapper)
    {
        foreach (var migration in PrimaryKeyMigrations)
        {
            migration.SetPrimaryKey(mapper);
        }
    }

    private static LiteDB.BsonMapper CreateMapper()
    {
        var mapper = new LiteDB.BsonMapper
        {
            MaxDepth = 1000
        };
        // Ids must be registered before the mapper serializes any document; the Lazy ensures this
        // by doing it on first access.
        InitializePrimaryKeys(mapper);
        
        return mapper;
    }
    
    public static readonly ISchemaMigration[] OfflineMigrations = 
    [ 
        new BoltConnectionReadDtoMigration(), 
        new BoltReadDtoMigration(),
        new CalibrationRodReadDtoMigration(), 
        new CalibrationReadDtoMigration(), 
        new DeviceReadDtoMigration(),
        new GlobalUserReadDtoMigration(),
        new MeasurementRecordReadDtoMigration(),
        new OfflineRequestQueueItemMigration(),
        new TenantUserReadDtoMigration(), 
        new SensorReadDtoMigration(),
        new SensorSettingsDtoMigration(),
        new UserSyncKeyReadDtoMigration(),
        new TreeNodeReadDtoMigration(),
        new BoltConnectionBoltDetailsDtoMigration()
    ];

    public static readonly ISchemaMigration[] CommonMigrations = 
    [                    
        new GlobalUserReadDtoMigration(), 
        new TenantUserReadDtoMigration()
    ];

    /// <summary>
    /// Static initializers run in textual order, so this must stay below both lists and above
    /// SharedMapper; the GlobalUser and TenantUser migrations appear in both lists and register
    /// their key twice.
    /// </summary>
    private static readonly ISchemaMigration[] PrimaryKeyMigrations = CommonMigrations.Concat(OfflineMigrations).ToArray();

    private static readonly Lazy<LiteDB.BsonMapper> SharedMapper = new(CreateMapper);
}
