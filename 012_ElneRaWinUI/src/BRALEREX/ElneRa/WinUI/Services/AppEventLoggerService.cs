/*
 * Searches Windows event logs for recent events whose text mentions a given executable name, and
 * yields them lazily as AppLogEvent items for display. ReadAppEvents runs one newest-first
 * time-window query per log. It formats each record's description, falls back to the record's XML
 * when that is empty, and keeps only matching records. LevelName supplies a level label when a
 * record has no display name. Nothing is read until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;

namespace BRALEREX.ElneRa.WinUI.Services
{
    public sealed class AppLogEvent
    {
        /// <summary>
        /// The short time is uppercased with the UI culture, so a lowercase am/pm marker is shown
        /// in capitals.
        /// </summary>
        public string TimeHeader => Time.ToShortTimeString().ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
        public DateTime Time { get; set; }
        public string Log { get; set; } = "";
        public string Level { get; set; } = "";
    }

    public static class AppEventLoggerService
    {
        public static IEnumerable<AppLogEvent> ReadAppEvents(
            string exeName,
            TimeSpan lookback,
            params string[] logs)
        {
            if (string.IsNullOrWhiteSpace(exeName))
                yield break;

            if (logs == null || logs.Length == 0)
                logs = new[] { "Application", "Microsoft-Windows-AppModel-Runtime/Operational" };

            foreach (var log in logs)
            {
                // Simple time window query (Newest -> Oldest)
                var xpath = $"*[System[TimeCreated[timediff(@SystemTime) <= {lookback.TotalMilliseconds}]]]";

                // timediff is measured in milliseconds, so a ten-minute lookback becomes 600000 in
                // the filter. TolerateQueryErrors lets the reader go on past query errors instead
                // of failing the whole query.
                var query = new EventLogQuery(log, PathType.LogName, xpath)
                {
                    ReverseDirection = true,   // newest first
                    TolerateQueryErrors = true
                };

                using var reader = new EventLogReader(query);

                EventRecord? record;
                while ((record = reader.ReadEvent()) != null)
                {
                    using (record)
                    {
                        string message;
                        // FormatDescription can throw or return null. Both cases end in an empty
                        // string, so the XML fallback below applies.
                        try { message = record.FormatDescription() ?? ""; }
                        catch { message = ""; }

                        if (string.IsNullOrWhiteSpace(message))
                            message = record.ToXml();

                        // Keep only events whose message mentions the exe name
                        if (message?.IndexOf(exeName, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // The header and the message are joined with a newline, so the header
                            // always forms the first line of Log.
                            var logEntry = $"{record.TimeCreated:yyyy-MM-dd HH:mm:ss}  " +
                                $"{record.ProviderName}  " +
                                $"Log='{record.LogName}'  " +
                                $"Id={record.Id}  " +
                                $"Level='{record.LevelDisplayName ?? LevelName(record.Level)}'";
                            yield return new AppLogEvent
                            {
                                Level = record.LevelDisplayName ?? LevelName(record.Level),
                                Time = record.TimeCreated ?? DateTime.MinValue,
                                Log = logEntry + Environment.NewLine + message
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the standard event level numbers to names. Any other value, including null, yields
        /// Unknown.
        /// </summary>
        private static string LevelName(int? level) => level switch
        {
            1 => "Critical",
            2 => "Error",
            3 => "Warning",
            4 => "Information",
            5 => "Verbose",
            0 => "LogAlways",
            _ => "Unknown"
        };
    }
}
