using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Flows;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Project;
using ElneRa.WinUI.Views.Sensor;
using ElneRa.WinUI.Views.Shared;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;
using Tagged = BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Tests.App;

[Collection("LocalDatabase")]
public class FlowManagerTests : IDisposable
{
    private readonly FakeMainView _view = FakeMainView.Register();
    private static FlowManager Flows => FlowManager.Instance;

    public FlowManagerTests() => Flows.ClearFlows();

    public void Dispose() => Flows.ClearFlows();

    private static T ViewModel<T>() => (T)Flows.CurrentStep!.Page!.GetViewModel()!;

    [Fact]
    public void StepsRunInOrderCarryTheirDataForwardAndBackingOutOfTheFirstEndsTheFlow()
    {
        Flows.StartFlow(new ReplaceTagFlow(new ReplaceTagFlowModel()));
        Assert.Equal(typeof(SelectProjectPage), Flows.CurrentStep!.PageType);
        ViewModel<SelectProjectViewModel>().SelectedHardwareCollections = [new TreeNodeReadDto { RefId = "hc1" }];

        Flows.NextStep();
        Assert.Equal(typeof(SelectBoltPage), Flows.CurrentStep!.PageType);
        Assert.Equal("hc1", ViewModel<SelectBoltViewModel>().HardwareCollectionId);

        Flows.PrevStep();
        Assert.Equal(typeof(SelectProjectPage), Flows.CurrentStep!.PageType);
        Flows.PrevStep();
        Assert.Null(Flows.CurrentFlow);
        Assert.Equal(1, _view.DashboardNavigations);
    }

    [Fact]
    public void StepsWhoseDataIsGivenAreSkippedAndTheLastStepCompletesTheFlow()
    {
        ReplaceTagFlowModel? completed = null;
        Flows.StartFlow(new ReplaceTagFlow(new ReplaceTagFlowModel { HardwareCollectionId = "hc1", BoltId = "b1", CurrentTag = "T-OLD" }, m => completed = m));
        Assert.Equal(typeof(ScanTagPage), Flows.CurrentStep!.PageType);
        ViewModel<ScanTagViewModel>().NewTag = "T-NEW";

        Flows.NextStep();
        var complete = ViewModel<ReplaceTagCompleteViewModel>();
        Assert.Equal(("b1", "T-OLD", "T-NEW"), (complete.BoltId, complete.CurrentTag, complete.NewTag));

        Flows.NextStep();
        Assert.Equal("T-NEW", completed!.NewTag);
        Assert.Null(Flows.CurrentFlow);
        Assert.Equal(1, _view.DashboardNavigations);
    }

    [Fact]
    public void GoingBackPassesOverTheStepsSkippedOnTheWayForward()
    {
        Flows.StartFlow(new ReplaceTagFlow(new ReplaceTagFlowModel { HardwareCollectionId = "hc1", BoltId = "b1", CurrentTag = "T-OLD" }));
        Assert.Equal(typeof(ScanTagPage), Flows.CurrentStep!.PageType);

        Flows.PrevStep();
        Assert.Null(Flows.CurrentFlow);
        Assert.Equal(1, _view.DashboardNavigations);
    }

    [Fact]
    public async Task EachTagRunsTheBatchLoopOnTheBatchModelIsRegisteredAndReturnsToRegistration()
    {
        LocalDatabaseFolder.Reset();
        using var server = new LoopbackServer();
        LoopbackServer.PointHttpContextAt(server.BaseUrl);
        var context = DataContext.Instance;
        var reported = new List<string>();
        context.IsOffline = false;
        context.OnException = error => reported.Add(error.Item3);
        TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1", DeviceId = "d1" }, alsoSetAsCurrentSettings: true);
        var model = new BoltBatchFlowModel();
        Flows.StartFlow(new BoltBatchFlow(model));
        var batch = ViewModel<BatchInformationViewModel>();
        batch.BoltSize = BoltDiameter.M20;
        batch.SteelGrade = Material.Gr10_9;
        batch.BoltType = BoltType.Hv;
        batch.ThreadedLength = 80;
        Flows.NextStep();
        var register = ViewModel<RegisterBoltViewModel>();
        Assert.Equal((Tagged.BoltDiameter.M20, Tagged.Material.Gr10_9, 92.5), (register.BoltSize, register.SteelGrade, register.CalculatedApxTotalLength));

        var boltsDone = 0;
        foreach (var tag in new[] { "T1", "T2" })
        {
            register.BoltTag = tag;
            Flows.StartFlow(new BoltBatchLoopFlow(_ => boltsDone++));
            var multiMax = ViewModel<MultiMaxViewModel>();
            Assert.Equal(MultiMaxMode.Batch, multiMax.Mode);
            Assert.Equal(Tagged.Material.Gr10_9, multiMax.Settings.Material);
            Assert.Equal(92.5, multiMax.Settings.ApxLength);
            Assert.Null(multiMax.Measurement);
            var capture = new CaptureMeasurement
            {
                Graph = "", Polarity = "+", Type = "reference", Delay = 80, Width = 40,
                TriggerStart = new ElneRaMath.Vector2Point(100, 1), TriggerEnd = new ElneRaMath.Vector2Point(101, 1),
            };
            multiMax.Measurement = capture;
            Flows.NextStep();
            var complete = ViewModel<RegisterBoltCompleteViewModel>();
            Assert.Equal((tag, capture), (complete.BoltTag, complete.Measurement));

            // The completion page saves as it opens: the new tag's look-up finds nothing, which is
            // no error, then the bolt is registered and its reference recorded.
            server.Respond(404, "");
            server.Respond(201, $$"""{"id":"b-{{tag}}"}""");
            server.Respond(200, $$"""{"id":"b-{{tag}}"}""");
            await complete.InitializeAsync();
            Assert.Same(register, ViewModel<RegisterBoltViewModel>());
        }
        context.OnException = null!;
        Assert.Empty(reported);
        Assert.Equal(2, boltsDone);
        Assert.Equal(1, Flows.Flows.Count);
        Assert.Equal(["GET", "POST", "POST", "GET", "POST", "POST"], server.Requests.Select(x => x.Method));
        LocalDatabaseFolder.Reset();
    }

    [Fact]
    public void TheChosenBoltConnectionReachesTheAssignStepAndAGivenOneSkipsTheChoice()
    {
        Flows.StartFlow(new AssignBoltFlow(new AssignBoltFlowModel()));
        var directory = ViewModel<DirectoryViewModel>();
        Assert.Equal((1, true), (directory.CanSelectNumber, directory.AutoContinueOnSelectNumberMet));
        directory.SelectedDirectories.Add(new TreeNodeReadDto { RefId = "hc1", Name = "Flange A", RefType = RefTypes.BoltConnection });
        directory.SelectedBoltConnectionsConstraints = [new BoltConstraintsDto { ExpectedNumberOfBolts = 12 }];

        Flows.NextStep();
        var assign = ViewModel<AssignBoltViewModel>();
        Assert.Equal(("hc1", "Flange A", 12), (assign.HardwareGroupId, assign.HardwareGroupName, assign.BoltCountTarget));

        Flows.ClearFlows();
        Flows.StartFlow(new AssignBoltFlow(new AssignBoltFlowModel { HardwareGroupId = "hc2", SelectedBoltIndex = 3, HasPreselectedBoltIndex = true }));
        Assert.Equal(typeof(AssignBoltPage), Flows.CurrentStep!.PageType);
        Assert.Equal(("hc2", 3), (ViewModel<AssignBoltViewModel>().HardwareGroupId, ViewModel<AssignBoltViewModel>().SelectedBoltIndex));
    }

    [Fact]
    public async Task AnUnusedNewTagMovesOnToTheReplacementAndAUsedOneIsRefused()
    {
        LocalDatabaseFolder.Reset();
        var reported = new List<string>();
        var context = DataContext.Instance;
        try
        {
            TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
            await OfflineDatabaseCollection<Tagged.BoltReadDto>.SetAsync(new Tagged.BoltReadDto { Id = "b2", CurrentTag = new Tagged.TraceabilityTagDto { TagId = "T-USED" } });
            context.IsOffline = true;
            context.CreateOfflineActionBuilder();
            context.OnException = error => reported.Add(error.Item3);
            Flows.StartFlow(new ReplaceTagFlow(new ReplaceTagFlowModel { HardwareCollectionId = "hc1", BoltId = "b1", CurrentTag = "T-OLD" }));

            await ViewModel<ScanTagViewModel>().TagScannedCommand.ExecuteAsync("T-USED");
            Assert.Equal(typeof(ScanTagPage), Flows.CurrentStep!.PageType);

            await ViewModel<ScanTagViewModel>().TagScannedCommand.ExecuteAsync("T-NEW");
            Assert.Equal(typeof(ReplaceTagCompletePage), Flows.CurrentStep!.PageType);
            Assert.Equal("T-NEW", ViewModel<ReplaceTagCompleteViewModel>().NewTag);
            Assert.Empty(reported);
        }
        finally
        {
            context.OnException = null!;
            context.IsOffline = false;
            LocalDatabaseFolder.Reset();
        }
    }

    [Fact]
    public async Task AScannedBoltIsMeasuredOnItsReferenceOnlyWhenItIsInABoltConnection()
    {
        LocalDatabaseFolder.Reset();
        var context = DataContext.Instance;
        try
        {
            LoopbackServer.PointHttpContextAt("http://api.test/");
            TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
            await OfflineDatabaseCollection<TenantReadDto>.SetAsync(new TenantReadDto { Id = "t1" });
            await OfflineDatabaseCollection<GlobalUserReadDto>.SetAsync(new GlobalUserReadDto { Id = "u1" });
            await OfflineDatabaseCollection<Tagged.CalibrationReadDto>.SetAsync(new Tagged.CalibrationReadDto
            {
                Id = "cal-1", SensorId = "s1", DeviceId = "d1", TenantId = "t1",
                Normalized = new Tagged.NormalizedCalibrationReadingDto { ResultTofNs = 120, TemperatureC = 20 },
            });
            context.IsOffline = true;
            context.CreateOfflineActionBuilder();
            var api = context.TaggedHardwareApi();
            foreach (var tag in new[] { "E1", "E2" })
            {
                var registered = await api.RegisterBoltV2Async("t1", new Tagged.BoltRegisterDto
                {
                    Material = Tagged.Material.Gr8_8, NominalLengthMm = 100, ApxTotalLength = 110, Batch = "B1", Tag = new Tagged.TraceabilityTagDto { TagId = tag },
                });
                await api.RecordReferenceBoltMeasurementV2Async(registered.Id, "t1", new Tagged.RecordMeasurementDto
                {
                    CalibrationId = "cal-1", SensorId = "s1", DeviceId = "d1", TimeOfFlightNs = 35000, TemperatureC = 21, MeasuredAt = DateTimeOffset.UtcNow,
                    Graph = new Tagged.GraphDto { WaveformGraphBase64 = Convert.ToBase64String(new byte[] { 10, 200, 30 }), TriggerStart = new Tagged.PlotPoint { X = 50, Y = 1 }, TriggerEnd = new Tagged.PlotPoint { X = 52, Y = 1 } },
                    Settings = new Tagged.DeviceSettingsDto { DelayMm = 90, RangeMm = 30, GateMm = 1, Gain = 20, Threshold = 40, Polarity = true },
                });
                if (tag == "E1")
                    await api.AssignBoltToBoltConnectionV2Async(registered.Id, "t1", new Tagged.AssignDto { BoltConnectionId = "hc1", Index = 0 });
            }

            Flows.StartFlow(new MeasureBoltFlow(new MeasureBoltFlowModel()));
            Flows.NextStep();
            var measure = ViewModel<MeasureBoltViewModel>();
            await measure.BoltTagScannedCommand.ExecuteAsync("E2");
            Assert.Equal(1, Flows.Flows.Count);

            await measure.BoltTagScannedCommand.ExecuteAsync("E1");
            var multiMax = ViewModel<MultiMaxViewModel>();
            Assert.Equal(MultiMaxMode.Utility, multiMax.Mode);
            Assert.Equal("E1", multiMax.BoltObject!.CurrentTag!.TagId);
            Assert.Equal(90, multiMax.Settings.Delay);
        }
        finally
        {
            context.IsOffline = false;
            LocalDatabaseFolder.Reset();
        }
    }
}
