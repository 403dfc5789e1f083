/*
 * Exercises the generic local-database collections: the common and offline stores, their CRUD and
 * query methods, the offline index migration and offline backup/restore. Every test runs on
 * freshly reset database files inside the LocalDatabase collection. Where the typed API cannot
 * show storage details, the test opens the raw LiteDB database.
 */
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using LiteDB;

namespace BRALEREX.ElneRa.Tests.Database;

[Collection("LocalDatabase")]
public class LocalDatabaseTests : IDisposable
{
    public LocalDatabaseTests() => LocalDatabaseFolder.Reset();

    public void Dispose() => LocalDatabaseFolder.Reset();

    /// <summary>
    /// Builds a sensor whose tag sits in a nested object, so queries below reach it by a property
    /// path.
    /// </summary>
    private static SensorReadDto Sensor(string id, string tag) => new() { Id = id, CurrentTag = new TraceabilityTagDto { TagId = tag } };

    [Fact]
    public async Task TheCommonAndOfflineCollectionsStoreFindAndDelete()
    {
        await CommonDatabaseCollection<GlobalUserReadDto>.SetAsync(new GlobalUserReadDto { Id = "u1", Email = "a@b.c" });
        // SetAsync takes a single item as well as a list.
        await OfflineDatabaseCollection<SensorReadDto>.SetAsync([Sensor("s1", "T1"), Sensor("s2", "T2")]);

        var user = Assert.Single(await CommonDatabaseCollection<GlobalUserReadDto>.FindAsync(x => x.Email == "a@b.c"));
        // GetOneAsync filters on the nested CurrentTag.TagId, so only s2 with tag T2 is returned.
        var sensor = await OfflineDatabaseCollection<SensorReadDto>.GetOneAsync(x => x.CurrentTag.TagId == "T2");
        Assert.Equal("s2", sensor.Id);

        await CommonDatabaseCollection<GlobalUserReadDto>.DeleteAsync(user);
        await OfflineDatabaseCollection<SensorReadDto>.DeleteAsync(sensor);
        Assert.False(await CommonDatabaseCollection<GlobalUserReadDto>.AnyAsync());
        // Deleting one sensor leaves the other, and deleting the only user leaves the common
        // collection empty.
        Assert.Equal("s1", Assert.Single(await OfflineDatabaseCollection<SensorReadDto>.GetAllAsync()).Id);
    }

    [Fact]
    public async Task MigrationsKeyBoltsByIdAndIndexTheirTag()
    {
        // The indexes are created before the bolt is inserted, so the later insert of a duplicate
        // tag runs against them.
        await DatabaseMigrations.InitializeOfflineCollectionIndexesAsync();
        await OfflineDatabaseCollection<BoltReadDto>.SetAsync(new BoltReadDto { Id = "b1", CurrentTag = new TraceabilityTagDto { TagId = "E01" } });

        // The query is a raw LiteDB expression with @0 bound to "E01". This is the same path
        // string that appears in the index list below.
        var found = await OfflineDatabaseCollection<BoltReadDto>.FindAsync(
            BsonExpression.Create("$.CurrentTag.TagId = @0", new BsonValue("E01")));

        Assert.Equal("b1", Assert.Single(found).Id);
        // The raw LiteDatabase is disposed by the using block. Its "$indexes" system collection
        // lists each index's expression per collection name.
        using (var db = OfflineDatabaseCollection<BoltReadDto>.Database)
        {
            var indexes = db.GetCollection("$indexes").Find(Query.EQ("collection", nameof(BoltReadDto))).Select(x => x["expression"].AsString);
            Assert.Contains("$.CurrentTag.TagId", indexes);
            // Reading the document by "b1" and finding "_id" equal to it shows that the DTO's Id
            // is the document key.
            Assert.Equal("b1", db.GetCollection(nameof(BoltReadDto)).FindById("b1")["_id"].AsString);
        }
        // The tag index is unique: a second bolt with the same tag is refused.
        await Assert.ThrowsAsync<LiteException>(() =>
            OfflineDatabaseCollection<BoltReadDto>.SetAsync(new BoltReadDto { Id = "b2", CurrentTag = new TraceabilityTagDto { TagId = "E01" } }));
    }

    [Fact]
    public async Task ABackupRestoresTheOfflineDatabase()
    {
        await OfflineDatabaseCollection<SensorReadDto>.SetAsync(Sensor("s1", "T1"));
        // A backup is taken while s1 exists. The clear and restore then bring s1 back, and the
        // backup file must be gone after restoring.
        OfflineDatabaseCollection.Backup();

        await OfflineDatabaseCollection<SensorReadDto>.ClearAsync();
        OfflineDatabaseCollection.RestoreBackup();

        Assert.Equal("s1", Assert.Single(await OfflineDatabaseCollection<SensorReadDto>.GetAllAsync()).Id);
        Assert.False(File.Exists(Path.Combine(global::ElneRa.Shared.Helpers.Installation.ElneRaAppDataPath, "OfflineDatabase-backup.db")));
    }
}
