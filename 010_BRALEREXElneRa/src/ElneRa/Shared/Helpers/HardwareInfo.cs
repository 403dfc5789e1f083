using Microsoft.Win32;
using Windows.Security.ExchangeActiveSyncProvisioning;

namespace ElneRa.Shared.Helpers;

/// <summary>
/// Identifies this PC when it registers as a device.
/// </summary>
public static class HardwareInfo
{
    private const string CryptographyKey = @"SOFTWARE\Microsoft\Cryptography";

    /// <summary>
    /// Windows' own machine GUID, fixed for the lifetime of the Windows installation; falls back to
    /// the device id Windows gives this app when the registry value cannot be read.
    /// </summary>
    public static string GetMachineId()
    {
        // Off Windows (the test hosts) there is neither; the host name stands for the machine.
        if (!OperatingSystem.IsWindows())
        {
            return Environment.MachineName;
        }

        using var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(CryptographyKey);
        if (key?.GetValue("MachineGuid") is string machineGuid && !string.IsNullOrWhiteSpace(machineGuid))
        {
            return machineGuid;
        }

        return new EasClientDeviceInformation().Id.ToString();
    }

    /// <summary>
    /// For example "LENOVO 20XW004AMX".
    /// </summary>
    public static string GetManufacturerAndModel()
    {
        if (!OperatingSystem.IsWindows())
        {
            return System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        }

        var device = new EasClientDeviceInformation();
        return $"{device.SystemManufacturer} {device.SystemProductName}".Trim();
    }
}
