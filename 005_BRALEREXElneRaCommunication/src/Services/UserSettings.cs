/*
 * Holds one user's settings as a LiteDB document keyed by UserId, with generated observable
 * properties that raise change notifications. Tokens, PIN and offline flags live here, along with
 * helpers that set or clear the three tokens together and derive a short display name.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiteDB;
using System.Diagnostics.CodeAnalysis;

namespace BRALEREX.ElneRa.Communication.Services
{
    public partial class UserSettings : ObservableObject
    {
        /// <summary>
        /// Marked null! because the id is expected to be assigned after construction, as
        /// UserSettingsService.GetAsync does for new records.
        /// </summary>
        [ObservableProperty][property: BsonId] private string userId = null!;
        [ObservableProperty] private string accessToken = "";
        [ObservableProperty] private string userName = "";
        [ObservableProperty] private string? refreshToken;
        [ObservableProperty] private string? identityToken;
        [ObservableProperty] private string? picture;
        [ObservableProperty] private string? deviceId;
        [ObservableProperty] private string? lastUsedMuliMaxPortId;
        [ObservableProperty] private string? pinCode;
        [ObservableProperty] private bool isOffline;
        [ObservableProperty] private bool isPermanentOfflineUser;

        public void SetNewToken(string accessToken, string refreshToken, string identityToken)
        {
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            IdentityToken = identityToken;
        }

        /// <summary>
        /// Clearing the PIN together with the tokens removes this record from the PIN-based lookups
        /// in UserSettingsService.
        /// </summary>
        public void ClearToken()
        {
            AccessToken = "";
            // Clear PIN on logout
            PinCode = null;
            RefreshToken = null;
            IdentityToken = null;
        }

        /// <summary>
        /// Checks only the access token; the refresh and identity tokens play no part.
        /// </summary>
        public bool HasToken()
        {
            return !string.IsNullOrEmpty(AccessToken);
        }


        /// <summary>
        /// Short version of user name
        /// </summary>
        public string UserNameShort
        {
            get { 
                // Returns the text before the first space of the trimmed name, so "first last"
                // gives "first". A single word or an empty name is returned whole.
                var name = UserName?.Trim() ?? "";
                var idx = name.IndexOf(' ');
                return idx > 0 ? name.Substring(0, idx) : name;
            }
        }
    }
}
