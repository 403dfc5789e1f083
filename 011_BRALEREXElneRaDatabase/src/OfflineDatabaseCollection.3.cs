/*
 * Manages the offline LiteDB file and its -log.db companion as whole files: deleting them, copying
 * them to fixed-name or timestamped backups, pruning old timestamped backups, and restoring. Every
 * public method that touches the files holds DatabaseFileLocks.Offline while it does so.
 */
using LiteDB;
using ElneRa.Shared.Helpers;
using System.Text.RegularExpressions;

namespace BRALEREX.ElneRa.Database;

public static class OfflineDatabaseCollection
{
    private static readonly string _databaseFile =
        Path.Combine(Installation.ElneRaAppDataPath, "OfflineDatabase.db");

    private static readonly string _databaseLogFile =
        Path.Combine(Installation.ElneRaAppDataPath, "OfflineDatabase-log.db");

    public static bool Exists => File.Exists(_databaseFile);

    public static void Destroy()
    {
        DatabaseFileLocks.Offline.Wait();
        try
        {
            Installation.RemoveFile(_databaseFile);
            Installation.RemoveFile(_databaseLogFile);
        }
        finally
        {
            DatabaseFileLocks.Offline.Release();
        }
    }

    public static void Backup(string backupName = "OfflineDatabase-backup.db")
    {
        DatabaseFileLocks.Offline.Wait();
        try
        {
            if (!File.Exists(_databaseFile))
            {
                return;
            }

            var backupFile = Path.Combine(Installation.ElneRaAppDataPath, backupName);
            // For the default name the log copy is OfflineDatabase-backup-log.db, since the
            // extension is dropped before the suffix is added.
            BackupCore(backupFile, Path.ChangeExtension(backupFile, null) + "-log.db");
        }
        finally
        {
            DatabaseFileLocks.Offline.Release();
        }
    }

    /// <summary>
    /// Backup with a unique file name (timestamp) so it is never blocked by an open file handle.
    /// Returns the path of the created backup, or <c>null</c> if unavailable.
    /// Old timestamped backups are pruned to keep the latest <paramref name="keepCount"/>.
    /// </summary>
    public static string? BackupTimestamped(int keepCount = 3)
    {
        DatabaseFileLocks.Offline.Wait();
        try
        {
            if (!File.Exists(_databaseFile))
            {
                return null;
            }

            // A fixed-width UTC stamp with milliseconds, so ordinal string order equals time order
            // for PruneBackups.
            var stamp = DateTime.UtcNow.ToString("yyyyMMdd-HHmmss-fff");
            var backupFile = Path.Combine(Installation.ElneRaAppDataPath, $"OfflineDatabase-backup-{stamp}.db");
            var logBackupFile = Path.Combine(Installation.ElneRaAppDataPath, $"OfflineDatabase-backup-{stamp}-log.db");

            BackupCore(backupFile, logBackupFile);
            PruneBackups(keepCount);

            return backupFile;
        }
        catch (Exception)
        {
            return null;
        }
        finally
        {
            DatabaseFileLocks.Offline.Release();
        }
    }

    private static void BackupCore(string backupFile, string logBackupFile)
    {
        try
        {
            using var db = new LiteDatabase(_databaseFile, DatabaseMigrations.Mapper);
            // Checkpoint writes the log's pages into the main file, so copying the main file alone
            // gives a complete backup.
            db.Checkpoint();
        }
        catch (Exception)
        {
            // If the database cannot be opened, the log is copied next to the backup instead, so
            // its pending changes are kept.
            if (File.Exists(_databaseLogFile))
            {
                Installation.RemoveFile(logBackupFile);
                Installation.CopyFile(_databaseLogFile, logBackupFile);
            }
        }

        Installation.RemoveFile(backupFile);
        Installation.CopyFile(_databaseFile, backupFile);
    }

    private static void PruneBackups(int keepCount)
    {
        var stampPattern = new Regex(@"^OfflineDatabase-backup-(\d{8}-\d{6}-\d{3})");

        // The main and log files that share a stamp form a group. For five stamps and keepCount 3,
        // the two oldest groups are deleted, and a keepCount below 1 still keeps the newest. The
        // fixed-name backup has no stamp and is never matched.
        var backupFiles = Directory.GetFiles(Installation.ElneRaAppDataPath, "OfflineDatabase-backup-*")
            .Select(file => new { File = file, Match = stampPattern.Match(Path.GetFileName(file)) })
            .Where(x => x.Match.Success)
            .GroupBy(x => x.Match.Groups[1].Value, StringComparer.Ordinal)
            .OrderByDescending(group => group.Key, StringComparer.Ordinal)
            .Skip(Math.Max(1, keepCount));

        foreach (var group in backupFiles)
        {
            foreach (var backup in group)
            {
                Installation.RemoveFile(backup.File);
            }
        }
    }

    public static void RestoreBackup(string backupName = "OfflineDatabase-backup.db")
    {
        DatabaseFileLocks.Offline.Wait();
        try
        {
            var backupFile = Path.Combine(Installation.ElneRaAppDataPath, backupName);
            if (!File.Exists(backupFile))
            {
                return;
            }

            // Both current files are removed first, so no log from the replaced database remains
            // beside the restored file.
            Installation.RemoveFile(_databaseFile);
            Installation.RemoveFile(_databaseLogFile);
            Installation.CopyFile(backupFile, _databaseFile);
            Installation.RemoveFile(backupFile);
        }
        finally
        {
            DatabaseFileLocks.Offline.Release();
        }
    }
}
