/*
 * Stores UserSettings records and a single selected-user marker through CommonDatabaseCollection.
 * Access, refresh and identity tokens pass through SecretProtector. Saving writes a protected copy
 * so the caller's object keeps its plain tokens, while loading unprotects the fetched objects in
 * place. The current user is a SelectedUser entry that is cleared and rewritten on every change,
 * and GetCurrentSettings resolves it back through GetAsync.
 */
using BRALEREX.ElneRa.Database;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Communication.Services
{
    public static class UserSettingsService
    {
        public static async Task<UserSettings> GetAsync(string userId)
        {
            // A missing record produces a new object with only UserId set, so callers never get
            // null. That object is not stored until SaveAsync is called.
            var settings = UnprotectSecrets(await CommonDatabaseCollection<UserSettings>.GetOneAsync(x => x.UserId == userId));
            if (settings == null)
            {
                settings = new UserSettings();
                settings.UserId = userId;
            }
            return settings;
        }

        public static async Task SaveAsync(UserSettings settings, bool alsoSetAsCurrentSettings = false)
        {
            // Writes the protected copy. The caller's instance is not changed and keeps readable
            // tokens.
            await CommonDatabaseCollection<UserSettings>.SetAsync(ProtectSecrets(settings));

            if (alsoSetAsCurrentSettings)
            {
                await SetCurrentSettings(settings);
            }
        }

        /// <summary>
        /// Every property must be listed here. A property added to UserSettings but not copied here
        /// is lost on save.
        /// </summary>
        private static UserSettings ProtectSecrets(UserSettings settings)
        {
            return new UserSettings
            {
                UserId = settings.UserId,
                AccessToken = SecretProtector.Protect(settings.AccessToken),
                UserName = settings.UserName,
                RefreshToken = SecretProtector.Protect(settings.RefreshToken),
                IdentityToken = SecretProtector.Protect(settings.IdentityToken),
                Picture = settings.Picture,
                DeviceId = settings.DeviceId,
                LastUsedMuliMaxPortId = settings.LastUsedMuliMaxPortId,
                PinCode = settings.PinCode,
                IsOffline = settings.IsOffline,
                IsPermanentOfflineUser = settings.IsPermanentOfflineUser,
            };
        }

        /// <summary>
        /// Changes and returns the same instance; a null input passes through so GetAsync can tell
        /// that no record exists.
        /// </summary>
        private static UserSettings? UnprotectSecrets(UserSettings? settings)
        {
            if (settings is null) return null;
            settings.AccessToken = SecretProtector.Unprotect(settings.AccessToken);
            settings.RefreshToken = SecretProtector.Unprotect(settings.RefreshToken);
            settings.IdentityToken = SecretProtector.Unprotect(settings.IdentityToken);
            return settings;
        }

        public static async Task DeleteAsync(UserSettings settings)
        {
            await CommonDatabaseCollection<UserSettings>.DeleteAsync(settings);
        }


        public static async Task<ICollection<UserSettings>> GetAllWithPinCodeAsync()
        {
            // Filters on PinCode alone, so records without tokens are included, unlike
            // AnyWithPinCode.
            var items = await CommonDatabaseCollection<UserSettings>.FindAsync(x => x.PinCode != null);
            foreach (var item in items)
            {
                UnprotectSecrets(item);
            }
            return items;
        }

        /// <summary>
        /// A PIN counts only when the record also has a non-empty access token or is a permanent
        /// offline user. The token test runs on the stored value, not an unprotected one.
        /// </summary>
        public static async Task<bool> AnyWithPinCode(string? userId = null)
        {
            if (userId == null)
            {
                return await CommonDatabaseCollection<UserSettings>.AnyAsync(x =>
                    x.PinCode != null && (!string.IsNullOrEmpty(x.AccessToken) || x.IsPermanentOfflineUser));
            }
            else
            {
                return await CommonDatabaseCollection<UserSettings>.AnyAsync(x =>
                    x.UserId == userId && x.PinCode != null && (!string.IsNullOrEmpty(x.AccessToken) || x.IsPermanentOfflineUser));
            }
        }

        /// <summary>
        /// With no userId, reports whether any settings record exists at all.
        /// </summary>
        public static async Task<bool> Any(string? userId = null)
        {
            if (userId == null)
            {
                return await CommonDatabaseCollection<UserSettings>.AnyAsync();
            }
            else
            {
                return await CommonDatabaseCollection<UserSettings>.AnyAsync(x => x.UserId == userId);
            }
        }

        public static async Task<UserSettings?> GetCurrentSettings()
        {
            // When no user is selected this returns null rather than creating new settings.
            var selectedUser = await CommonDatabaseCollection<SelectedUser>.GetFirstAsync();
            if (selectedUser == null)
            {
                return null;
            }
            else
            {
                var settings = await GetAsync(selectedUser.UserId);
                return settings;
            }
        }

        public static async Task SetCurrentSettings(string selectedUserId)
        {
            // Clearing first leaves a single SelectedUser entry, which GetFirstAsync then reads.
            await CommonDatabaseCollection<SelectedUser>.ClearAsync();
            await CommonDatabaseCollection<SelectedUser>.SetAsync(new SelectedUser() { UserId = selectedUserId });
        }

        public static async Task SetCurrentSettings(UserSettings settings)
        {
            await SetCurrentSettings(settings.UserId);
        }

    }
}
