/*
 * Turns a queued request URL into a readable title built from its path segments. Empty or relative
 * URLs throw ArgumentException.
 */
using BRALEREX.ElneRa.Offline.Queue;
using System.Text.RegularExpressions;

namespace BRALEREX.ElneRa.OfflineResolver.Helpers;

public static class OfflineRequestQueueItemExtensions
{
    /// <summary>
    /// A segment of exactly 24 hexadecimal characters is treated as an id and dropped.
    /// </summary>
    private static readonly Regex MongoIdRegex =
       new Regex(@"^[0-9a-fA-F]{24}$", RegexOptions.Compiled);

    public static string ResolveTitle(this OfflineRequestQueueItem queueItem)
    {
        if (string.IsNullOrWhiteSpace(queueItem.Url))
            throw new ArgumentException("URL must not be empty.", nameof(queueItem.Url));

        // Only absolute URLs are accepted, so a bare path fails here.
        if (!Uri.TryCreate(queueItem.Url, UriKind.Absolute, out Uri? uri))
            throw new ArgumentException("Invalid URL format.", nameof(queueItem.Url));

        // Split + filter, then unescape + replace hyphens
        IEnumerable<string> segments = uri.AbsolutePath
                .Split('/', StringSplitOptions.RemoveEmptyEntries)
                .Where(s =>
                        !MongoIdRegex.IsMatch(s) &&                          // id
                        !s.StartsWith("Local", StringComparison.OrdinalIgnoreCase) &&
                        !s.StartsWith("tagged-hardware", StringComparison.OrdinalIgnoreCase))
                .Select(s => Uri.UnescapeDataString(s).Replace("-", " "));

        // Segments starting with Local or tagged-hardware are dropped, ignoring case. For example,
        // the path /api/tagged-hardware/bolts/ followed by a 24-hex id and /assign-sensor gives
        // "api -> bolts -> assign sensor".
        return string.Join(" -> ", segments);
    }
}
