/*
 * Stores log messages as one text file each in the Logs folder under the app data path, and reads
 * them back as LogEntry items. The severity and the UTC write time are encoded in the file name as
 * severity-yyyy-MM-dd_HH-mm-ss-fff.txt. GetLogsAsync parses both back out of the name, so the
 * writer and the reader must keep the same pattern. The three severity helpers all route through
 * Log, while LogFile writes raw content to a separate folder under a name prefix chosen by the
 * caller.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.WinUI.Services
{
    public class LogEntry
    {
        public DateTime Timestamp { get; set; }
        public string TimestampHeader => Timestamp.ToShortTimeString().ToUpper(CultureInfo.CurrentUICulture);
        public string? Message { get; set; }
        public string? Severity { get; set; }
    }
    public static class LoggerService
    {
        private static readonly string LogFolder = Path.Combine(global::ElneRa.Shared.Helpers.Installation.ElneRaAppDataPath, "Logs");

        public static async Task LogInformation(string message)
        {
            await Log(message, InfoBarSeverity.Informational);
        }

        public static async Task LogWarning(string message)
        {
            await Log(message, InfoBarSeverity.Warning);
        }

        public static async Task LogError(string message)
        {
            await Log(message, InfoBarSeverity.Error);
        }

        public static async Task LogFile(string fileName, string contents)
        {
            string logFolderPath = LogFolder + "FromSystem";
            Directory.CreateDirectory(logFolderPath);
            string path = Path.Combine(logFolderPath, $"{fileName}-{DateTime.UtcNow:yyyy-MM-dd_HH-mm-ss-fff}.txt");
            await File.WriteAllTextAsync(path, contents);
        }

        public static async Task Log(string message, InfoBarSeverity severity)
        {
            Directory.CreateDirectory(LogFolder);

            // The lowercased enum name becomes the prefix; for example, Warning gives
            // warning-<timestamp>.txt. The prefix must contain no hyphen, because the reader
            // splits the name at the first one. Two writes in the same millisecond share a name,
            // and the later one replaces the file.
            string path = Path.Combine(LogFolder,
                $"{Enum.GetName(typeof(InfoBarSeverity), severity)!.ToLower()}-{DateTime.UtcNow:yyyy-MM-dd_HH-mm-ss-fff}.txt");

            await File.WriteAllTextAsync(path, message);
        }

        public static async Task<List<LogEntry>> GetLogsAsync()
        {
            var entries = new List<LogEntry>();
            if (!Directory.Exists(LogFolder))
            {
                return entries;
            }

            // Reads start for all files at once and are awaited together. The name sort here is
            // superseded by the timestamp sort at the end.
            IEnumerable<Task<LogEntry>> tasks = Directory
                .EnumerateFiles(LogFolder, "*.txt")
                .OrderByDescending(Path.GetFileName)
                .Select(async filePath =>
                {
                    string contents = await File.ReadAllTextAsync(filePath);

                    string fileName = Path.GetFileName(filePath).Replace(".txt", "");

                    int separatorIndex = fileName.IndexOf("-");

                    // The text before the first hyphen is the severity, and the rest is the
                    // timestamp.
                    string severity = fileName.Substring(0, separatorIndex);
                    string timestampPart = fileName.Substring(separatorIndex + 1);

                    // AssumeUniversal treats the name as UTC to match the writer, but the parsed
                    // value is converted to local time. Unparseable names get DateTime.MinValue
                    // and sort last.
                    if (!DateTime.TryParseExact(
                            timestampPart,
                            "yyyy-MM-dd_HH-mm-ss-fff",
                            CultureInfo.InvariantCulture,
                            DateTimeStyles.AssumeUniversal,
                            out var timestamp))
                    {
                        timestamp = DateTime.MinValue;
                    }

                    return new LogEntry
                    {
                        Severity = severity,
                        Timestamp = timestamp,
                        Message = contents
                    };
                });

            entries.AddRange(await Task.WhenAll(tasks));

            return entries.OrderByDescending(e => e.Timestamp).ToList();
        }
    }
}
