/*
 * A process-wide singleton that stores proxy results under string keys with an expiry time. A read
 * that finds an expired entry removes it and reports a miss. Adding a new key when 500 are already
 * stored first purges expired entries and then evicts those expiring soonest until there is room.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

public sealed class ApiProxyCache : IApiResultCache
{
    public static ApiProxyCache Instance { get; } = new();

    private readonly ConcurrentDictionary<string, Entry> _store = new();
    private const int MaxEntries = 500;

    private sealed record Entry(object? Value, DateTimeOffset? ExpiresAt);

    private ApiProxyCache() { }

    public bool TryGetValue(string key, out object? value)
    {
        if (_store.TryGetValue(key, out Entry? entry))
        {
            // An entry whose expiry equals the current time already counts as expired.
            if (entry.ExpiresAt is null || entry.ExpiresAt > DateTimeOffset.UtcNow)
            {
                value = entry.Value;
                return true;
            }
            _store.TryRemove(key, out var _);
        }

        value = null;
        return false;
    }

    public void Set(string key, object? value, TimeSpan ttl)
    {
        // Overwriting an existing key never triggers eviction, even when the cache is full.
        if (_store.Count >= MaxEntries && !_store.ContainsKey(key))
            EvictForSpace();

        DateTimeOffset? expiry = DateTimeOffset.UtcNow.Add(ttl);
        _store[key] = new Entry(value, expiry);
    }

    private void EvictForSpace()
    {
        // 1. remove expired
        DateTimeOffset now = DateTimeOffset.UtcNow;
        foreach (var kv in _store)
        {
            if (kv.Value.ExpiresAt is not null && kv.Value.ExpiresAt <= now)
                _store.TryRemove(kv.Key, out var _);
        }

        // 2. if still full, drop the soonest-to-expire
        while (_store.Count >= MaxEntries)
        {
            // Set always stores an expiry, so the earliest-expiring entry is the one removed; the
            // loop stops if removal fails or the cache is empty.
            var victim = _store.OrderBy(pair => pair.Value.ExpiresAt ?? DateTimeOffset.MaxValue)
                               .FirstOrDefault();
            if (victim.Key is null || !_store.TryRemove(victim.Key, out var _))
                break;
        }
    }

    public void Remove(string key) => _store.TryRemove(key, out _);
    public void Clear() => _store.Clear();
}
