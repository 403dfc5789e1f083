/*
 * Selects one sync key secret from all locally stored keys.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Offline.Abstractions;

namespace BRALEREX.ElneRa.OfflineResolver.Implementations;

public class SyncKeyResolver : ISyncKeyResolver
{
	public async Task<string> GetSyncKeyAsync(string userId, CancellationToken cancellationToken = default)
	{
		DateTimeOffset now = DateTimeOffset.UtcNow;
		var keys = await OfflineDatabaseCollection<UserSyncKeyCreateDto>.GetAllAsync();

		// Unexpired keys sort first (true before false), then the newest IssuedAt, then the latest
		// ExpiresAt. For example, an expired key issued today loses to a valid key issued last
		// week. With no stored keys the result falls back to an empty string.
		var syncKey = keys
			.OrderByDescending(key => key.ExpiresAt > now)
			.ThenByDescending(key => key.IssuedAt)
			.ThenByDescending(key => key.ExpiresAt)
			.FirstOrDefault();

		return syncKey?.Secret ?? string.Empty;
	}
}
