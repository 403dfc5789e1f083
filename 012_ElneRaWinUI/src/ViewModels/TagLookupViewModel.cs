/*
 * Two view models back their pages. SystemLogsViewModel takes the last 24 hours of app events when
 * it is created and writes each one to a log file while a loading indicator is shown.
 * TagLookupViewModel runs a scanned tag through DataContext.CheckTag and puts the returned entity
 * into its Sensor, Bolt or CalibrationRod slot. It sets flags for archived, found and not found.
 * The navigation commands then open the page that matches whichever slot was filled.
 */
using BRALEREX.ElneRa.WinUI.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;

namespace ElneRa.WinUI.ViewModels;

public class SystemLogsViewModel
{
    /// <summary>
    /// The events are read once, when the view model is built, for the given executable name and
    /// the last 24 hours, so the list is a snapshot from that moment.
    /// </summary>
    public List<AppLogEvent> SystemLogs { get; set; } = AppEventLoggerService.ReadAppEvents("BRALEREX.ElneRa.WinUI.exe", TimeSpan.FromHours(24), Array.Empty<string>()).ToList();

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync()
            .ConfigureAwait(true);

        // The finally block hides the loading indicator even if writing the dump throws.
        try
        {
            await DumpLogs().ConfigureAwait(true);
        }
        finally
        {
            AppControl.HideLoading();
        }
    }

    private async Task DumpLogs()
    {
        // Each event's Log is written in list order to the "system-log-dump" file; an empty list
        // writes nothing.
        if (SystemLogs.Any())
            foreach (var le in SystemLogs)
                await LoggerService.LogFile("system-log-dump", le.Log);
    }
}

public partial class TagLookupViewModel : ObservableObject
{
    [ObservableProperty] public partial SensorReadDto? Sensor { get; set; }
    [ObservableProperty] public partial BoltReadDto? Bolt { get; set; }
    [ObservableProperty] public partial CalibrationRodReadDto? CalibrationRod { get; set; }
    [ObservableProperty] public partial bool ScanReturnedNoResult { get; set; }
    [ObservableProperty] public partial bool HasLookupResult { get; set; }
    [ObservableProperty] public partial bool LookupIsArchived { get; set; }

    /// <summary>
    /// Only shows and hides the loading indicator; no data is loaded here.
    /// </summary>
    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync()
            .ConfigureAwait(true);

        AppControl.HideLoading();
    }

    [RelayCommand]
    private async Task TagScanned(string tag)
    {
        // Each scan shows its own result only, not one left from the scan before.
        ClearResult();

        // If CheckTag yields null, ?? default produces a tuple whose entity is null, so the switch
        // falls to the default branch.
        var (type, id, entity) = await DataContext.Instance.CheckTag(tag, true, false)
            .ConfigureAwait(true) ?? default;

        switch (entity)
        {
            case SensorReadDto s:
                // An item counts as archived whenever ArchivedAt is set; the flag is reassigned on
                // every match, so it always describes the latest scan.
                if (s.ArchivedAt is not null)
                    LookupIsArchived = true;
                else
                    LookupIsArchived = false;

                Sensor = s;
                break;

            case BoltReadDto b:
                if (b.ArchivedAt is not null)
                    LookupIsArchived = true;
                else
                    LookupIsArchived = false;

                Bolt = b;
                break;

            case CalibrationRodReadDto r:
                if (r.ArchivedAt is not null)
                    LookupIsArchived = true;
                else
                    LookupIsArchived = false;

                CalibrationRod = r;
                break;

            default:
                ClearResult();
                // Only the no-result flag is set here; HasLookupResult stays false because the
                // method returns before reaching it.
                ScanReturnedNoResult = true;
                return;
        }

        // Reached only when one of the three entity types matched.
        HasLookupResult = true;
    }

    [RelayCommand]
    private void GoToHardwareCollection()
        => AppControl.NavigateTo<Views.Project.HardwareCollectionPage>(new HardwareCollectionViewModel
        {
            HardwareCollectionId = Bolt!.Assignment!.BoltConnection,
            SelectedBolt = Bolt
        });

    [RelayCommand]
    private void GoToSensors()
        => AppControl.NavigateTo<Views.Overview.SensorListPage>(new { PreselectedSensorId = Sensor!.Id, IncludeArchived = true });

    [RelayCommand]
    private void GoToCalibrationRods()
        => AppControl.NavigateTo<Views.Overview.CalibrationRodListPage>(new { PreselectedCalibrationRodId = CalibrationRod!.Id });

    /// <summary>
    /// Nulls all three slots so that at most one is set after any scan.
    /// </summary>
    private void ClearResult()
    {
        Sensor = null;
        Bolt = null;
        CalibrationRod = null;
        ScanReturnedNoResult = false;
        HasLookupResult = false;
    }
}
