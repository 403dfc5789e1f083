using System.Collections.Concurrent;

namespace BRALEREX.ElneRa.Shared.Diagnostics;

/// <summary>
/// Counts the live instances of heavy controls and pages, to find ones that are never freed. An
/// owner keeps the token from Track in a field; when the owner is collected its token is too, and
/// the count goes down.
/// </summary>
public static class LiveInstanceTracker
{
    private static readonly ConcurrentDictionary<string, int> Counts = new(StringComparer.Ordinal);

    public static LiveInstanceToken Track(string name)
    {
        Counts.AddOrUpdate(name, 1, (_, count) => count + 1);
        return new LiveInstanceToken(name);
    }

    /// <summary>
    /// Comma-separated "name:count" pairs in name order, for example
    /// "GraphControl:2,MultiMaxControl:1"; names with no live instance are left out.
    /// </summary>
    public static string GetSnapshot()
    {
        return string.Join(",", Counts
            .Where(pair => pair.Value > 0)
            .OrderBy(pair => pair.Key, StringComparer.Ordinal)
            .Select(pair => $"{pair.Key}:{pair.Value}"));
    }

    public sealed class LiveInstanceToken
    {
        private readonly string _name;

        internal LiveInstanceToken(string name)
        {
            _name = name;
        }

        ~LiveInstanceToken()
        {
            Counts.AddOrUpdate(_name, 0, (_, count) => count - 1);
        }
    }
}
