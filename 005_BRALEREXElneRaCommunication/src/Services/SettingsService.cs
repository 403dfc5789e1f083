/*
 * Stores and loads per-user settings through the database collection for UserSettings and tracks
 * which user is currently selected in a separate SelectedUser collection. The selection holds only
 * a user id, so reading the current settings looks up the selected id first and then loads that
 * user's settings. SaveAsync can save settings and mark them as current in one call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Database;

namespace BRALEREX.ElneRa.Communication.Services
{
    public static class SettingsService
    {
        /// <summary>
        /// Returns a new settings object carrying only the user id when none is stored, so callers
        /// never get null here; that default is not persisted until SaveAsync is called.
        /// </summary>
        public static async Task<UserSettings> GetAsync(string userId)
        {
            var settings = await DatabaseCollection<UserSettings>.GetOneAsync(x => x.UserId == userId);

            if (settings == null)
            {
                settings = new UserSettings
                {
                    UserId = userId
                };
            }

            return settings;
        }

        public static async Task SaveAsync(UserSettings settings, bool alsoSetAsCurrentSettings = false)
        {
            await DatabaseCollection<UserSettings>.SetAsync(settings);

            // Selection happens only after the settings are stored.
            if (alsoSetAsCurrentSettings)
            {
                await SetCurrentSettings(settings);
            }
        }

        public static async Task DeleteAsync(UserSettings settings)
        {
            await DatabaseCollection<UserSettings>.DeleteAsync(settings);
        }

        /// <summary>
        /// Only the pin code is checked here, unlike AnyWithPinCode, so records with an empty
        /// access token are included.
        /// </summary>
        public static async Task<ICollection<UserSettings>> GetAllWithPinCodeAsync()
        {
            return await DatabaseCollection<UserSettings>.FindAsync(x => x.PinCode != null);
        }

        public static async Task<bool> AnyWithPinCode(string userId = null)
        {
            if (userId == null)
            {
                return await DatabaseCollection<UserSettings>.AnyAsync(x => x.PinCode != null && !string.IsNullOrEmpty(x.AccessToken));
            }
            else
            {
                return await DatabaseCollection<UserSettings>.AnyAsync(x => x.UserId == userId && x.PinCode != null && !string.IsNullOrEmpty(x.AccessToken));
            }
        }

        public static async Task<bool> Any(string userId = null)
        {
            if (userId == null)
            {
                return await DatabaseCollection<UserSettings>.AnyAsync();
            }
            else
            {
                return await DatabaseCollection<UserSettings>.AnyAsync(x => x.UserId == userId);
            }
        }

        /// <summary>
        /// Returns null only when no user is selected; a selected user without stored settings
        /// yields a fresh default from GetAsync.
        /// </summary>
        public static async Task<UserSettings> GetCurrentSettings()
        {
            var record = await DatabaseCollection<SelectedUser>.GetFirstAsync();

            if (record == null)
            {
                return null;
            }

            return await GetAsync(record.UserId);
        }

        public static async Task SetCurrentSettings(string selectedUserId)
        {
            // Clearing first leaves only the new selection, which GetFirstAsync in
            // GetCurrentSettings then reads.
            await DatabaseCollection<SelectedUser>.ClearAsync();

            await DatabaseCollection<SelectedUser>.SetAsync(new SelectedUser
            {
                UserId = selectedUserId
            });
        }

        /// <summary>
        /// Only the user id is recorded; the settings object itself is not saved.
        /// </summary>
        public static async Task SetCurrentSettings(UserSettings settings)
        {
            await SetCurrentSettings(settings.UserId);
        }
    }
}
