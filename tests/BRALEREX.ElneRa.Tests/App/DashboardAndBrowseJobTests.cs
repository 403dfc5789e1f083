using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Flows;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Project;

namespace BRALEREX.ElneRa.Tests.App;

/// <summary>
/// The dashboard, the project browser and bolt assignment through DataContext offline, on an
/// offline database in a temporary folder holding one project with one bolt connection.
/// </summary>
[Collection("LocalDatabase")]
public class DashboardAndBrowseJobTests : IDisposable
{
    private readonly FakeMainView _view = FakeMainView.Register();

    public DashboardAndBrowseJobTests()
    {
        LocalDatabaseFolder.Reset();
        LoopbackServer.PointHttpContextAt("http://api.test/");
        TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
        TenantContext.Instance.CurrentUser = new GlobalUserReadDto { Id = "u1", AllowedWorkflows = [] };
        OfflineDatabaseCollection<TenantReadDto>.SetAsync(new TenantReadDto { Id = "t1" }).GetAwaiter().GetResult();
        OfflineDatabaseCollection<TreeNodeReadDto>.SetAsync(new TreeNodeReadDto
        {
            RefId = "p1", Name = "Bridge", RefType = RefTypes.Project, IsRoot = true,
            Children = [new TreeNodeReadDto { RefId = "bc1", ParentRefId = "p1", Name = "Flange A", RefType = RefTypes.BoltConnection, IsLeaf = true }],
        }).GetAwaiter().GetResult();
        DataContext.Instance.IsOffline = true;
        DataContext.Instance.CreateOfflineActionBuilder();
    }

    public void Dispose()
    {
        FlowManager.Instance.ClearFlows();
        DataContext.Instance.IsOffline = false;
        LocalDatabaseFolder.Reset();
    }

    [Fact]
    public async Task TheDashboardShowsThePinnedFolderAndTheOfflineActivityAndAnUnpinIsStored()
    {
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1", UserName = "Anna Berg", IsOffline = true }, alsoSetAsCurrentSettings: true);
        await CommonSettingsService.SaveAsync(new CommonSettings { PinnedDirectoryIds = ["bc1", "gone"] });
        // Eleven queued actions, oldest first; only the newest is an assignment.
        await OfflineDatabaseCollection<OfflineRequestQueueItem>.SetAsync(Enumerable.Range(0, 11).Select(i => new OfflineRequestQueueItem
        {
            RequestId = $"r{i:00}", Action = i == 10 ? "boltAssignment" : "boltUnassignment",
            Url = "http://api.test/t1/tagged-hardware/v2/bolt/b1/assign", QueueTime = DateTimeOffset.Now.AddMinutes(i - 10),
        }).ToList());
        var dashboard = new DashboardViewModel();

        await dashboard.InitializeAsync();
        Assert.Equal(["bc1"], dashboard.PinnedDirectories.Select(x => x.RefId));
        Assert.Equal(10, dashboard.LatestActivity.Count);
        Assert.Equal(Strings.queue_activity_bolt_assignment, dashboard.LatestActivity[0].Title);

        await dashboard.PinnedTileUnpinClickedCommand.ExecuteAsync(dashboard.PinnedDirectories[0]);
        Assert.Equal(["gone"], (await CommonSettingsService.GetAsync()).PinnedDirectoryIds);
        Assert.False(dashboard.HasPinnedDirectories);
    }

    [Fact]
    public async Task AProjectOpensItsBoltConnectionWhoseBoltIsUnassignedOnConfirmation()
    {
        await OfflineDatabaseCollection<BoltConnectionReadDto>.SetAsync(new BoltConnectionReadDto { Id = "bc1", Name = "Flange A", BoltConstraints = new() { ExpectedNumberOfBolts = 2 } });
        await OfflineDatabaseCollection<BoltReadDto>.SetAsync(new BoltReadDto { Id = "b1", Assignment = new AssignmentDto { BoltConnection = "bc1", Index = 0 } });
        await OfflineDatabaseCollection<BoltConnectionBoltDetailsDto>.SetAsync(new BoltConnectionBoltDetailsDto { BoltConnectionId = "bc1" });

        var projects = new DirectoryViewModel();
        await projects.InitializeAsync();
        await projects.DirectoryClickedCommand.ExecuteAsync(Assert.Single(projects.Children));
        var project = Assert.IsType<DirectoryViewModel>(_view.Navigations.Last().Data);
        await project.InitializeAsync();
        await project.DirectoryClickedCommand.ExecuteAsync(Assert.Single(project.Children));
        Assert.Equal(typeof(HardwareCollectionPage), _view.Navigations.Last().Page);
        var connection = Assert.IsType<HardwareCollectionViewModel>(_view.Navigations.Last().Data);
        await connection.InitializeAsync();
        Assert.Equal(["b1", null], connection.Bolts.Select(x => x.Id));

        connection.BoltSelected(connection.Bolts.First());
        var reloaded = new TaskCompletionSource();
        connection.OnInitializedAction = reloaded.SetResult;
        connection.UnassignSelectedBoltCommand.Execute(null);
        Assert.Single(_view.DialogOkActions)!();
        await reloaded.Task.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.All(connection.Bolts, x => Assert.Null(x.Id));
        Assert.Equal("boltUnassignment", Assert.Single(await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync()).Action);
    }

    [Fact]
    public async Task ABoltLeftAtTheReassignQuestionIsNotAskedAboutInTheNextAssignment()
    {
        await OfflineDatabaseCollection<BoltConnectionReadDto>.SetAsync(new BoltConnectionReadDto { Id = "bc1", Name = "Flange A", BoltConstraints = new() { ExpectedNumberOfBolts = 2 } });
        await OfflineDatabaseCollection<BoltReadDto>.SetAsync(new BoltReadDto { Id = "b2", CurrentTag = new TraceabilityTagDto { TagId = "T-B2" }, Assignment = new AssignmentDto { BoltConnection = "bc2", Index = 0 } });
        // The assign page is kept between visits, and its view model with it.
        var assign = new AssignBoltViewModel();
        _view.KeptViewModels[typeof(AssignBoltPage)] = assign;
        async Task StartFromTheMenu()
        {
            FlowManager.Instance.StartFlow(new AssignBoltFlow(new AssignBoltFlowModel()));
            var directory = (DirectoryViewModel)FlowManager.Instance.CurrentStep!.Page!.GetViewModel()!;
            directory.SelectedDirectories.Add(new TreeNodeReadDto { RefId = "bc1", Name = "Flange A", RefType = RefTypes.BoltConnection });
            FlowManager.Instance.NextStep();
            await assign.InitializeAsync();
        }

        await StartFromTheMenu();
        await assign.BoltTagScannedCommand.ExecuteAsync("T-B2");
        Assert.Single(_view.DialogOkActions);
        // Cancel leaves the question's OK unrun; Exit ends the flow.
        FlowManager.Instance.ClearFlows();

        await StartFromTheMenu();
        Assert.Single(_view.DialogOkActions);
        Assert.Equal(typeof(AssignBoltPage), FlowManager.Instance.CurrentStep!.PageType);
        Assert.Empty(await OfflineDatabaseCollection<OfflineRequestQueueItem>.GetAllAsync());
    }

    [Fact]
    public async Task ABoltWithoutAJointShownAfterOneWithAJointShowsNoJoint()
    {
        await OfflineDatabaseCollection<BoltConnectionReadDto>.SetAsync(new BoltConnectionReadDto { Id = "bc1", Name = "Flange A" });
        var display = new BoltDisplayViewModel { Bolt = new BoltReadDto { Id = "b1", Assignment = new AssignmentDto { BoltConnection = "bc1", Index = 0 } } };
        await display.GetBoltDetails();
        Assert.Equal("bc1", display.BoltHardwareCollection?.Id);

        display.Bolt = new BoltReadDto { Id = "b2" };
        await display.GetBoltDetails();

        Assert.Null(display.BoltHardwareCollection);
    }
}
