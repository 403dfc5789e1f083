/*
 * A static wrapper that loads, stores and deletes CommonSettings through the generic
 * CommonDatabaseCollection.
 */
using BRALEREX.ElneRa.Database;

namespace BRALEREX.ElneRa.Communication.Services;
public static class CommonSettingsService
{
    /// <summary>
    /// When the collection yields null, this returns a fresh defaults object, so callers never
    /// receive null.
    /// </summary>
    public static async Task<CommonSettings> GetAsync()
    => await CommonDatabaseCollection<CommonSettings>.GetFirstAsync() ?? new CommonSettings();

    public static async Task SaveAsync(CommonSettings settings)
    => await CommonDatabaseCollection<CommonSettings>.SetAsync(settings);

    public static async Task DeleteAsync(CommonSettings settings)
        => await CommonDatabaseCollection<CommonSettings>.DeleteAsync(settings);
}
