/*
 * Tests DataContext with IsOffline set. In that mode the TaggedHardware client reads and writes
 * the local offline collections and queues each action for a later sync. The constructor resets
 * the database folder and seeds a tenant, a user and a calibration, and the Reading helper refers
 * to them by their ids. StoredBoltAsync writes bolts straight into the collection, so those bolts
 * add no queue items. Each test calls the client and then checks both the stored data and the
 * queued action names. The last three tests build other DataContexts or switch this one online,
 * and point the shared HttpContext at a LoopbackServer.
 */
using System.Net;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.OfflineResolver.Exceptions;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;

namespace BRALEREX.ElneRa.Tests.OfflineResolver;

/// <summary>
/// The offline jobs through DataContext with IsOffline set, on an offline database in a
/// temporary folder; the online client against a loopback listener.
/// </summary>
[Collection("LocalDatabase")]
public class DataContextTests : IDisposable
{
    /// <summary>
    /// One context for each test instance; one test switches it online.
    /// </summary>
    private readonly DataContext _context = new() { IsOffline = true };
    private readonly ITaggedHardwareApi _api;

    public DataContextTests()
    {
        LocalDatabaseFolder.Reset();
        // Sets the shared HttpContext for this class, so that it does not carry an address left by
        // another test.
        LoopbackServer.PointHttpContextAt("http://api.test/");
        // Both the current organization and the stored tenant are t1, the tenant passed to every
        // call below.
        TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
        OfflineDatabaseCollection<TenantReadDto>.SetAsync(new TenantReadDto { Id = "t1" }).GetAwaiter().GetResult();
        // The stored user u1 is the user written on queued items.
        OfflineDatabaseCollection<GlobalUserReadDto>.SetAsync(new GlobalUserReadDto { Id = "u1" }).GetAwaiter().GetResult();
        // The id, sensor and device match those in Reading, so recorded measurements refer to this
        // calibration.
        OfflineDatabaseCollection<CalibrationReadDto>.SetAsync(new CalibrationReadDto
        {
            Id = "cal-1", SensorId = "s1", DeviceId = "d1", TenantId = "t1",
            Normalized = new NormalizedCalibrationReadingDto { ResultTofNs = 120, TemperatureC = 20 },
        }).GetAwaiter().GetResult();
        // The offline action builder is created before the client is taken, and the test that
        // builds its own context does the same.
        _context.CreateOfflineActionBuilder();
        _api = _context.TaggedHardwareApi();
    }

    public void Dispose() => LocalDatabaseFolder.Reset();

    private static TraceabilityTagDto Tag(string id) => new() { TagId = id };

    private static RecordMeasurementDto Reading(double tofNs) => new()
    {
        CalibrationId = "cal-1", SensorId = "s1", DeviceId = "d1", TimeOfFlightNs = tofNs, TemperatureC = 21,
        MeasuredAt = DateTimeOffset.UtcNow,
        Graph = new GraphDto { TriggerStart = new PlotPoint { X = 50, Y = 1 }, TriggerEnd = new PlotPoint { X = 52, Y = 1 } },
    };

    private static async Task<BoltReadDto> StoredBoltAsync(string id, string tag, DateTimeOffset? archivedAt = null)
    {
        // The bolt is written directly and not through the client, so nothing is queued for it.
        var bolt = new BoltReadDto
        {
            Id = id, CurrentTag = Tag(tag), ArchivedAt = archivedAt,
            MaterialFactors = new MaterialFactors { StressFactor = 0.274, TempCoef = 102.6, Velocity = 5892.8 },
        };
        await OfflineDatabaseCollection<BoltReadDto>.SetAsync(bolt);
        return bolt;
    }

    private static async Task<List<OfflineRequestQueueItem>> QueueAsync() =>
        (await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync()).OrderBy(x => x.QueueTime).ToList();

    [Fact]
    public async Task ABoltRegisteredOfflineGetsALocalIdAndItsReferenceMeasurementReadsBack()
    {
        var bolt = await _api.RegisterBoltV2Async("t1", new BoltRegisterDto
        {
            Material = Material.Gr8_8, NominalLengthMm = 100, ApxTotalLength = 110, Batch = "B1", Tag = Tag("E1"),
        });
        // The measurement is addressed by the local id that registration returned.
        await _api.RecordReferenceBoltMeasurementV2Async(bolt.Id, "t1", Reading(35000));

        var stored = await _api.GetBoltV2Async(bolt.Id, "t1");
        Assert.StartsWith("Local|", bolt.Id);
        Assert.Equal(MeasurementType.Reference, stored.ActiveReferenceMeasurement.Type);
        // The stored reference gets a positive length from the time of flight of 35000 ns.
        Assert.True(stored.ActiveReferenceMeasurement.Normalized.ResultMm > 0);
        var queue = await QueueAsync();
        Assert.Equal(["boltRegistration", "boltReferenceMeasurement"], queue.Select(x => x.Action));
        Assert.Equal(bolt.Id, queue[0].LocalId);
        Assert.Equal("u1", queue[0].User);
        // The later request names the bolt by its local id, so the sync can swap in the server's id.
        Assert.Contains($"/{bolt.Id}/", queue[1].Url);
    }

    [Fact]
    public async Task ABoltIsAssignedToABoltConnectionOffline()
    {
        await StoredBoltAsync("b1", "E1");

        await _api.AssignBoltToBoltConnectionV2Async("b1", "t1", new AssignDto { BoltConnectionId = "bc-1", Index = 4 });

        var page = await _api.GetBoltsOfBoltConnectionV2Async("bc-1", "t1");
        // Reading the connection's bolts back shows the stored assignment with index 4.
        Assert.Equal(4, Assert.Single(page.Items).Assignment.Index);
        // Only the assignment is queued, since the bolt was stored directly.
        Assert.Equal("boltAssignment", Assert.Single(await QueueAsync()).Action);
    }

    [Fact]
    public async Task AnElongationMeasurementIsRecordedAgainstTheReference()
    {
        await StoredBoltAsync("b1", "E1");
        var withReference = await _api.RecordReferenceBoltMeasurementV2Async("b1", "t1", Reading(35000));

        // The elongation reading of 35100 ns is taken against the reference of 35000 ns.
        var bolt = await _api.RecordElongationBoltMeasurementV2Async("b1", "t1", Reading(35100));

        Assert.Equal(MeasurementType.Elongation, bolt.LatestElongationMeasurement.Type);
        // The elongation links to the active reference through its id.
        Assert.Equal(withReference.ActiveReferenceMeasurement.Id, bolt.LatestElongationMeasurement.BasedOnMeasurement);
        Assert.Equal(2, (await _api.GetBoltV2Async("b1", "t1")).MeasurementHistory.Count);
        // Index 1, because the reference measurement was queued first.
        Assert.Equal("boltElongationMeasurement", (await QueueAsync())[1].Action);
    }

    [Fact]
    public async Task ABoltsTagIsReplacedOffline()
    {
        await StoredBoltAsync("b1", "OLD");

        // The hardware is found by its current tag, OLD, which is then replaced by NEW.
        var result = await _api.ReplaceTaggedHardwareByTagV2Async("OLD", "t1", new ReplaceTagDto { NextTag = Tag("NEW") });

        Assert.Equal(TaggedHardwareKind.Bolt, result.Kind);
        var found = await _context.CheckTag("NEW");
        Assert.Equal("b1", found!.Value.id);
        // The old tag moves into PreviousTags.
        Assert.Equal("OLD", Assert.Single(((BoltReadDto)found.Value.item).PreviousTags).TagId);
        Assert.Equal("boltTagReplacement", Assert.Single(await QueueAsync()).Action);
    }

    [Fact]
    public async Task ATagIsLookedUpInBoltsThenRodsThenSensors()
    {
        await StoredBoltAsync("b1", "X");
        // b2 has tag Y but is archived; the rod also has Y.
        await StoredBoltAsync("b2", "Y", archivedAt: DateTimeOffset.UtcNow);
        await OfflineDatabaseCollection<CalibrationRodReadDto>.SetAsync(new CalibrationRodReadDto { Id = "r1", CurrentTag = Tag("Y") });
        // Sensor s1 shares tag X with bolt b1, and s2 alone has Z.
        await OfflineDatabaseCollection<SensorReadDto>.SetAsync([new SensorReadDto { Id = "s1", CurrentTag = Tag("X") }, new SensorReadDto { Id = "s2", CurrentTag = Tag("Z") }]);

        // X finds the bolt even though a sensor has the same tag.
        Assert.Equal((typeof(BoltReadDto), "b1"), Pick(await _context.CheckTag("X")));
        // Y finds the rod, not the archived bolt.
        Assert.Equal((typeof(CalibrationRodReadDto), "r1"), Pick(await _context.CheckTag("Y")));
        Assert.Equal(TaggedHardwareKind.Sensor, (await _context.GetTaggedHardwareByTagAsync("Z"))!.Kind);
        // An unknown tag returns null; the toast is turned off for this lookup.
        Assert.Null(await _context.CheckTag("unknown", showNotFoundToast: false));

        static (Type, string) Pick((Type type, string id, object item)? found) => (found!.Value.type, found.Value.id);
    }

    [Fact]
    public async Task ASensorCalibrationIsRecordedFromTheRodsReference()
    {
        // The rod's reference is 100 mm at 20 °C, and the calibration below is taken at 22 °C with
        // a time of flight of 34100 ns.
        await OfflineDatabaseCollection<CalibrationRodReadDto>.SetAsync(new CalibrationRodReadDto
        {
            Id = "r1", CurrentTag = Tag("R"),
            MaterialFactors = new MaterialFactors { StressFactor = 0.274, TempCoef = 102.6, Velocity = 5892.8 },
            ActiveReferenceMeasurement = new MeasurementRecordReadDto { Id = "m1", Normalized = new NormalizedReadingDto { ResultMm = 100, TemperatureC = 20 } },
        });

        var calibration = await _api.RecordCalibrationV2Async("t1", new RecordCalibrationDto
        {
            CalibrationRodId = "r1", SensorId = "s9", DeviceId = "d1", TimeOfFlightNs = 34100, TemperatureC = 22, MeasuredAt = DateTimeOffset.UtcNow,
        });

        // The newest calibration for device d1 and sensor s9 is the one just recorded under its
        // local id.
        var newest = await _api.GetNewestCalibrationOfDeviceAndSensorV2Async("d1", "s9", "t1");
        Assert.StartsWith("Local|", calibration.Id);
        Assert.Equal(calibration.Id, newest.Id);
        Assert.Equal(calibration.Normalized.ResultTofNs, newest.Normalized.ResultTofNs);
        Assert.Equal("sensorCalibration", Assert.Single(await QueueAsync()).Action);
    }

    [Fact]
    public async Task ACallThatIsNotSupportedOfflineThrows()
    {
        var reported = new List<HttpStatusCode>();
        // A context over the shared HttpContext, set offline, whose exception handler the test
        // sets and clears.
        var offline = new DataContext(new HttpContextFacade(HttpContext.Instance)) { IsOffline = true };
        offline.CreateOfflineActionBuilder();
        offline.OnException = e => reported.Add(e.Item2);
        try
        {
            var api = offline.TaggedHardwareApi();
            await Assert.ThrowsAsync<NotSupportedOfflineException>(() => api.ArchiveBoltV2Async("b1", "t1"));
            await Assert.ThrowsAsync<NotSupportedOfflineException>(() => offline.StructureApi().GetProjectV2Async("p1", "t1"));
            // Both calls throw, but the list holds a single NotImplemented.
            Assert.Equal([HttpStatusCode.NotImplemented], reported);
        }
        finally
        {
            // The handler is cleared so that later code does not add to this test's list.
            offline.OnException = null!;
        }
    }

    [Fact]
    public async Task OnlineAClientFromTheDataContextReachesTheServer()
    {
        using var server = new LoopbackServer();
        server.Respond(200, """{"id":"bc1","name":"Flange A"}""");
        // The shared client and this context are both switched to the listener, so the same
        // context now sends requests over HTTP.
        LoopbackServer.PointHttpContextAt(server.BaseUrl);
        _context.IsOffline = false;

        var connection = await _context.StructureApi().GetBoltConnectionV2Async("bc1", "t1");

        Assert.Equal("Flange A", connection.Name);
        Assert.Contains("bc1", Assert.Single(server.Requests).PathAndQuery);
    }

    [Fact]
    public async Task OnlineAFailedCallReachesTheHandlerTheHostSets()
    {
        using var server = new LoopbackServer();
        server.Respond(404, """{"title":"Not Found"}""");
        LoopbackServer.PointHttpContextAt(server.BaseUrl);
        var reported = new List<HttpStatusCode>();
        var online = new DataContext(new HttpContextFacade(HttpContext.Instance));
        online.OnException = e => reported.Add(e.Item2);
        try
        {
            // Online, a 404 makes the call return null, and the status goes to the handler instead
            // of being thrown.
            Assert.Null(await online.StructureApi().GetBoltConnectionV2Async("bc1", "t1"));
            Assert.Equal([HttpStatusCode.NotFound], reported);
        }
        finally
        {
            // The handler is cleared so that later code does not add to this test's list.
            online.OnException = null!;
        }
    }
}
