/// <summary>
/// Declares contracts for creating per-attempt arguments and for a keyed, expiring result store.
/// </summary>
internal interface IApiAttemptArgument
{
	object CreateArgumentForAttempt();
}

public interface IApiResultCache
{
	bool TryGetValue(string key, out object? value);
	void Set(string key, object? value, TimeSpan ttl);
	void Remove(string key);
	void Clear();
}
