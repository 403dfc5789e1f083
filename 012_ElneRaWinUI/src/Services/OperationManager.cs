/*
 * Tracks a list of SyncOperation entries, a running count and failure flags, all as observable
 * properties for UI binding. StartAsync adds an entry, bumps the count, awaits the supplied action
 * and then marks the entry Complete, Failed or Warning. A failure that is not silent sets
 * HasFailed and stops the manager. Once stopped, StartAsync runs nothing further. GetByReference
 * finds an entry by the object it was started with.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ElneRa.WinUI.Services;

public partial class OperationManager : ObservableObject
{
    /// <summary>
    /// No member here sets it back to false, so a stopped manager stays stopped.
    /// </summary>
    private bool isStopped;

    [ObservableProperty]
    private bool _HasFailed = false;

    [ObservableProperty]
    private int _runningOperations = -1;

    [ObservableProperty]
    private bool _hasRunningOperations = true;

    [ObservableProperty]
    private ObservableCollection<SyncOperation> _SyncOperations = new();

    /// <summary>
    /// True once stopped, by a failure or by Stop; a stop without HasFailed is a cancel.
    /// </summary>
    public bool IsStopped => isStopped;

    public void Stop()
    {
        isStopped = true;
    }

    public SyncOperation? GetByReference(object reference)
    {
        // Returns null if nothing matches; objects are compared by
        // reference, not by Equals.
        return SyncOperations.FirstOrDefault(x => x.Reference == reference);
    }

    public async Task<SyncOperation?> StartAsync(
        string title,
        Func<SyncOperation, Task>? action = null,
        object? reference = null,
        bool failSilently = false)
    {
        var operation = new SyncOperation
        {
            Title = title,
            Status = "Running",
            Description = "",
            Reference = reference!
        };
        // When stopped, the returned entry is not added to the list, keeps status "Running", and
        // its action is never invoked.
        if (isStopped) return operation;

        SyncOperations.Add(operation);

        RunningOperations = RunningOperations == -1 ? 1 : RunningOperations + 1;
        HasRunningOperations = true;

        try
        {
            // A null action completes at once with status "Complete".
            if (action is not null) await action(operation);
            operation.Status = "Complete";
            RunningOperations--;
            HasRunningOperations = RunningOperations > 0;
        }
        catch (Exception e)
        {
            // The exception text is stored whether or not the failure is silent.
            operation.Description = e.Message;
            RunningOperations--;
            HasRunningOperations = RunningOperations > 0;
            if (!failSilently)
            {
                operation.Status = "Failed";
                HasFailed = true;
                isStopped = true;
            }
            else
            {
                // A silent failure marks the entry as a warning and leaves the manager running.
                operation.Status = "Warning";
            }
        }

        return operation;
    }
}
