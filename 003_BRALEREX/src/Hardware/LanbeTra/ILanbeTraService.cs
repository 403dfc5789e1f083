/*
 * Contract for a service that starts and stops, reports scanned tags and connection changes, and
 * accepts a window handle.
 */
using System;

namespace Hardware.LanbeTra;

public interface ILanbeTraService
{
    void Start();
    void Stop();
    void Dispose();

    event Action<string>? TagScanned;
	event Action<bool>? ConnectionStatusChanged;

    bool IsConnected { get; }
    void AttachWindowHandle(nint hwnd); // WinUI3 interop handle
}
