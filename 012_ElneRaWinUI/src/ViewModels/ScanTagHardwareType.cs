namespace ElneRa.WinUI.ViewModels;

/// <summary>
/// The kind of hardware a new tag is scanned for on the shared scan-tag page; it names the
/// hardware in the page's title and description.
/// </summary>
public enum ScanTagHardwareType
{
    Bolt,
    Sensor,
    CalibrationRod,
}
