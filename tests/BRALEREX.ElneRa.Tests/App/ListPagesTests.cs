/*
 * Checks three list view models against data the app writes itself: queued offline requests stored
 * in the local database, work file lists answered by a loopback listener, and entries written
 * through the logger. The constructor and Dispose reset the local database folder, so each test
 * starts empty. The constructor also puts the app online with tenant t1 and a current user named
 * Me. The work file test depends on that name to show the user's own upload. The LocalDatabase
 * collection keeps these tests from running in parallel with other classes that share that folder.
 */
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;
using BRALEREX.ElneRa.WinUI.Services;
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Tests.App;

/// <summary>
/// The pages that list what happened: the offline activity, the uploaded work files and the logs.
/// </summary>
[Collection("LocalDatabase")]
public class ListPagesTests : IDisposable
{
    public ListPagesTests()
    {
        // Resetting both here and in Dispose means no test sees queue items or settings left
        // behind by an earlier one.
        LocalDatabaseFolder.Reset();
        FakeMainView.Register();
        DataContext.Instance.IsOffline = false;
        TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
        // The name Me is what the work file test expects to see as the uploader of its own file.
        TenantContext.Instance.CurrentUser = new GlobalUserReadDto { Id = "idp|u1", Name = "Me", TenantIdentities = [] };
    }

    public void Dispose() => LocalDatabaseFolder.Reset();

    [Fact]
    public async Task OfflineActivityListsTheOutboxNewestFirst()
    {
        // r1 is two hours old and has an explicit bolt-assignment action, while r2 is queued now
        // with no action and only a sensor current-tag address. The expected order puts r2's title
        // first, so the list runs newest first and titles come from the action or the address.
        await OfflineDatabaseCollection<OfflineRequestQueueItem>.SetAsync(
        [
            new OfflineRequestQueueItem { RequestId = "r1", Action = "boltAssignment", Url = "http://api.test/t1/tagged-hardware/v2/bolt/b1/assign", QueueTime = DateTimeOffset.Now.AddHours(-2) },
            new OfflineRequestQueueItem { RequestId = "r2", Url = "http://api.test/t1/tagged-hardware/v2/sensor/s1/current-tag", QueueTime = DateTimeOffset.Now },
        ]);

        var activity = new OfflineActivityViewModel();
        await activity.InitializeAsync();

        Assert.True(activity.HasActivity);
        Assert.Equal([Strings.queue_activity_sensor_tag_replacement, Strings.queue_activity_bolt_assignment], activity.Activity.Select(x => x.Title));
    }

    [Fact]
    public async Task WorkFileImportsShowTheUsersOwnUploadsUntilAllAreAskedFor()
    {
        using var server = new LoopbackServer();
        LoopbackServer.PointHttpContextAt(server.BaseUrl);
        // Two answers are queued: the first carries the user u2 named Colleague and the second the
        // work files w1 by u1 and w2 by u2.
        server.Respond(200, """[{ "id": "u2", "name": "Colleague" }]""");
        server.Respond(200, """{ "items": [ { "id": "w1", "uploadedBy": "u1" }, { "id": "w2", "uploadedBy": "u2" } ] }""");

        var imports = new WorkFileImportsViewModel();
        await imports.InitializeAsync();
        // With the default filter only w1, uploaded by u1, is listed.
        Assert.Equal("w1", Assert.Single(imports.WorkFiles).Id);

        // Clearing the filter lists both files in place, with uploader ids shown as names: Me for
        // the current user and Colleague from the first answer.
        imports.ShowOnlyMyWorkFiles = false;
        Assert.Equal(["Me", "Colleague"], imports.WorkFiles.Select(x => x.UploadedBy));
    }

    [Fact]
    public async Task TheLogsPageReadsWhatTheAppLogged()
    {
        // A fresh Guid in the message lets the assertion find this one entry among whatever else
        // the log holds.
        var message = $"sync failed {Guid.NewGuid()}";
        await LoggerService.LogError(message);

        var logs = new LogsViewModel();
        await logs.InitializeAsync();

        var entry = Assert.Single(logs.Logs!, x => x.Message == message);
        // Severity is kept as the lowercase name of the InfoBarSeverity member, "error" here.
        Assert.Equal(nameof(InfoBarSeverity.Error).ToLowerInvariant(), entry.Severity);
    }
}
