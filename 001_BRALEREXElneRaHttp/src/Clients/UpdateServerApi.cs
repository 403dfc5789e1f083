/*
 * Declares the update server's major-version and prompt-exclusion queries, and the kinds of update
 * offer: none, normal, optional or forced.
 */
using System.Net.Http.Json;

namespace BRALEREX.ElneRa.Http.Clients;

public interface IMsixUpdateServerApi
{
	Task<MajorVersion?> GetMinMajorVersionAsync();
	Task<MajorVersion?> GetLatestMajorVersionAsync();
	Task<MajorVersionInfo> GetMajorVersionInfoAsync(int majorVersion);
	Task<string?> GetPromptExcludesAsync();
}

public enum UpdateOfferKind
{
	None,
	Normal,
	Optional,
	Forced,
}
