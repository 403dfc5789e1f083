namespace BRALEREX.ElneRa.WinUI.Services;

/// <summary>
/// Whether the application starts with Windows, as <see cref="WindowsStartupService"/> reads or
/// sets it.
/// </summary>
public enum WindowsStartupStatus
{
    /// <summary>
    /// The state cannot be read or changed here (policy, no executable path, an error).
    /// </summary>
    NotSupported,

    Disabled,

    /// <summary>
    /// The user turned it off in Windows; only Windows can turn it on again.
    /// </summary>
    DisabledByUser,

    Enabled
}
