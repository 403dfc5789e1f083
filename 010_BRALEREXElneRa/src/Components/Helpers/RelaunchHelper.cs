/*
 * Exposes the Windows kernel32 RegisterApplicationRestart call, which registers a command line for
 * restarting this process. A flags enum goes with it, and its bits can be combined to pass as
 * dwFlags.
 */
using System.Runtime.InteropServices;
using WinRT;

namespace BRALEREX.ElneRa.Components.Helpers;

public class RelaunchHelper
{ // See: https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-registerapplicationrestart#remarks
    [Flags]
    public enum RestartFlags
    {
        NONE = 0,
        RESTART_NO_CRASH = 1,
        RESTART_NO_HANG = 2,
        RESTART_NO_PATCH = 4,
        RESTART_NO_REBOOT = 8
    }

    // See: https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-registerapplicationrestart
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    public static extern uint RegisterApplicationRestart(string pwzCommandLine, RestartFlags dwFlags);
}
