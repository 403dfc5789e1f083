using System.Runtime.InteropServices;

namespace BRALEREX.ElneRa.Shared.Helpers;

/// <summary>
/// Keeps Windows from going to sleep while a long job runs, such as a sync; disposing it lets the
/// machine sleep again. The request belongs to the thread that created the blocker. Off Windows
/// (the test hosts) it does nothing.
/// </summary>
public sealed class SleepBlocker : IDisposable
{
    // See: https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-setthreadexecutionstate
    [Flags]
    private enum ExecutionState : uint
    {
        SystemRequired = 0x00000001,
        DisplayRequired = 0x00000002,
        Continuous = 0x80000000
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern ExecutionState SetThreadExecutionState(ExecutionState flags);

    private bool _disposed;

    /// <param name="keepDisplayOn">Also keeps the screen from turning off.</param>
    public SleepBlocker(bool keepDisplayOn = false)
    {
        var flags = ExecutionState.Continuous | ExecutionState.SystemRequired;
        if (keepDisplayOn)
        {
            flags |= ExecutionState.DisplayRequired;
        }
        if (OperatingSystem.IsWindows())
        {
            SetThreadExecutionState(flags);
        }
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }
        _disposed = true;
        // Continuous alone clears the earlier request.
        if (OperatingSystem.IsWindows())
        {
            SetThreadExecutionState(ExecutionState.Continuous);
        }
    }
}
