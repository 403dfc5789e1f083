using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Tests.Database;
using BRALEREX.ElneRa.Tests.Http;
using ElneRa.WinUI.ViewModels;

namespace BRALEREX.ElneRa.Tests.App;

/// <summary>
/// The signed-in user's jobs online, against a loopback listener: what follows the sign-in's
/// tokens, the device registration, the licence agreement and the organization switch. The
/// browser sign-in (WebView2) and the tokens' storage (Windows data protection) do not run here.
/// </summary>
[Collection("LocalDatabase")]
public class AccountJobTests : IDisposable
{
    private readonly LoopbackServer _server = new();
    private readonly FakeMainView _view = FakeMainView.Register();

    public AccountJobTests()
    {
        LocalDatabaseFolder.Reset();
        LoopbackServer.PointHttpContextAt(_server.BaseUrl);
        DataContext.Instance.IsOffline = false;
    }

    public void Dispose()
    {
        HttpContext.Instance.SetAccessTokenAsync("").GetAwaiter().GetResult();
        _server.Dispose();
        LocalDatabaseFolder.Reset();
    }

    /// <summary>
    /// Sets the sign-in's access token and loads the organizations as the sign-in page does.
    /// </summary>
    private async Task SignInAsync(string usersTenant)
    {
        _server.Respond(200, """[{"id":"t1","name":"North"},{"id":"t2","name":"South"}]""");
        _server.Respond(200, $$"""{"id":"u1","name":"Anna Berg","tenantIdentities":[{"tenantId":"{{usersTenant}}"}]}""");
        HttpContext.Instance.SetAccessToken("token-1");
        Assert.True(await TenantContext.Instance.OnLogInSuccessOnlineAsync());
    }

    [Fact]
    public async Task TheSignInsTokenLoadsTheUsersOrganizationAndThePinChosenNextOpensTheSession()
    {
        await SignInAsync("t2");

        Assert.Equal(("t2", 2), (TenantContext.Instance.CurrentOrganization.Id, TenantContext.Instance.AvailableOrganizations.Count));
        Assert.Equal(["/user-management/v2/self/tenants", "/user-management/v2/self"], _server.Requests.Select(x => x.PathAndQuery));
        Assert.All(_server.Requests, x => Assert.Equal("Bearer token-1", x.Authorization));

        // The sign-in page stores the tokens first, encrypted with Windows data protection (not
        // here), then opens the PIN page for the user.
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1", UserName = "Anna Berg" }, alsoSetAsCurrentSettings: true);
        await new CreateUserPinViewModel { SelectedUserId = "u1" }.PinEnteredCommand.ExecuteAsync("2468");

        var stored = await UserSettingsService.GetAsync("u1");
        Assert.True(PinCodeHasher.Verify("2468", stored.PinCode!));
        Assert.Equal(["u1"], _view.LogIns);
    }

    [Fact]
    public async Task ASignInWhoseOwnTenantIsNotAccessibleOpensTheFirstAccessibleOrganization()
    {
        await SignInAsync("t9");

        Assert.Equal(("t1", true), (TenantContext.Instance.CurrentOrganization.Id, TenantContext.Instance.IsUserLoaded));
    }

    [Fact]
    public async Task ADeviceTheOrganizationRefusesGivesAnEmptyDeviceId()
    {
        TenantContext.Instance.CurrentOrganization = new TenantReadDto { Id = "t1" };
        _server.Respond(404, "");
        _server.Respond(403, "");

        Assert.Equal("", await DataContext.Instance.SetDevice("MM-1"));
        Assert.Equal(["GET", "POST"], _server.Requests.Select(x => x.Method));
        Assert.EndsWith("/tagged-hardware/v2/device", _server.Requests.Last().PathAndQuery);
    }

    [Fact]
    public async Task TheAgreementIsShownAcceptedAndRevoked()
    {
        TenantContext.Instance.CurrentUser = new GlobalUserReadDto { Id = "u1", SignedEula = new SignedEulaDto { EulaId = "e1" } };
        _server.Respond(200, """{"id":"e2","base64":"JVBERi0x"}""");
        _server.Respond(200, "");
        var eula = new EulaViewModel();

        await eula.InitializeAsync();
        Assert.Equal(("JVBERi0x", false), (eula.PdfContent, eula.EulaIsAccepted));

        await eula.EulaAcceptCommand.ExecuteAsync(null);
        Assert.Equal("e2", TenantContext.Instance.CurrentUser.SignedEula!.EulaId);
        Assert.Equal(1, _view.DashboardNavigations);

        await eula.EulaRevokeCommand.ExecuteAsync(null);
        Assert.Null(TenantContext.Instance.CurrentUser.SignedEula);
        Assert.Equal(1, _view.LogOuts);
        Assert.Equal(["GET /user-management/v2/eula/active", "POST /user-management/v2/self/eula/e2/sign", "POST /user-management/v2/self/eula/revoke"],
            _server.Requests.Select(x => $"{x.Method} {x.PathAndQuery}"));
    }

    [Fact]
    public async Task AfterAnOrganizationSwitchThePagesReadTheOtherOrganization()
    {
        await SignInAsync("t1");
        _server.Respond(200, """[{"refId":"p9","name":"South pier","refType":"project"}]""");

        TenantContext.Instance.OnChangeOrganization("t2");
        var projects = new DirectoryViewModel();
        await projects.InitializeAsync();

        Assert.Equal(("South", true), (TenantContext.Instance.CurrentOrganization.Name, TenantContext.Instance.IsUserLoaded));
        Assert.StartsWith("/t2/structure/", _server.Requests.Last().PathAndQuery);
        Assert.Equal("p9", Assert.Single(projects.Children).RefId);
    }
}
