using BRALEREX.ElneRa.Communication.Interfaces.Updates;
using BRALEREX.ElneRa.Database;

namespace BRALEREX.ElneRa.Communication.Services.Updates;

/// <summary>
/// Stores what the update service knows about versions in the common database; each Get returns
/// null until the first Save.
/// </summary>
public static class PackageVersionService
{
    public static async Task<KnownAvailableVersion?> GetKnownAvailableVersionAsync() => await CommonDatabaseCollection<KnownAvailableVersion>.GetFirstAsync();

    public static async Task SaveKnownAvailableVersionAsync(KnownAvailableVersion version) => await CommonDatabaseCollection<KnownAvailableVersion>.SetAsync(version);

    public static async Task<KnownInstalledVersion?> GetKnownInstalledVersionAsync() => await CommonDatabaseCollection<KnownInstalledVersion>.GetFirstAsync();

    public static async Task SaveKnownInstalledVersionAsync(KnownInstalledVersion version) => await CommonDatabaseCollection<KnownInstalledVersion>.SetAsync(version);
}
