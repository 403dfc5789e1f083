namespace BRALEREX.ElneRa.Database;

/// <summary>
/// Per-database-file IO locks (not per-collection-type). Use the same lock instance for every
/// type that shares a physical file (e.g. all <c>OfflineDatabaseCollection&lt;T&gt;</c> types
/// vs all <c>CommonDatabaseCollection&lt;T&gt;</c> types).
/// </summary>
internal static class DatabaseFileLocks
{
    /// <summary>
    /// Both start at count one, so each file admits one operation at a time.
    /// </summary>
    internal static readonly SemaphoreSlim Offline = new(1, 1);
    internal static readonly SemaphoreSlim Common = new(1, 1);
}
