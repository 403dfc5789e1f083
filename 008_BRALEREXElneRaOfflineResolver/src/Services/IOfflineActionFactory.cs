/*
 * Produces OfflineActionQueuer instances, such as the one OfflineUserManagementApi's constructor
 * takes.
 */
namespace BRALEREX.ElneRa.OfflineResolver.Services;


public interface IOfflineActionFactory
{
    public OfflineActionQueuer Create();
}
