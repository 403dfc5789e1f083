using System.Runtime.CompilerServices;
using BRALEREX.ElneRa.Database;
using ElneRa.Shared.Helpers;

namespace BRALEREX.ElneRa.Tests.Database;

/// <summary>
/// The databases live under Installation.ElneRaAppDataPath, which reads ELNERA_APPDATA_PATH once
/// per process: it is pointed at a fresh temporary folder before any test runs.
/// </summary>
internal static class TempAppData
{
    public static string? CreatedFolder { get; private set; }

    [ModuleInitializer]
    internal static void PointAppDataAtTemp()
    {
        if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ELNERA_APPDATA_PATH"))) return;
        CreatedFolder = Path.Combine(Path.GetTempPath(), "elnera-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("ELNERA_APPDATA_PATH", CreatedFolder);
    }
}

/// <summary>
/// Tests that use the database files run one at a time, each on empty files, and apart from every
/// other collection, since the offline clients read the process-wide HttpContext too.
/// </summary>
[CollectionDefinition("LocalDatabase", DisableParallelization = true)]
public sealed class LocalDatabaseCollection : ICollectionFixture<LocalDatabaseFolder>;

public sealed class LocalDatabaseFolder : IDisposable
{
    public static void Reset()
    {
        OfflineDatabaseCollection.Destroy();
        Installation.RemoveFile(Path.Combine(Installation.ElneRaAppDataPath, "CommonDatabase.db"));
        Installation.RemoveFile(Path.Combine(Installation.ElneRaAppDataPath, "CommonDatabase-log.db"));
    }

    public void Dispose()
    {
        if (TempAppData.CreatedFolder is { } folder && Directory.Exists(folder)) Directory.Delete(folder, true);
    }
}
