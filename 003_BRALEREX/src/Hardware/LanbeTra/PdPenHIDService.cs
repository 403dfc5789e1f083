/*
 * Turns hex codes typed by a keyboard device and ended with Enter into tag events, by subclassing
 * a host window and reading that window's raw keyboard input. AttachWindowHandle swaps in WndProc,
 * registers raw keyboard input for the window and installs a keyboard hook on the window's thread.
 * Start then sets the running flag, without which WM_INPUT is ignored. HandleWmInput filters by
 * device name and builds a shared buffer until Enter, and EmitScan normalizes and de-duplicates
 * the code before raising TagScanned. While device keys arrive, a short suppression window makes
 * both WndProc and the hook drop ordinary keyboard messages; Stop, Dispose or the window's
 * destruction tear everything down.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Hardware.LanbeTra;

public sealed class PdPenHIDService : ILanbeTraService
{
    /// <summary>
    /// A normalized tag equal to the last emitted one is dropped if it arrives less than this long
    /// after that emission; with 2500 ms, a rescan at 2.4 s is ignored and one at 2.6 s is raised.
    /// </summary>
    public TimeSpan SameTagCooldown { get; set; } = TimeSpan.FromMilliseconds(2500);
    /// <summary>
    /// Normalized scans shorter than this are discarded in EmitScan; with 4, a scan of "7DB" never
    /// reaches TagScanned.
    /// </summary>
    public int MinScanLength { get; set; } = 4;
    /// <summary>
    /// A key-down arriving more than this long after the previous one clears the partial buffer, so
    /// a half-read scan can't prefix the next.
    /// </summary>
    public TimeSpan ScanFrameTimeout { get; set; } = TimeSpan.FromMilliseconds(750);
    /// <summary>
    /// Each raw keyboard event from an accepted device pushes the suppression deadline to now plus
    /// this; with 500 ms, an event at t=0 blocks legacy keyboard messages until t=500 ms.
    /// </summary>
    public TimeSpan LegacyKeyboardSuppressDuration { get; set; } = TimeSpan.FromMilliseconds(500);

    // Optional: restrict to the PD-Pen vendor/product ID substring seen in GetRawInputDeviceInfo
    // e.g. "VID&02c410" for C718. Leave empty to accept any keyboard device.
    public string DeviceNameContains { get; set; } = "VID&02c410";

    /// <summary>
    /// Raised on the window's thread with uppercase hex only; exceptions from handlers are
    /// swallowed.
    /// </summary>
    public event Action<string>? TagScanned; // raw bolt ID, e.g. "7DB96691..."
    /// <summary>
    /// Raised by SetConnected on attach, Start, Stop, Dispose and window destruction, even if the
    /// value did not change.
    /// </summary>
    public event Action<bool>? ConnectionStatusChanged;

    public bool IsConnected { get; private set; }

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    private delegate nint WndProcDelegate(nint hWnd, uint msg, nint wParam, nint lParam);

    /// <summary>
    /// Holding the delegate in a field keeps it from being garbage-collected while the window holds
    /// its native function pointer.
    /// </summary>
    private WndProcDelegate _newWndProc = null!;
    private nint _newWndProcPtr = IntPtr.Zero;
    /// <summary>
    /// Nonzero exactly while the subclass is installed; several paths test it as the attached flag
    /// and WndProc forwards messages to it.
    /// </summary>
    private nint _oldWndProc = IntPtr.Zero;
    private nint _hwnd;
    private nint _keyboardHook = IntPtr.Zero;
    private readonly object _hookSync = new();
    private bool _running;
    /// <summary>
    /// Kept alive for the same reason as _newWndProc, since the hook holds a pointer to it.
    /// </summary>
    private Native.KeyboardProcDelegate _keyboardHookProc = null!;

    /// <summary>
    /// Characters collected since the last Enter, frame timeout, Start or Stop.
    /// </summary>
    private readonly StringBuilder _buffer = new(capacity: 64);
    private DateTime _lastInputAtUtc = DateTime.MinValue;
    /// <summary>
    /// Stored as ticks in a long so the hook and WndProc can read and write it atomically through
    /// Interlocked.
    /// </summary>
    private long _suppressLegacyKeyboardUntilUtcTicks = DateTime.MinValue.Ticks;

    private string? _lastTag;
    private DateTime _lastTagAtUtc = DateTime.MinValue;

    // --------------------------------------------------------- attach --

    public void AttachWindowHandle(nint hwnd)
    {
        // A zero handle is rejected before any state changes.
        if (hwnd == IntPtr.Zero)
            throw new ArgumentException("HWND is zero", nameof(hwnd));

        lock (_hookSync)
        {
            // If already attached to same hwnd, do nothing
            if (_oldWndProc != IntPtr.Zero && _hwnd == hwnd)
            {
                // Re-attaching the same window only re-raises the connected status; hooks and
                // registration stay as they are.
                SetConnected(true);
                return;
            }

            // If attached to some window, unhook first
            if (_oldWndProc != IntPtr.Zero)
            {
                // Switching windows first drops the old raw input registration and restores the
                // old window's procedure, which also removes the keyboard hook.
                try { if (_hwnd != IntPtr.Zero) UnregisterRawKeyboard(_hwnd); } catch { }
                UnhookWndProc_NoLock();
            }

            _hwnd = hwnd;
            _newWndProc = WndProc;
            _newWndProcPtr = Marshal.GetFunctionPointerForDelegate(_newWndProc);

            // SetWindowLongPtr may return zero for a window whose previous value was zero, so the
            // last error is cleared first to tell that from a real failure.
            Native.SetLastError(0);
            _oldWndProc = Native.SetWindowLongPtr(_hwnd, Native.GWLP_WNDPROC, _newWndProcPtr);

            if (_oldWndProc == IntPtr.Zero && Marshal.GetLastWin32Error() != 0)
                throw new InvalidOperationException("Failed to subclass window (SetWindowLongPtr returned NULL).");

            // If the returned previous procedure is this instance's own pointer, forwarding to it
            // would call WndProc again without end, so the subclass is backed out.
            if (_oldWndProc == _newWndProcPtr)
            {
                UnhookWndProc_NoLock();
                throw new InvalidOperationException("Window already subclassed by this PdPenHIDService instance.");
            }

            // If registration or the hook fails, the subclass just installed is removed before
            // rethrowing, leaving no half-attached state.
            try
            {
                RegisterRawKeyboard(_hwnd);
                InstallKeyboardHook_NoLock();
            }
            catch
            {
                UninstallKeyboardHook_NoLock();
                UnhookWndProc_NoLock();
                throw;
            }
        }

        SetConnected(true);
    }

    public void Start()
    {
        // Start neither attaches nor registers anything; it only enables processing and reports
        // connected when a window is already subclassed.
        _running = true;
        _buffer.Clear();
        _lastInputAtUtc = DateTime.MinValue;
        TryClearKeyboardFocus();
        SetConnected(_oldWndProc != IntPtr.Zero && _hwnd != IntPtr.Zero);
    }

    public void Stop()
    {
        // Stop leaves the subclass, hook and raw input registration in place; only Dispose or
        // window destruction removes them.
        _running = false;
        _buffer.Clear();
        _lastInputAtUtc = DateTime.MinValue;
        SetConnected(false);
    }

    public void Dispose()
    {
        // Stop raises the disconnected status before the hooks are removed.
        Stop();

        // Unconditionally restore everything we hooked, even when the
        // window may already be gone.
        lock (_hookSync)
        {
            try { if (_hwnd != IntPtr.Zero) UnregisterRawKeyboard(_hwnd); } catch { }
            UnhookWndProc_NoLock();
        }
    }

    // ------------------------------------------------ connection tracking --

    private void SetConnected(bool connected)
    {
        // Handler exceptions are swallowed so a faulty subscriber can't abort attach, teardown or
        // message handling.
        IsConnected = connected; try { ConnectionStatusChanged?.Invoke(connected); } catch { }
    }

    private void UnhookWndProc()
    {
        lock (_hookSync)
        {
            UnhookWndProc_NoLock();
        }
    }

    private void UnhookWndProc_NoLock()
    {
        var hwnd = _hwnd;
        // Taking the previous procedure out atomically means it is restored at most once even if
        // teardown runs twice.
        var old = Interlocked.Exchange(ref _oldWndProc, IntPtr.Zero);

        // The old procedure is only put back while the window still exists; for a destroyed handle
        // it is just forgotten.
        if (hwnd != IntPtr.Zero && old != IntPtr.Zero && Native.IsWindow(hwnd))
        {
            try { Native.SetWindowLongPtr(hwnd, Native.GWLP_WNDPROC, old); }
            catch { /* don't throw from teardown */ }
        }

        _newWndProcPtr = IntPtr.Zero;
        _newWndProc = null!;

        // Removing the keyboard hook is part of every unhook, so callers of this method need not
        // remove it separately.
        UninstallKeyboardHook_NoLock();

        _hwnd = IntPtr.Zero;
    }

    // Unregister the raw keyboard registration so it can be registered
    // again later; RIDEV_REMOVE requires a null target window.
    private static void UnregisterRawKeyboard(nint hwnd)
    {
        // Usage page 1 with usage 6 is the generic desktop keyboard collection, matching the
        // registration in RegisterRawKeyboard.
        var device = new Native.RAWINPUTDEVICE
        {
            usUsagePage = 0x01,
            usUsage = 0x06,
            dwFlags = Native.RIDEV_REMOVE,
            hwndTarget = IntPtr.Zero
        };
        Native.RegisterRawInputDevices(
            [device], 1,
            (uint)Marshal.SizeOf<Native.RAWINPUTDEVICE>());
    }

    // -------------------------------------------------- window proc hook --

    private nint WndProc(nint hWnd, uint msg, nint wParam, nint lParam)
    {
        // Raw input is handled before forwarding, so the suppression deadline is already refreshed
        // when the same message reaches the previous procedure.
        try
        {
            if (_running && msg == Native.WM_INPUT)
                HandleWmInput(lParam);

            // Returning zero here means the previous window procedure never sees the keyboard
            // message while a scan is in progress.
            if (_running && ShouldSuppressLegacyKeyboardMessage(msg))
                return IntPtr.Zero;
        }
        catch { /* swallow; needed for proper WndProc behavior */ }

        // Volatile read because teardown can clear the field while messages are still being
        // handled.
        var old = Volatile.Read(ref _oldWndProc);

        // After unhooking, messages still routed here go to the default procedure instead of a
        // stale pointer.
        if (old == IntPtr.Zero)
        {
            var result = Native.DefWindowProc(hWnd, msg, wParam, lParam);
            if (msg == Native.WM_NCDESTROY && hWnd == _hwnd)
                OnWindowDestroyed();
            return result;
        }

        // Defensive: if our newWndProc is the installed WndProc (shouldn't happen), avoid recursion
        if (old == _newWndProcPtr)
        {
            var result = Native.DefWindowProc(hWnd, msg, wParam, lParam);
            if (msg == Native.WM_NCDESTROY && hWnd == _hwnd)
                OnWindowDestroyed();
            return result;
        }

        // Each branch forwards WM_NCDESTROY first and only then detaches, so the previous
        // procedure still gets its final message.
        try
        {
            var result = Native.CallWindowProc(old, hWnd, msg, wParam, lParam);
            if (msg == Native.WM_NCDESTROY && hWnd == _hwnd)
                OnWindowDestroyed();
            return result;
        }
        catch (Exception)
        {
            var dr = Native.DefWindowProc(hWnd, msg, wParam, lParam);
            if (msg == Native.WM_NCDESTROY && hWnd == _hwnd)
                OnWindowDestroyed();
            return dr;
        }
    }

    /// <summary>
    /// Runs on the window's thread from WndProc without taking _hookSync; after it,
    /// AttachWindowHandle must be called again before scans resume.
    /// </summary>
    private void OnWindowDestroyed()
    {
        // Called when WM_NCDESTROY fires on the target window — we
        // are about to vanish; detach cleanly without restoring old
        // WndProc (the window itself is going away anyway).
        Interlocked.Exchange(ref _oldWndProc, IntPtr.Zero);
        _newWndProcPtr = IntPtr.Zero;
        _newWndProc = null!;
        UninstallKeyboardHook_NoLock();
        _hwnd = IntPtr.Zero;
        _running = false;
        SetConnected(false);
    }

    // ----------------------------------------------------- raw input path --

    private void HandleWmInput(nint hRawInput)
    {
        // First call with a null buffer only asks for the required size; the second call fills the
        // allocated buffer.
        uint size = 0;
        Native.GetRawInputData(hRawInput, Native.RID_INPUT, IntPtr.Zero, ref size,
            (uint)Marshal.SizeOf<Native.RAWINPUTHEADER>());
        if (size == 0) return;

        var buffer = Marshal.AllocHGlobal((int)size);
        try
        {
            uint read = Native.GetRawInputData(hRawInput, Native.RID_INPUT, buffer, ref size,
                (uint)Marshal.SizeOf<Native.RAWINPUTHEADER>());
            // GetRawInputData reports failure as (uint)-1, and zero bytes read means nothing
            // usable, so both end processing.
            if (read == 0 || read == unchecked((uint)-1))
                return;

            var raw = Marshal.PtrToStructure<Native.RAWINPUT>(buffer);
            if (raw.header.dwType != Native.RIM_TYPEKEYBOARD)
                return;

            // Optional device filter via GetRawInputDeviceInfo
            if (!string.IsNullOrWhiteSpace(DeviceNameContains))
            {
                // A device whose name can't be read is treated as not matching, so with a filter
                // set its input is ignored entirely.
                var nameStr = TryGetDeviceName(raw.header.hDevice);
                if (nameStr == null ||
                    nameStr.IndexOf(DeviceNameContains, StringComparison.OrdinalIgnoreCase) < 0)
                    return;
            }

            var kb = raw.data.keyboard;

            var nowUtc = DateTime.UtcNow;
            // Refreshed for both key-down and key-up, before the break filter, so the release of
            // the last key is also suppressed.
            SuppressLegacyKeyboardInput(nowUtc);

            // Only handle key-down (RI_KEY_BREAK clear)
            if ((kb.Flags & Native.RI_KEY_BREAK) != 0)
                return;

            // Runs on every accepted key-down, not only at scan start.
            TryClearKeyboardFocus();

            // Frame-gap reset: a fresh scan begins after a quiet period,
            // even without an Enter terminator or dropped buffered bytes
            if (_buffer.Length > 0 && _lastInputAtUtc != DateTime.MinValue
                && nowUtc - _lastInputAtUtc > ScanFrameTimeout)
            {
                _buffer.Clear();
            }
            _lastInputAtUtc = nowUtc;

            ushort vkey = kb.VKey;

            // Enter = end of scan
            if (vkey == Native.VK_RETURN)
            {
                // The buffer is emptied before EmitScan, so every Enter starts a new scan even
                // when the captured text is rejected.
                var captured = _buffer.ToString();
                _buffer.Clear();
                EmitScan(captured);
                // Refreshed again after the event handlers run, so suppression covers the Enter
                // key's own legacy messages even if handlers took a while.
                SuppressLegacyKeyboardInput(DateTime.UtcNow);
                return;
            }

            // Backspace
            if (vkey == Native.VK_BACK)
            {
                // Backspace on an empty buffer is ignored rather than going negative.
                if (_buffer.Length > 0)
                    _buffer.Length--;
                return;
            }

            // Map virtual key to printable char.
            // RFIDeas always emits uppercase hex; we handle digits + uppercase letters.
            char c = VkToCharFast(vkey);
            // Keys with no mapping, such as punctuation or function keys, are dropped without
            // affecting the buffer.
            if (c != '\0')
                _buffer.Append(c);
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
    }

    private void EmitScan(string raw)
    {
        // Normalization removes non-hex letters, so a captured "G12AB" becomes "12AB" and is then
        // checked against MinScanLength.
        var norm = Normalize(raw);
        if (string.IsNullOrEmpty(norm) || norm.Length < MinScanLength)
            return;

        // Guard duplicate re-scan as it typically needs to be cooled down
        if (string.Equals(norm, _lastTag, StringComparison.OrdinalIgnoreCase) &&
            DateTime.UtcNow - _lastTagAtUtc < SameTagCooldown)
        {
            return;
        }

        _lastTag = norm;
        _lastTagAtUtc = DateTime.UtcNow;
        try { TagScanned?.Invoke(norm); } catch { }
    }

    // -------------------------------------------------------- helpers --

    private static void TryClearKeyboardFocus()
    {
        try
        {
            // If any of our elements somehow holds keyboard focus, drop it so the WinUI
            // input manager doesn't also forward the scan. Redundant with the
            // WndProc suppression, but cheap insurance.
            if (Native.GetFocus() != IntPtr.Zero)
                Native.SetFocus(IntPtr.Zero);
        }
        catch { /* non-critical */ }
    }

    private void SuppressLegacyKeyboardInput(DateTime nowUtc)
    {
        // Overwrites rather than extends the deadline, so it always becomes the latest event time
        // plus the duration.
        Interlocked.Exchange(ref _suppressLegacyKeyboardUntilUtcTicks, (nowUtc + LegacyKeyboardSuppressDuration).Ticks);
    }

    private bool ShouldSuppressLegacyKeyboardMessage(uint msg)
    {
        if (!IsLegacyKeyboardMessage(msg))
            return false;

        return IsSuppressingLegacyKeyboardInput();
    }

    private bool IsSuppressingLegacyKeyboardInput()
    {
        // Inclusive comparison: a message arriving exactly at the deadline is still suppressed.
        return DateTime.UtcNow.Ticks <= Interlocked.Read(ref _suppressLegacyKeyboardUntilUtcTicks);
    }

    private static bool IsLegacyKeyboardMessage(uint msg)
    {
        // WM_INPUT is not in this set, so raw input always reaches HandleWmInput.
        return msg is Native.WM_KEYDOWN or Native.WM_KEYUP or Native.WM_CHAR or Native.WM_DEADCHAR
            or Native.WM_SYSKEYDOWN or Native.WM_SYSKEYUP or Native.WM_SYSCHAR or Native.WM_SYSDEADCHAR
            or Native.WM_UNICHAR;
    }

    private void InstallKeyboardHook_NoLock()
    {
        // At most one hook is installed; a second call keeps the existing one.
        if (_keyboardHook != IntPtr.Zero)
            return;

        // A thread-local keyboard hook is tied to the window's thread; a zero thread id means the
        // window is invalid and no hook is installed.
        uint threadId = Native.GetWindowThreadProcessId(_hwnd, out _);
        if (threadId == 0)
            return;

        _keyboardHookProc = KeyboardProc;
        _keyboardHook = Native.SetWindowsHookEx(
            Native.WH_KEYBOARD,
            _keyboardHookProc,
            IntPtr.Zero,
            threadId);

        // A failed hook install leaves no hook without throwing, so suppression then relies on
        // WndProc alone.
        if (_keyboardHook == IntPtr.Zero)
            _keyboardHookProc = null!;
    }

    private void UninstallKeyboardHook_NoLock()
    {
        // Exchanging the handle to zero first ensures the hook is released at most once.
        var hook = Interlocked.Exchange(ref _keyboardHook, IntPtr.Zero);
        if (hook != IntPtr.Zero)
        {
            try { Native.UnhookWindowsHookEx(hook); }
            catch { /* don't throw from teardown */ }
        }

        _keyboardHookProc = null!;
    }

    private nint KeyboardProc(int nCode, nint wParam, nint lParam)
    {
        try
        {
            // A nonzero return from a keyboard hook discards the keystroke before it is posted to
            // the thread, covering windows that WndProc doesn't see.
            if (nCode >= 0 && _running && IsSuppressingLegacyKeyboardInput())
                return 1;
        }
        catch
        {
            // Never break the host window message pipeline.
        }

        // Negative codes and non-suppressed keys always continue down the hook chain.
        return Native.CallNextHookEx(IntPtr.Zero, nCode, wParam, lParam);
    }

    private static string? Normalize(string s)
    {
        // Whitespace-only or empty input yields null, which EmitScan treats as no scan.
        if (string.IsNullOrWhiteSpace(s)) return null;

        var sb = new StringBuilder(s.Length);
        // Characters that are not hex digits are dropped rather than rejecting the scan; for
        // example " 7db9-66 " becomes "7DB966".
        var trimmed = s.Trim();
        for (int i = 0; i < trimmed.Length; i++)
        {
            char c = trimmed[i];
            if (Uri.IsHexDigit(c))
                sb.Append(char.ToUpperInvariant(c));
        }

        // Returns null when no hex digit survives, so a scan of only non-hex letters is discarded.
        return sb.Length == 0 ? null : sb.ToString();
    }

    // Fast path for hex scans from RFIDeas PD-Pen: digits and letters; Normalize keeps hex only
    private static char VkToCharFast(ushort vkey)
    {
        // Digits 0-9
        if (vkey >= 0x30 && vkey <= 0x39) return (char)vkey;
        // Letters A-Z (VK_A–VK_Z match uppercase ASCII)
        if (vkey >= 0x41 && vkey <= 0x5A) return (char)vkey;
        // Numpad digits
        if (vkey >= 0x60 && vkey <= 0x69) return (char)('0' + (vkey - 0x60));

        return '\0';
    }

    private static void RegisterRawKeyboard(nint hwnd)
    {
        // RIDEV_INPUTSINK lets the window receive raw keyboard input even when it is not in the
        // foreground.
        var device = new Native.RAWINPUTDEVICE
        {
            usUsagePage = 0x01,
            usUsage = 0x06,
            dwFlags = Native.RIDEV_INPUTSINK,
            hwndTarget = hwnd
        };

        if (!Native.RegisterRawInputDevices(
                [device], 1,
                (uint)Marshal.SizeOf<Native.RAWINPUTDEVICE>()))
        {
            // Failure throws with the Win32 error code, which AttachWindowHandle turns into a full
            // rollback.
            throw new InvalidOperationException(
                $"RegisterRawInputDevices failed. Win32Error={Marshal.GetLastWin32Error()}");
        }
    }

    private static string? TryGetDeviceName(nint hDevice)
    {
        try
        {
            uint sz = 0;
            // The size query reports the name's length in characters; the buffer allocated from it
            // is then read back as an ANSI string.
            Native.GetRawInputDeviceInfo(hDevice, Native.RIDI_DEVICENAME, IntPtr.Zero, ref sz);
            if (sz == 0) return null;

            var buf = Marshal.AllocHGlobal((int)sz);
            try
            {
                Native.GetRawInputDeviceInfo(hDevice, Native.RIDI_DEVICENAME, buf, ref sz);
                // Any failure, including a read that doesn't fill the buffer, ends as an empty or
                // null name, which the filter treats as not matching.
                return Marshal.PtrToStringAnsi(buf);
            }
            finally { Marshal.FreeHGlobal(buf); }
        }
        catch { return null; }
    }

    // ------------------------------------------------------ Win32 pinvoke --

    private static class Native
    {
        public const int GWLP_WNDPROC = -4;
        public const int WH_KEYBOARD = 2;
        public const uint WM_INPUT = 0x00FF;
        public const uint WM_NCDESTROY = 0x0082;
        public const uint WM_KEYDOWN = 0x0100;
        public const uint WM_KEYUP = 0x0101;
        public const uint WM_CHAR = 0x0102;
        public const uint WM_DEADCHAR = 0x0103;
        public const uint WM_SYSKEYDOWN = 0x0104;
        public const uint WM_SYSKEYUP = 0x0105;
        public const uint WM_SYSCHAR = 0x0106;
        public const uint WM_SYSDEADCHAR = 0x0107;
        public const uint WM_UNICHAR = 0x0109;
        public const uint RID_INPUT = 0x10000003;
        public const uint RIM_TYPEKEYBOARD = 1;
        public const ushort RI_KEY_BREAK = 0x0001;
        public const uint RIDEV_INPUTSINK = 0x00000100;
        public const uint RIDI_DEVICENAME = 0x20000007;
        public const ushort VK_RETURN = 0x0D;
        public const ushort VK_BACK = 0x08;

        public const uint RIDEV_REMOVE = 0x00000001;

        [StructLayout(LayoutKind.Sequential)]
        public struct RAWINPUTDEVICE
        {
            public ushort usUsagePage;
            public ushort usUsage;
            public uint dwFlags;
            public nint hwndTarget;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RAWINPUTHEADER
        {
            public uint dwType;
            public uint dwSize;
            public nint hDevice;
            public nint wParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RAWKEYBOARD
        {
            public ushort MakeCode;
            public ushort Flags;
            public ushort Reserved;
            public ushort VKey;
            public uint Message;
            public uint ExtraInformation;
        }

        /// <summary>
        /// Only the keyboard member is laid out at offset 0, since HandleWmInput returns early for
        /// any other device type.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct RAWINPUTDATA
        {
            [FieldOffset(0)]
            public RAWKEYBOARD keyboard;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RAWINPUT
        {
            public RAWINPUTHEADER header;
            public RAWINPUTDATA data;
        }

        /// <summary>
        /// DefWindowProcW is used as the fallback wherever there is no previous procedure to
        /// forward to.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DefWindowProcW")] public static extern nint DefWindowProc(nint hWnd, uint Msg, nint wParam, nint lParam);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterRawInputDevices(
            [In] RAWINPUTDEVICE[] pRawInputDevices, uint uiNumDevices, uint cbSize);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetRawInputData(
            nint hRawInput, uint uiCommand, nint pData, ref uint pcbSize, uint cbSizeHeader);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetRawInputDeviceInfo(
            nint hDevice, uint uiCommand, nint pData, ref uint pcbSize);

        /// <summary>
        /// The W entry point replaces the window procedure with a Unicode one, so messages are
        /// forwarded through CallWindowProcW.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW", SetLastError = true)]
        public static extern nint SetWindowLongPtr(nint hWnd, int nIndex, nint dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool IsWindow(nint hWnd);

        [DllImport("kernel32.dll")]
        public static extern void SetLastError(uint dwErrCode);

        [DllImport("user32.dll", EntryPoint = "CallWindowProcW")]
        public static extern nint CallWindowProc(
            nint lpPrevWndFunc, nint hWnd, uint Msg, nint wParam, nint lParam);

        [DllImport("user32.dll")]
        public static extern nint GetFocus();

        [DllImport("user32.dll")]
        public static extern nint SetFocus(nint hWnd);

        /// <summary>
        /// Hook callback signature matching the delegate passed to SetWindowsHookEx; its instance
        /// is held in _keyboardHookProc.
        /// </summary>
        public delegate nint KeyboardProcDelegate(int nCode, nint wParam, nint lParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern nint SetWindowsHookEx(int idHook, KeyboardProcDelegate lpfn, nint hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnhookWindowsHookEx(nint hhk);

        [DllImport("user32.dll")]
        public static extern nint CallNextHookEx(nint hhk, int nCode, nint wParam, nint lParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowThreadProcessId(nint hWnd, out uint lpdwProcessId);
    }
}
