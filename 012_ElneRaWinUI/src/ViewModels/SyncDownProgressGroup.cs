namespace ElneRa.WinUI.ViewModels;

/// <summary>
/// The parts of a sync down, one progress bar each, in the order they are shown.
/// </summary>
public enum SyncDownProgressGroup
{
    OfflineStorage,
    Settings,
    Organization,
    Sensors,
    CalibrationRods,
    BoltConnections,
    ProjectFolders,
    PremeasuredBolts,
    OfflineState,
}
