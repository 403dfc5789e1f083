namespace BRALEREX.ElneRa.Components.Hardware.LanbeTra;

/// <summary>
/// Connection transport mode for the LanbeTra.
/// </summary>
public enum LanbeTraConnectionMode
{
    /// <summary>Auto-detect the transport.</summary>
    Auto,
    /// <summary>USB only.</summary>
    UsbOnly,
    /// <summary>Bluetooth only.</summary>
    BluetoothOnly
}
