/*
 * Exercises the sensor, calibration rod and gauge jobs. By default the DataContext is offline. The
 * constructor clears the flows and resets the database folder, stores tenant t1 and user u1
 * offline, switches DataContext offline and then creates its offline action builder. Look-ups and
 * the calibration save therefore go to the local database. Tests that check an online save call
 * Online, which points the HTTP context at a fresh LoopbackServer with queued answers; its
 * recorded requests are then inspected. Scan, Capture and Tag build the fixtures the pages
 * receive. Dispose clears the flows, turns DataContext back online and resets the folder.
 */
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Flows;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Sensor;
using ElneRa.WinUI.Views.Shared;
using System.Text.Json.Nodes;

namespace BRALEREX.ElneRa.Tests.App;

/// <summary>
/// The sensor, calibration rod and gauge jobs: their flows page by page, and the look-ups and the
/// calibration record through DataContext offline, on an offline database in a temporary folder;
/// the sensor registration and the retags online, to their POST at a loopback listener.
/// </summary>
[Collection("LocalDatabase")]
public class SensorAndRodJobTests : IDisposable
{
    private readonly FakeMainView _view = FakeMainView.Register();
    private static FlowManager Flows => FlowManager.Instance;

    public SensorAndRodJobTests()
    {
        Flows.ClearFlows();
        LocalDatabaseFolder.Reset();
        // An address with no listener behind it. Online replaces it with a real listener's address
        // for the tests that send requests.
        LoopbackServer.PointHttpContextAt("http://api.test/");
        TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
        // The constructor cannot await, so the offline seeding blocks until each write finishes.
        OfflineDatabaseCollection<TenantReadDto>.SetAsync(new TenantReadDto { Id = "t1" }).GetAwaiter().GetResult();
        OfflineDatabaseCollection<GlobalUserReadDto>.SetAsync(new GlobalUserReadDto { Id = "u1" }).GetAwaiter().GetResult();
        DataContext.Instance.IsOffline = true;
        // Created only after IsOffline is set, the order this setup keeps.
        DataContext.Instance.CreateOfflineActionBuilder();
    }

    public void Dispose()
    {
        Flows.ClearFlows();
        DataContext.Instance.IsOffline = false;
        LocalDatabaseFolder.Reset();
    }

    private static T ViewModel<T>() => (T)Flows.CurrentStep!.Page!.GetViewModel()!;

    private static TraceabilityTagDto Tag(string id) => new() { TagId = id };

    /// <summary>
    /// A null calibration id stands for a sensor that was never calibrated, and the sensor tag is
    /// the id prefixed with "S-".
    /// </summary>
    private static SensorScanResultViewModel Scan(string sensorId, string? calibrationId, double offsetNs) => new()
    {
        SensorId = sensorId, SensorTag = "S-" + sensorId, CalibrationId = calibrationId, SensorOffsetNs = offsetNs, MeasuredAt = DateTime.Now,
    };

    /// <summary>
    /// One fixed gauge reading. Tests compare against its instance or its settings.
    /// </summary>
    private static CaptureMeasurement Capture() => new()
    {
        Graph = "", Polarity = "+", Type = "", Delay = 80, Width = 40, Gain = 30, Gate = 2, Threshold = 20,
        TimeValueInNS = 34100, TemperatureInDegreeCelcius = 21, ApxLength = 152,
        TriggerStart = new ElneRaMath.Vector2Point(100, 1), TriggerEnd = new ElneRaMath.Vector2Point(101, 1),
    };

    [Fact]
    public async Task ASensorIsCalibratedFromItsScanTheRodsReferenceAndTheGaugeAndTheCalibrationIsRecorded()
    {
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1", DeviceId = "d1" }, alsoSetAsCurrentSettings: true);
        // Rod r1 carries a reference of 200 mm taken with delay 80, range 40 and positive
        // polarity. The gauge later shows these as Delay 80, Width 40, reference length 200 and
        // Polarity 1.
        await OfflineDatabaseCollection<CalibrationRodReadDto>.SetAsync(new CalibrationRodReadDto
        {
            Id = "r1", CurrentTag = Tag("R1"), ApxTotalLengthMm = 200,
            MaterialFactors = new MaterialFactors { StressFactor = 0.274, TempCoef = 102.6, Velocity = 5892.8 },
            ActiveReferenceMeasurement = new MeasurementRecordReadDto
            {
                Id = "m1",
                Normalized = new NormalizedReadingDto { ResultMm = 200, TemperatureC = 20 },
                ReadingData = new ReadingDataDto
                {
                    Graph = new GraphDto { WaveformGraphBase64 = "AAoU", TriggerStart = new PlotPoint { X = 100, Y = 1 }, TriggerEnd = new PlotPoint { X = 101, Y = 1 } },
                    Settings = new DeviceSettingsDto { Polarity = true, DelayMm = 80, RangeMm = 40, Threshold = 20, GateMm = 2, Gain = 30 },
                },
            },
        });
        SensorAndDeviceCalbrationFlowModel? calibrated = null;
        // The flow hands its finished model to this callback when the save ends the flow.
        Flows.StartFlow(new SensorAndDeviceCalbrationFlow(new SensorAndDeviceCalbrationFlowModel { ExpectedSensorId = "s1" }, m => calibrated = m));

        // A sensor that was never calibrated is accepted here, but only the expected one.
        var scan = ViewModel<ScanSensorViewModel>();
        // Scanning s2, which is not the expected sensor, keeps Start disabled.
        scan.SensorScanSuccessCommand.Execute(Scan("s2", null, 0));
        Assert.False(scan.StartScanningCommand.CanExecute(null));
        scan.SensorScanSuccessCommand.Execute(Scan("s1", null, 0));
        scan.StartScanningCommand.Execute(null);

        await ViewModel<ScanCalibrationRodViewModel>().TagScannedCommand.ExecuteAsync("R1");

        var gauge = ViewModel<MultiMaxViewModel>();
        Assert.Equal(MultiMaxMode.Calibration, gauge.Mode);
        Assert.Equal<(double?, double?, double, int?)>((80, 40, 200, 1), (gauge.Settings.Delay, gauge.Settings.Width, gauge.Reference.CalculatedLength, gauge.Settings.Polarity));
        // The capture finishes the gauge step and leads to the completion page, whose save closes
        // the flow.
        gauge.CaptureCommand.Execute(Capture());

        await ViewModel<SensorCalibrationCompleteViewModel>().SaveCommand.ExecuteAsync(null);

        Assert.Null(Flows.CurrentFlow);
        Assert.Equal(("s1", "r1"), (calibrated!.Calibration.SensorId, calibrated.Calibration.CalibrationRodId));
        // The calibration is read back through DataContext while offline. Its id and its
        // ResultTofNs must equal what the callback received as CalibrationId and SensorOffsetNs.
        var recorded = await DataContext.Instance.TaggedHardwareApi().GetNewestCalibrationOfDeviceAndSensorV2Async("d1", "s1", "t1");
        Assert.Equal(recorded.Id, calibrated.Calibration.CalibrationId);
        Assert.Equal<double?>(recorded.Normalized.ResultTofNs, calibrated.Settings.SensorOffsetNs);
    }

    [Fact]
    public async Task ARodRegistrationCarriesTheSensorSerialAndLengthThroughTheReferenceCapture()
    {
        Flows.StartFlow(new RegisterCalibrationRodFlow(new RegisterCalbrationRodFlowModel()));
        var information = ViewModel<CalibrationRodInformationViewModel>();
        // The scanned sensor's offset 120 and calibration cal-1 are carried to the gauge and the
        // completion page.
        information.SensorScanSuccessCommand.Execute(Scan("s1", "cal-1", 120));
        information.UserId = "u1";
        information.SerialNumber = "ROD-7";
        information.ApxLength = 250;
        Assert.True(information.StartScanningCommand.CanExecute(null));
        information.StartScanningCommand.Execute(null);

        await ViewModel<RegisterCalibrationRodViewModel>().TagScannedCommand.ExecuteAsync("R7");

        var gauge = ViewModel<MultiMaxViewModel>();
        Assert.Equal(MultiMaxMode.Reference, gauge.Mode);
        Assert.Equal<(double?, double?)>((120, 250), (gauge.Settings.SensorOffsetNs, gauge.Settings.ApxLength));
        var capture = Capture();
        gauge.CaptureCommand.Execute(capture);

        var complete = ViewModel<RegisterCalibrationRodCompleteViewModel>();
        // The steel grade comes out as Gr12_9 without the test choosing one.
        Assert.Equal<(string, Material?, CaptureMeasurement?)>(("ROD-7", Material.Gr12_9, capture), (complete.SerialNumber, complete.SteelGrade, complete.Measurement));
        Assert.Equal(("s1", "cal-1", "R7"), (complete.Calibration!.SensorId, complete.Calibration.CalibrationId, complete.Calibration.CalibrationRodTag));
    }

    [Fact]
    public void TheRodLengthFieldShowsTheHandedOverLengthAndEachChangeReEvaluatesStart()
    {
        var information = new CalibrationRodInformationViewModel();
        var announced = new List<string?>();
        information.PropertyChanged += (_, e) => announced.Add(e.PropertyName);
        // With this instance kept for the information page, the flow uses it, so the handler sees
        // the length handed over when the flow starts.
        _view.KeptViewModels[typeof(CalibrationRodInformationPage)] = information;
        Flows.StartFlow(new RegisterCalibrationRodFlow(new RegisterCalbrationRodFlowModel { Settings = new() { ApxLength = 0 } }));
        Assert.Contains(nameof(information.ApxLength), announced);
        // A handed-over length of 0 is announced and shown as 0 rather than left empty.
        Assert.Equal<double?>(0, information.ApxLength);

        information.SensorScanSuccessCommand.Execute(Scan("s1", "cal-1", 120));
        information.UserId = "u1";
        information.SerialNumber = "ROD-7";
        var reEvaluated = 0;
        information.StartScanningCommand.CanExecuteChanged += (_, _) => reEvaluated++;
        // Each ApxLength change raises CanExecuteChanged. 250 enables Start and null disables it
        // again.
        information.ApxLength = 250;
        Assert.True(reEvaluated > 0 && information.StartScanningCommand.CanExecute(null));
        reEvaluated = 0;
        information.ApxLength = null;
        Assert.True(reEvaluated > 0 && !information.StartScanningCommand.CanExecute(null));
    }

    [Fact]
    public void TheStandAloneGaugeRunsLiveOnTheScannedSensorAndItsCloseAsksForANewScan()
    {
        Flows.StartFlow(new DetachedMultiMaxFlow());
        var scan = ViewModel<ScanSensorViewModel>();
        // The stand-alone flow continues on its own after a scan.
        Assert.True(scan.AutoContinueAfterScan);
        scan.SensorScanSuccessCommand.Execute(Scan("s1", "cal-1", 120));
        scan.StartScanningCommand.Execute(null);

        var gauge = ViewModel<MultiMaxViewModel>();
        Assert.Equal(typeof(MultiMaxPage), Flows.CurrentStep!.PageType);
        // Detached mode takes the scanned sensor's offset of 120, and the length is 152.
        Assert.Equal<(MultiMaxMode, double?, double?)>((MultiMaxMode.Detached, 120, 152), (gauge.Mode, gauge.Settings.SensorOffsetNs, gauge.Settings.ApxLength));

        // The gauge's Close goes back a step; the scan page must not continue on its own.
        Flows.PrevStep();
        Assert.False(ViewModel<ScanSensorViewModel>().StartScanningCommand.CanExecute(null));
    }

    /// <summary>
    /// Online against a loopback listener, for the jobs whose save is checked where it is sent.
    /// </summary>
    private static LoopbackServer Online()
    {
        // Switches DataContext online; the caller owns the listener and disposes it.
        var server = new LoopbackServer();
        LoopbackServer.PointHttpContextAt(server.BaseUrl);
        DataContext.Instance.IsOffline = false;
        return server;
    }

    [Fact]
    public async Task ASensorRegistrationSendsTheScannedFreeTagWithTheEnteredSensor()
    {
        using var server = Online();
        TenantContext.Instance.CurrentUser = new GlobalUserReadDto { Id = "u1", Name = "Anna Berg" };
        // Answers in turn: 404, an empty object, then 201 with id s9. The POST being checked is
        // the last request.
        server.Respond(404, "");
        server.Respond(200, "{}");
        server.Respond(201, """{"id":"s9"}""");
        Flows.StartFlow(new RegisterSensorFlow(new RegisterSensorFlowModel()));
        await ViewModel<RegisterSensorViewModel>().TagScannedCommand.ExecuteAsync("S-NEW");

        var information = ViewModel<SensorInformationViewModel>();
        await information.InitializeAsync();
        (information.SerialNumber, information.SelectedSize, information.SelectedFrequency) = ("SN-9", SensorSize.OneQuarter, SensorFrequency.MHz5);
        await information.CreateSensorCommand.ExecuteAsync(null);

        var post = server.Requests.Last();
        // The body carries the scanned tag as tag.tagId and the entered serial as serialNo, and
        // the save ends the flow.
        Assert.Equal(("POST", "S-NEW", "SN-9"), (post.Method, JsonNode.Parse(post.Body)!["tag"]!["tagId"]!.GetValue<string>(), JsonNode.Parse(post.Body)!["serialNo"]!.GetValue<string>()));
        Assert.Null(Flows.CurrentFlow);
    }

    [Fact]
    public async Task ARodRegistrationTheServerRefusesEndsTheSaveWithoutAReferenceMeasurement()
    {
        using var server = Online();
        // A 404 then a 400. The POST to calibration-rod is refused, and only these two requests
        // are sent.
        server.Respond(404, "");
        server.Respond(400, "");
        var complete = new RegisterCalibrationRodCompleteViewModel
        {
            SerialNumber = "ROD-7", SteelGrade = Material.Gr12_9, Measurement = Capture(),
            Calibration = new CalibrationViewModel { SensorId = "s1", CalibrationId = "cal-1", CalibrationRodTag = "R7" },
        };

        await complete.SaveCommand.ExecuteAsync(null);

        Assert.Equal(["GET", "POST"], server.Requests.Select(x => x.Method));
        Assert.EndsWith("/tagged-hardware/v2/calibration-rod", server.Requests.Last().PathAndQuery);
    }

    [Fact]
    public async Task ASensorRetagSendsTheScannedFreeTagInPlaceOfTheCurrentOne()
    {
        using var server = Online();
        // Two 404s, then a replace answer of kind sensor. The POST goes to the old tag's replace
        // address with nextTag NEW, and SaveFailed stays false.
        server.Respond(404, "");
        server.Respond(404, "");
        server.Respond(200, """{"kind":"sensor","item":{"id":"s1"}}""");
        Flows.StartFlow(new RetagSensorFlow(new RetagSensorFlowModel { SensorId = "s1", CurrentTag = "OLD" }));
        await ViewModel<ScanTagViewModel>().TagScannedCommand.ExecuteAsync("NEW");

        var result = ViewModel<RetagSensorCompleteViewModel>();
        await result.InitializeAsync();

        var post = server.Requests.Last();
        Assert.Equal(("POST", "NEW", false), (post.Method, JsonNode.Parse(post.Body)!["nextTag"]!["tagId"]!.GetValue<string>(), result.SaveFailed));
        Assert.Contains("/tag/OLD/replace", post.PathAndQuery);
    }

    [Fact]
    public async Task ARodRetagSendsTheScannedFreeTagInPlaceOfTheCurrentOne()
    {
        using var server = Online();
        // As for the sensor, but the answer's kind is calibrationRod and the tags are R-OLD and
        // R-NEW.
        server.Respond(404, "");
        server.Respond(404, "");
        server.Respond(200, """{"kind":"calibrationRod","item":{"id":"r1"}}""");
        Flows.StartFlow(new RetagCalibrationRodFlow(new RetagCalibrationRodFlowModel { CalibrationRodId = "r1", CurrentTag = "R-OLD" }));
        await ViewModel<ScanTagViewModel>().TagScannedCommand.ExecuteAsync("R-NEW");

        var result = ViewModel<RetagCalibrationRodCompleteViewModel>();
        await result.InitializeAsync();

        var post = server.Requests.Last();
        Assert.Equal(("POST", "R-NEW", false), (post.Method, JsonNode.Parse(post.Body)!["nextTag"]!["tagId"]!.GetValue<string>(), result.SaveFailed));
        Assert.Contains("/tag/R-OLD/replace", post.PathAndQuery);
    }

    [Fact]
    public async Task ATagLookupShowsOnlyWhatTheLatestScanFound()
    {
        await OfflineDatabaseCollection<SensorReadDto>.SetAsync(new SensorReadDto { Id = "s1", CurrentTag = Tag("S1") });
        // Bolt b1 is archived, yet a scan of its tag still finds it.
        await OfflineDatabaseCollection<BoltReadDto>.SetAsync(new BoltReadDto { Id = "b1", CurrentTag = Tag("B1"), ArchivedAt = DateTimeOffset.UtcNow });
        var lookup = new TagLookupViewModel();

        await lookup.TagScannedCommand.ExecuteAsync("S1");
        Assert.Equal("s1", lookup.Sensor!.Id);

        // An unknown tag sets ScanReturnedNoResult and clears the sensor found by the previous
        // scan.
        await lookup.TagScannedCommand.ExecuteAsync("UNKNOWN");
        Assert.True(lookup.ScanReturnedNoResult);
        Assert.Null(lookup.Sensor);

        await lookup.TagScannedCommand.ExecuteAsync("B1");
        // The archived bolt is shown, flagged archived, and the earlier no-result flag is cleared.
        Assert.Equal(("b1", true, false), (lookup.Bolt!.Id, lookup.LookupIsArchived, lookup.ScanReturnedNoResult));
    }

    [Fact]
    public async Task AScannedRodIsSelectedInTheRodListButAnArchivedOneIsNot()
    {
        await OfflineDatabaseCollection<CalibrationRodReadDto>.SetAsync(
        [
            new CalibrationRodReadDto { Id = "r1", CurrentTag = Tag("R1"), SerialNo = "ROD-1" },
            new CalibrationRodReadDto { Id = "r2", CurrentTag = Tag("R2"), ArchivedAt = DateTimeOffset.UtcNow },
        ]);
        var list = new CalibrationRodListViewModel();

        await list.CalibrationRodTagScannedCommand.ExecuteAsync("R1");
        // A scanned rod becomes the selection, with its serial shown, and can then be retagged.
        Assert.Equal("ROD-1", list.SelectedCalibrationRod!.SerialNumber);
        Assert.True(list.RetagSelectedCalibrationRodCommand.CanExecute(null));

        // Scanning archived rod R2 leaves r1 selected.
        await list.CalibrationRodTagScannedCommand.ExecuteAsync("R2");
        Assert.Equal("r1", list.SelectedCalibrationRod.CalibrationRodId);
    }
}
