#if !NET9_0_OR_GREATER
namespace System.Collections.Generic;

using System.Linq;

/// <summary>
/// The ordered dictionary .NET 9 brings, for this net8.0 build: entries keep the order they were
/// added or inserted in. Only the members the control's property-sync queue uses, which also
/// hands the queue out read-only.
/// </summary>
internal sealed class OrderedDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    where TKey : notnull
{
    private readonly List<TKey> _order = new();
    private readonly Dictionary<TKey, TValue> _values = new();

    public int Count => _order.Count;

    public bool ContainsKey(TKey key) => _values.ContainsKey(key);

    public TValue this[TKey key] => _values[key];

    public IEnumerable<TKey> Keys => _order;

    public IEnumerable<TValue> Values => _order.Select(key => _values[key]);

    public bool TryGetValue(TKey key, [System.Diagnostics.CodeAnalysis.MaybeNullWhen(false)] out TValue value) =>
        _values.TryGetValue(key, out value);

    public void Add(TKey key, TValue value) => Insert(_order.Count, key, value);

    public void Insert(int index, TKey key, TValue value)
    {
        _values.Add(key, value);
        _order.Insert(index, key);
    }

    public bool Remove(TKey key) => _values.Remove(key) && _order.Remove(key);

    public void Clear()
    {
        _order.Clear();
        _values.Clear();
    }

    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
    {
        foreach (var key in _order)
            yield return new KeyValuePair<TKey, TValue>(key, _values[key]);
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
#endif
