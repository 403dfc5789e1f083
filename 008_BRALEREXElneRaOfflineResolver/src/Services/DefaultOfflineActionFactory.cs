/*
 * Builds each new offline action queue over the local outbox and the offline resource repository.
 */
using BRALEREX.ElneRa.Offline.Queue;
using BRALEREX.ElneRa.OfflineResolver.Implementations;

namespace BRALEREX.ElneRa.OfflineResolver.Services;

public sealed class DefaultOfflineActionFactory : IOfflineActionFactory
{
	public OfflineActionQueuer Create()
		=> OfflineActionBuilder.CreateQueue(
			new OutboxRepositoryResolver(),
			new OfflineResourceRepositoryResolver());
}
