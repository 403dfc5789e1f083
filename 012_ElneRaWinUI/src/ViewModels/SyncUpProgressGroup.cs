namespace ElneRa.WinUI.ViewModels;

/// <summary>
/// The parts of a sync up, one progress bar each, in the order they are shown.
/// </summary>
public enum SyncUpProgressGroup
{
    PrepareWorkFile,
    UploadWorkFile,
    GoOnline,
    ClearOfflineData,
}
