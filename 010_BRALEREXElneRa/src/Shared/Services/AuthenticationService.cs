/*
 * Wraps one OpenID Connect client that the whole app shares through a lazily created instance. The
 * constructor fixes the authority, client, scopes and redirect settings. A browser must be
 * supplied through SetBrowser before interactive login or logout, because the client opens its
 * front channel through it. Login forces a fresh sign-in and requests an audience. Refresh passes
 * straight through to the client, and logout first makes sure the provider metadata is loaded.
 */
using Duende.IdentityModel.Client;
using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;
using Duende.IdentityModel.OidcClient.Results;

namespace BRALEREX.ElneRa.Shared.Services;

/// <summary>
/// Nullable holder for access, refresh and identity tokens plus a user name.
/// </summary>
public class AuthTokenResult
{
    public string? AccessToken { get; set; }
    public string? RefreshToken { get; set; }
    public string? IdentityToken { get; set; }
    public string? UserName { get; set; }
}

public sealed class AuthenticationService
{
    // Lazy-initialized thread-safe instance
    private static readonly Lazy<AuthenticationService> _instance = new(() => new());

    // Public accessor for the singleton
    public static AuthenticationService Instance => _instance.Value;

    private const string RedirectUri = "https://auth.example/mobile";
    private const string Authority = "https://auth.example";

    private readonly OidcClient _oidcClient;

    private AuthenticationService()
    {
        // The offline_access scope lets the provider issue the refresh tokens that
        // RefreshTokenAsync consumes.
        var options = new OidcClientOptions
        {
            Authority = Authority,
            ClientId = "YOUR_CLIENT_ID",
            Scope = "openid profile email offline_access",
            RedirectUri = RedirectUri,
            PostLogoutRedirectUri = RedirectUri
        };

        _oidcClient = new OidcClient(options);
    }

    public OidcClient OidcClient { get => _oidcClient; }

    public void SetBrowser(IBrowser browser)
    {
        // The browser is stored on the shared options, so the most recently set one serves every
        // later login and logout.
        _oidcClient.Options.Browser = browser;
    }

    public async Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken)
    {
        // Failures are reported through the result's IsError and Error, so callers must check
        // them.
        var result = await _oidcClient.RefreshTokenAsync(refreshToken);

        return result;
    }

    public async Task<LoginResult> LoginAsync()
    {
        var loginParameters = new Parameters();
        // With prompt=login the provider asks for credentials even when a session already exists.
        loginParameters.Add("prompt", "login");
        // The audience travels as an extra parameter on the authorize request.
        loginParameters.Add("audience", "elnera.localhost");

        var request = new LoginRequest
        {
            FrontChannelExtraParameters = loginParameters
        };

        var result = await _oidcClient.LoginAsync(request);

        return result;
    }

    public async Task<LogoutResult> LogoutAsync(string idTokenHint)
    {
        var logOutRequest = new LogoutRequest()
        {
            IdTokenHint = idTokenHint // Pass the token to identify the session
        };

        // Provider information is only loaded by login or refresh, so load it here when missing.
        if (_oidcClient.Options.ProviderInformation == null)
        {
            await _oidcClient.PrepareLoginAsync();
        }

        // This runs after metadata is loaded and before every logout, so the discovered
        // end-session endpoint is always replaced by this fixed one.
        _oidcClient.Options.ProviderInformation.EndSessionEndpoint = "https://auth.example/oauth/revoke";

        var result = await _oidcClient.LogoutAsync(logOutRequest);

        return result;
    }
}
