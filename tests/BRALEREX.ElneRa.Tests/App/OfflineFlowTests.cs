/*
 * Walks the go-offline, permanent offline user and go-online flows through FlowManager's shared
 * instance. Each step's view model is read off the current page. Because that instance is shared,
 * the constructor and Dispose clear its flows so one test's steps never leak into the next. The
 * two download tests reset the local database themselves and point the HTTP context at a
 * LoopbackServer. Its recorded requests show how far a download got before it stopped or failed.
 * The other tests move between pages either through the view models' own commands or through
 * Flows.NextStep, and they assert what each page received from the one before.
 */
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Flows;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Offline;
using Tagged = BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Tests.App;

/// <summary>
/// The offline flows from their first page to the page that downloads or uploads, through the
/// view models' own commands where they need no server; a download against a loopback listener.
/// </summary>
[Collection("LocalDatabase")]
public class OfflineFlowTests : IDisposable
{
    /// <summary>
    /// Registered when each test instance is created, before the constructor clears the flows.
    /// </summary>
    private readonly FakeMainView _view = FakeMainView.Register();
    private static FlowManager Flows => FlowManager.Instance;

    public OfflineFlowTests() => Flows.ClearFlows();

    public void Dispose() => Flows.ClearFlows();

    /// <summary>
    /// Casts the current page's view model to the type the test expects at that step, so landing on
    /// a different page fails with an invalid cast.
    /// </summary>
    private static T ViewModel<T>() => (T)Flows.CurrentStep!.Page!.GetViewModel()!;

    [Fact]
    public void GoingOfflineHandsThePeriodConnectionsAndSensorsToTheDownload()
    {
        Flows.StartFlow(new GoOfflineFlow(new GoOfflineFlowModel()));
        var period = ViewModel<SelectPeriodViewModel>();
        (period.PeriodFrom, period.PeriodTo) = (DateTime.Today, DateTime.Today.AddDays(5));
        // The period ends five days out; the download page later reports this same PeriodTo, which
        // shows the period travelled through the flow.
        period.GoNextCommand.Execute(null);

        ViewModel<SelectProjectViewModel>().SelectedHardwareCollections = [new TreeNodeReadDto { RefId = "bc1" }];
        // The project page is advanced with Flows.NextStep once a single connection, bc1, is
        // selected.
        Flows.NextStep();

        var sensors = ViewModel<SelectSensorsViewModel>();
        // With no sensor selected the sensors page cannot move on.
        Assert.False(sensors.GoNextCommand.CanExecute(null));
        var calibration = new Tagged.CalibrationReadDto { Id = "cal1", MeasuredAt = DateTimeOffset.Now };
        // sensors.PeriodTo already holds the period end handed over by the flow, and the
        // calibration was measured just now, so the sensor counts as usable.
        sensors.SelectedSensors.Add(new SensorAndCalibration(new Tagged.SensorReadDto { Id = "s1" }, calibration, sensors.PeriodTo));
        sensors.GoNextCommand.Execute(null);

        var checklist = ViewModel<ChecklistViewModel>();
        // The checklist blocks the next step until AllIsChecked is set.
        Assert.False(checklist.GoNextCommand.CanExecute(null));
        checklist.AllIsChecked = true;
        checklist.GoNextCommand.Execute(null);

        // After the checklist the flow reaches SyncDownPage, whose view model holds the period
        // end, connection bc1 and sensor s1 collected on the earlier pages.
        Assert.Equal(typeof(SyncDownPage), Flows.CurrentStep!.PageType);
        var download = ViewModel<SyncDownViewModel>();
        Assert.Equal(DateTime.Today.AddDays(5), download.PeriodTo);
        Assert.Equal("bc1", Assert.Single(download.SelectedHardwareCollections).RefId);
        Assert.Equal("s1", Assert.Single(download.SelectedSensors).Sensor.Id);
    }

    [Fact]
    public void ASensorWhoseCalibrationIsOlderThan28DaysIsExpiredAndCannotBeTakenOffline()
    {
        var sensors = new SelectSensorsViewModel();
        // The calibration was measured 30 days ago, past the 28-day limit, so the sensor is
        // MeasureExpired and blocks the next step.
        var old = new SensorAndCalibration(new Tagged.SensorReadDto { Id = "s1" }, new Tagged.CalibrationReadDto { Id = "cal1", MeasuredAt = DateTimeOffset.Now.AddDays(-30) }, sensors.PeriodTo);
        sensors.SelectedSensors.Add(old);

        Assert.Equal("MeasureExpired", old.Status);
        Assert.False(sensors.GoNextCommand.CanExecute(null));

        var fresh = new SensorAndCalibration(new Tagged.SensorReadDto { Id = "s1" }, new Tagged.CalibrationReadDto { Id = "cal2", MeasuredAt = DateTimeOffset.Now.AddDays(-2) }, sensors.PeriodTo);
        // Replacing the list item with one measured two days ago turns it Ready and re-enables the
        // command, so the command is re-evaluated when an item in the collection is replaced.
        sensors.SelectedSensors[0] = fresh;

        Assert.Equal("Ready", fresh.Status);
        Assert.True(sensors.GoNextCommand.CanExecute(null));
    }

    [Fact]
    public async Task ADownloadCancelledWhileItWaitsOnTheServerEndsOnlineWithoutASyncKey()
    {
        LocalDatabaseFolder.Reset();
        using var server = new LoopbackServer();
        // With Hold set to this task, the listener withholds its answer until SetResult, which
        // keeps the download suspended on its first request.
        var answer = new TaskCompletionSource();
        server.Hold = answer.Task;
        LoopbackServer.PointHttpContextAt(server.BaseUrl);
        DataContext.Instance.IsOffline = false;
        TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1" }, alsoSetAsCurrentSettings: true);
        var download = new SyncDownViewModel { PeriodFrom = DateTime.Today, PeriodTo = DateTime.Today.AddDays(5) };

        var running = download.InitializeAsync();
        // Polls up to 500 times at 10 ms, about five seconds, until the listener has seen a
        // request, so the cancel lands while the download is waiting on the server.
        for (var i = 0; i < 500 && server.Requests.IsEmpty; i++) await Task.Delay(10);
        await download.CancelGoOfflineCommand.ExecuteAsync(true);
        // The held answer is released only after the cancel, and the pending initialization is
        // then awaited to its end.
        answer.SetResult();
        await running;

        Assert.False(DataContext.Instance.IsOffline);
        Assert.False((await UserSettingsService.GetCurrentSettings())!.IsOffline);
        // Only the EULA request was sent, so nothing after it ran once the download was cancelled.
        Assert.Equal(["/user-management/v2/eula/active"], server.Requests.Select(x => x.PathAndQuery));
        LocalDatabaseFolder.Reset();
    }

    [Fact]
    public async Task APermanentOfflineUserDownloadWhoseSensorListIsRefusedFailsAndStaysOnline()
    {
        LocalDatabaseFolder.Reset();
        using var server = new LoopbackServer();
        // Three answers in turn: an object with id e1, an empty object, and a 404. The last
        // request is the sensor list, so that refusal is what fails the operation.
        server.Respond(200, """{"id":"e1"}""");
        server.Respond(200, "{}");
        server.Respond(404, "");
        LoopbackServer.PointHttpContextAt(server.BaseUrl);
        DataContext.Instance.IsOffline = false;
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u0" }, alsoSetAsCurrentSettings: true);
        var download = new SyncOfflineUserDownViewModel
        {
            SelectedOrganization = new TenantReadDto { Id = "t1", Name = "Org" },
            SelectedUser = new GlobalUserReadDto { Id = "u1", Name = "Field user" },
            OfflineUserPinCode = "2468",
        };

        await download.InitializeAsync();

        // The failure is recorded on the operation manager, and DataContext stays online.
        Assert.True(download.OperationManager.HasFailed);
        Assert.False(DataContext.Instance.IsOffline);
        Assert.StartsWith("/tagged-hardware/v2/sensor?", server.Requests.Last().PathAndQuery);
        LocalDatabaseFolder.Reset();
    }

    [Fact]
    public void APermanentOfflineUserIsDownloadedWithTheChosenOrganizationUserAndPin()
    {
        Flows.StartFlow(new SetOfflineUserFlow(new OfflineUserFlowModel()));
        var choice = ViewModel<SelectOrganizationAndUserViewModel>();
        choice.SelectedOrganization = new TenantReadDto { Id = "t1", Name = "Org" };
        // Next stays disabled until a user is chosen, even with an organization selected.
        Assert.False(choice.NextCommand.CanExecute(null));
        // The user is chosen as a tenant user. The download later shows this user with a single
        // tenant identity for t1, so the chosen organization is attached to the user on the way.
        choice.UserChangedCommand.Execute(new TenantUserReadDto { Id = "u1", Name = "Field user", Permissions = [] });
        choice.NextCommand.Execute(null);

        var project = ViewModel<SelectProjectViewModel>();
        Assert.Equal("t1", project.SelectedOrganization?.Id);
        project.SelectedHardwareCollections = [new TreeNodeReadDto { RefId = "bc1" }];
        Flows.NextStep();

        // Entering the PIN moves the flow on to the download page.
        ViewModel<SetOfflineUserPasswordViewModel>().PinEnteredCommand.Execute("2468");

        var download = ViewModel<SyncOfflineUserDownViewModel>();
        // User id, the organization taken from the user's one tenant identity, and the PIN all
        // arrive at the download unchanged.
        Assert.Equal(("u1", "t1", "2468"), (download.SelectedUser?.Id, download.SelectedUser?.TenantIdentities.Single().TenantId, download.OfflineUserPinCode));
        Assert.Equal("bc1", Assert.Single(download.SelectedHardwareCollections!).RefId);
    }

    [Fact]
    public void TheUploadModeChosenBeforeGoingOnlineReachesTheUpload()
    {
        Flows.StartFlow(new GoOnlineFlow(new GoOnlineFlowModel()));
        var confirm = ViewModel<ConfirmGoOnlineViewModel>();
        // Upload mode 1 enables exporting a file and disables going online. Moving on then carries
        // the mode to the SyncUp page.
        confirm.UploadMode = 1;
        Assert.True(confirm.ExportFileCommand.CanExecute(null));
        Assert.False(confirm.GoOnlineCommand.CanExecute(null));
        Flows.NextStep();

        Assert.Equal(1, ViewModel<SyncUpViewModel>().UploadMode);
    }
}
