/*
 * Raises SessionLocked and SessionUnlocked when the Windows session showing a WinUI window is
 * locked or unlocked. The constructor takes the window's native handle. Start registers that
 * handle for session-change notifications and then subclasses the window through comctl32, so
 * WndProc sees WM_WTSSESSION_CHANGE. WndProc raises the matching event on the window's thread and
 * passes every message on to DefSubclassProc. Events only fire between Start and Dispose, and
 * Dispose undoes both steps.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.UI.Xaml;
using WinRT.Interop;

namespace ElneRa.WinUI.Services;

public sealed class SessionNotificationManager : IDisposable
{
    private delegate IntPtr SubclassProc(
        IntPtr hWnd,
        uint uMsg,
        IntPtr wParam,
        IntPtr lParam,
        nuint uId,
        nuint dwRef);

    private readonly IntPtr _hwnd;
    /// <summary>
    /// The subclass is identified by this id together with the callback, and RemoveWindowSubclass
    /// must receive the same pair.
    /// </summary>
    private readonly nuint _subclassId = new(1);
    /// <summary>
    /// Non-null only after Start reaches the subclass step, and Dispose uses it to decide whether
    /// to remove the subclass.
    /// </summary>
    private SubclassProc? _wndProcDelegate;

    public event Action? SessionLocked;
    public event Action? SessionUnlocked;

    public SessionNotificationManager(Window window)
    {
        _hwnd = WindowNative.GetWindowHandle(window);
    }

    public void Start()
    {
        // SetLastError = true on the import is what makes the Win32 error code in the message
        // available.
        if (!WTSRegisterSessionNotification(_hwnd, NOTIFY_FOR_THIS_SESSION))
        {
            throw new InvalidOperationException("WTSRegisterSessionNotification failed: " + Marshal.GetLastWin32Error());
        }

        // Keep delegate alive
        _wndProcDelegate = WndProc;

        // If this fails, the session registration from the step before stays in place until
        // Dispose.
        if (!SetWindowSubclass(_hwnd, _wndProcDelegate, _subclassId, 0))
        {
            throw new InvalidOperationException("SetWindowSubclass failed");
        }
    }

    public void Dispose()
    {
        // The session registration and the subclass are both undone here.
        WTSUnRegisterSessionNotification(_hwnd);
        if (_wndProcDelegate != null)
        {
            RemoveWindowSubclass(_hwnd, _wndProcDelegate, _subclassId);
            _wndProcDelegate = null;
        }
    }

    private IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, nuint uId, nuint dwRef)
    {
        if (msg == WM_WTSSESSION_CHANGE)
        {
            // wParam holds the kind of session change. Only the lock and unlock codes raise
            // events, and other codes are ignored.
            switch (wParam.ToInt32())
            {
                case WTS_SESSION_LOCK:
                    SessionLocked?.Invoke();
                    break;

                case WTS_SESSION_UNLOCK:
                    SessionUnlocked?.Invoke();
                    break;
            }
        }

        // Every message, including session changes, is forwarded so the window's normal handling
        // still runs.
        return DefSubclassProc(hWnd, msg, wParam, lParam);
    }
    
    private const uint WM_WTSSESSION_CHANGE = 0x02B1;
    private const int NOTIFY_FOR_THIS_SESSION = 0;
    private const int WTS_SESSION_LOCK = 0x7;
    private const int WTS_SESSION_UNLOCK = 0x8;

    [DllImport("wtsapi32.dll", SetLastError = true)]
    private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

    [DllImport("wtsapi32.dll", SetLastError = true)]
    private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

    [DllImport("comctl32.dll", ExactSpelling = true)]
    private static extern bool SetWindowSubclass(
        IntPtr hWnd,
        SubclassProc pfnSubclass,
        nuint uIdSubclass,
        nuint dwRefData);

    [DllImport("comctl32.dll", ExactSpelling = true)]
    private static extern bool RemoveWindowSubclass(
        IntPtr hWnd,
        SubclassProc pfnSubclass,
        nuint uIdSubclass);

    [DllImport("comctl32.dll", ExactSpelling = true)]
    private static extern IntPtr DefSubclassProc(
        IntPtr hWnd,
        uint uMsg,
        IntPtr wParam,
        IntPtr lParam);
}
