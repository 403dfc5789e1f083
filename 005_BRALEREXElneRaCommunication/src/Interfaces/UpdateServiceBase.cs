/*
 * Base for update services. Subclasses check for, apply and present updates, and publish their
 * state through observable properties that only subclasses can set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Http.Clients;

namespace BRALEREX.ElneRa.Communication.Interfaces;

/// <summary>
/// The values are explicit, so the stored numbers stay the same if members are reordered.
/// </summary>
public enum UpdateStatus
{
    None = 0,
    PendingOptional = 1,
    PendingNormal = 2,
    PendingForced = 3
}

public abstract partial class UpdateServiceBase : ObservableObject
{
    /// <summary>
    /// An initial and maximum count of 1 allows one holder at a time; every Wait must be paired
    /// with a Release.
    /// </summary>
    protected readonly SemaphoreSlim updateCheckLock = new(1, 1);

    /// <summary>
    /// The toolkit generator implements these partial properties and raises change notifications
    /// when a subclass sets a new value.
    /// </summary>
    [ObservableProperty]
    public partial bool IsCheckingForUpdates { get; protected set; }

    [ObservableProperty]
    public partial UpdateStatus Status { get; protected set; }

    [ObservableProperty]
    public partial MajorVersionInfo? AvailableUpdateInfo { get; protected set; }

    public abstract Task CheckForUpdatesAsync();

    public abstract Task ApplyAvailableVersionAndRestartAsync();

    public abstract Task ShowReleaseNotesDialogAsync();
}
