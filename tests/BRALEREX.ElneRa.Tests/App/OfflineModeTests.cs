/*
 * Checks view model rules that need no database, server or flow: the 28-day limit on the offline
 * period, the values the download and upload progress bars keep, and the titles given to queued
 * offline requests.
 */
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.Shared.Localization;
using ElneRa.WinUI.ViewModels;

namespace BRALEREX.ElneRa.Tests.App;

public class OfflineModeTests
{
    [Fact]
    public void TheOfflinePeriodEndsAtMost28DaysFromToday()
    {
        // A period ending 28 days from today is accepted and 29 is refused. A missing start date
        // is refused even when the end is today.
        var period = new SelectPeriodViewModel { PeriodFrom = DateTime.Today, PeriodTo = DateTime.Today.AddDays(28) };
        Assert.True(period.GoNextCommand.CanExecute(null));

        period.PeriodTo = DateTime.Today.AddDays(29);
        Assert.False(period.GoNextCommand.CanExecute(null));

        period.PeriodTo = DateTime.Today;
        period.PeriodFrom = null;
        Assert.False(period.GoNextCommand.CanExecute(null));
    }

    [Fact]
    public void SyncDownProgressStartsWithASliverAndStaysWithinItsRange()
    {
        var progress = new SyncDownProgressManager();
        var bolts = progress.Items.Single(x => x.Group == SyncDownProgressGroup.PremeasuredBolts);

        // Start sets the maximum to 50 and the value to 0.5, so the bar shows a sliver before any
        // report. A report of 80 is capped at 50. A report with a maximum of 0 gives 1 of 1 rather
        // than an empty range.
        progress.Start(SyncDownProgressGroup.PremeasuredBolts, maxValue: 50);
        Assert.Equal((0.5, 50), (bolts.Value, bolts.MaxValue));
        progress.Report(SyncDownProgressGroup.PremeasuredBolts, 80);
        Assert.Equal(50, bolts.Value);
        progress.Report(SyncDownProgressGroup.PremeasuredBolts, 10, maxValue: 0);
        Assert.Equal((1, 1), (bolts.Value, bolts.MaxValue));
    }

    [Fact]
    public void SyncUpProgressHoldsAFullBarUntilReset()
    {
        var progress = new SyncUpProgressManager();
        var upload = progress.Items.Single(x => x.Group == SyncUpProgressGroup.UploadWorkFile);

        progress.Report(SyncUpProgressGroup.UploadWorkFile, 400, maxValue: 1000);
        Assert.Equal((400, 1000), (upload.Value, upload.MaxValue));
        // After Complete, a later report of 10 leaves the bar full at 1000. Reset returns it to 0
        // of 100.
        progress.Complete(SyncUpProgressGroup.UploadWorkFile);
        progress.Report(SyncUpProgressGroup.UploadWorkFile, 10);
        Assert.Equal(1000, upload.Value);

        progress.Reset();
        Assert.Equal((0, 100), (upload.Value, upload.MaxValue));
    }

    [Theory]
    [InlineData("boltAssignment", "http://api.test/t1/tagged-hardware/v2/bolt/b1/assign")]
    [InlineData(null, "http://api.test/t1/tagged-hardware/v2/bolt/b1/replace-tag")]
    [InlineData(null, "http://api.test/t1/tagged-hardware/v2/sensor/s1/current-tag")]
    [InlineData("nothingKnown", "http://api.test/t1/structure/v2/folder/f1/pin")]
    public void QueuedActionsAreTitledByTheirActionOrAddress(string? action, string url)
    {
        var item = QueueActivityDisplayItemFactory.Create(new OfflineRequestQueueItem { Action = action!, Url = url, QueueTime = DateTimeOffset.Now });

        // A known action wins first, then the replace-tag or current-tag suffix. Any other request
        // is titled with its path after the host, joined by " -> ", even when an unknown action is
        // given.
        var expected = url switch
        {
            _ when action == "boltAssignment" => Strings.queue_activity_bolt_assignment,
            _ when url.EndsWith("replace-tag") => Strings.queue_activity_bolt_tag_replacement,
            _ when url.EndsWith("current-tag") => Strings.queue_activity_sensor_tag_replacement,
            _ => "t1 -> structure -> v2 -> folder -> f1 -> pin",
        };
        Assert.Equal(expected, item.Title);
    }
}
