/*
 * Tests the offline outbox: actions are recorded into the local database, synced against a
 * LoopbackServer, and written out as a work file that is then validated. The constructor resets
 * the database folder and stores tenant t1, which shows up in the stored bolt's manufacturing
 * details. RegisterAndAssignAsync registers a bolt and then assigns it by the local id it gets.
 * The second step has to use that local id, because at sync time the outbox swaps it for the id
 * the server returns.
 */
using System.Text;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Http;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.Offline.WorkFile;
using BRALEREX.ElneRa.OfflineResolver.Implementations;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;

namespace BRALEREX.ElneRa.Tests.Offline;

[Collection("LocalDatabase")]
public class OfflineOutboxTests : IDisposable
{
    /// <summary>
    /// The URL is only stored in the queued items; the tests that use it never sync.
    /// </summary>
    private const string Api = "http://api.test/t1/tagged-hardware/v2/bolt";

    public OfflineOutboxTests()
    {
        LocalDatabaseFolder.Reset();
        OfflineDatabaseCollection<TenantReadDto>.SetAsync(new TenantReadDto { Id = "t1" }).GetAwaiter().GetResult();
    }

    public void Dispose() => LocalDatabaseFolder.Reset();

    private static RequestInfo Post(string url) => new() { Method = HttpMethod.Post, Url = url, User = "u1" };

    private static BoltRegisterDto NewBolt() => new()
    {
        Material = Material.Gr10_9, NominalLengthMm = 120, ApxTotalLength = 130, Batch = "B-7",
        Tag = new TraceabilityTagDto { TagId = "E0040001" },
    };

    /// <summary>Registers a bolt offline, then assigns it through its local id.</summary>
    private static async Task<(OfflineActionQueuer Queue, BoltReadDto Bolt)> RegisterAndAssignAsync(string api)
    {
        // The queue is built from repository resolvers alone, so calls are recorded and stored
        // rather than sent.
        var queue = OfflineActionBuilder.CreateQueue(new OutboxRepositoryResolver(), new OfflineResourceRepositoryResolver());
        var bolt = await queue.RegisterBoltV2Async(Post(api), NewBolt());
        await queue.AssignBoltToBoltConnectionV2Async(Post($"{api}/{bolt.Id}/assign"), bolt.Id,
            new AssignDto { BoltConnectionId = "bc-1", Index = 3 });
        return (queue, bolt);
    }

    [Fact]
    public async Task ABoltRegisteredOfflineIsQueuedAndStoredUnderItsLocalId()
    {
        var (_, bolt) = await RegisterAndAssignAsync(Api);

        Assert.StartsWith("Local|", bolt.Id);
        // Items are sorted by QueueTime so that the registration comes first, whatever order the
        // collection returns.
        var items = (await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync()).OrderBy(x => x.QueueTime).ToList();
        Assert.Equal(2, items.Count);
        Assert.Equal(bolt.Id, items[0].LocalId);
        Assert.Equal("boltRegistration", items[0].Action);
        Assert.Equal(HttpMethod.Post, items[0].Method);
        Assert.Equal("boltAssignment", items[1].Action);
        Assert.Equal(bolt.Id, items[1].EntityId);
        var stored = await OfflineDatabaseCollection<BoltReadDto>.GetOneAsync(x => x.Id == bolt.Id);
        Assert.Equal("bc-1", stored!.Assignment.BoltConnection);
        Assert.Equal("t1", stored.ManufacturingDetails.Tenant);
    }

    [Fact]
    public async Task SyncSendsLaterItemsWithTheIdTheServerGaveTheBolt()
    {
        using var server = new LoopbackServer();
        // Replies in order: the registration gets 201 with the server's id, and the assignment
        // gets 200.
        server.Respond(201, """{"id":"srv-bolt-1"}""");
        server.Respond(200, """{"id":"srv-bolt-1"}""");
        var (_, bolt) = await RegisterAndAssignAsync(server.BaseUrl + "t1/tagged-hardware/v2/bolt");
        // A separate handler with an HTTP provider and a sync key resolver reads the queue that
        // was stored earlier.
        var (_, handler) = OfflineActionBuilder.Create(new HttpClientProvider(), new SyncKeyResolver(),
            new OutboxRepositoryResolver(), new OfflineResourceRepositoryResolver());

        // Awaiting the start means the tests expect both requests to be finished before they are
        // checked.
        await handler.StartAsync();

        var requests = server.Requests.ToArray();
        Assert.Equal("/t1/tagged-hardware/v2/bolt", requests[0].PathAndQuery);
        // The local id in the assignment URL has been replaced by the id from the first reply.
        Assert.Equal("/t1/tagged-hardware/v2/bolt/srv-bolt-1/assign", requests[1].PathAndQuery);
        var items = await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync();
        Assert.All(items, x => Assert.True(x.Resolved));
        Assert.Contains(items, x => x.LocalId == bolt.Id && x.ExternalId == "srv-bolt-1");
    }

    [Fact]
    public async Task TheWorkFileFromTheQueuePassesTheValidatorAndADamagedOneFails()
    {
        var (queue, bolt) = await RegisterAndAssignAsync(Api);

        var text = new OfflineWorkFileGenerator().Generate(queue.Queue,
            new OfflineWorkFileGenerationContext { TenantId = "t1", GeneratedBy = "u1" });

        var lines = text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // One line comes before the two actions, in queue order.
        Assert.Equal(3, lines.Length);
        Assert.Contains("\"action\":\"boltRegistration\"", lines[1]);
        Assert.Contains(bolt.Id, lines[2]);
        await OfflineWorkFileValidator.ValidateAsync(new MemoryStream(Encoding.UTF8.GetBytes(text)));
        // Renaming every actionId key is enough to make the validator throw InvalidDataException.
        var damaged = text.Replace("\"actionId\"", "\"actionRef\"");
        await Assert.ThrowsAsync<InvalidDataException>(() =>
            OfflineWorkFileValidator.ValidateAsync(new MemoryStream(Encoding.UTF8.GetBytes(damaged))));
    }
}
