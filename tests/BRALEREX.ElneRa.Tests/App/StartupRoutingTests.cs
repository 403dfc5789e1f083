/*
 * Checks which page the startup view model opens, based on the user settings saved in the local
 * database. Each test saves settings, then calls RouteAsync. RouteAsync registers a fake main
 * view, runs the startup initialisation and returns the single navigation the view recorded. The
 * constructor and Dispose both reset the database folder, so each test starts on empty files and
 * leaves empty files behind.
 */
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Tests.Database;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Shared;

namespace BRALEREX.ElneRa.Tests.App;

[Collection("LocalDatabase")]
public class StartupRoutingTests : IDisposable
{
    public StartupRoutingTests() => LocalDatabaseFolder.Reset();

    public void Dispose() => LocalDatabaseFolder.Reset();

    /// <summary>
    /// Routes and returns where the start page went.
    /// </summary>
    private static async Task<(Type Page, object? Data)> RouteAsync()
    {
        // The fake view has to be registered before InitializeAsync runs, or the navigation would
        // not be captured.
        var view = FakeMainView.Register();
        try
        {
            await new StartupViewModel().InitializeAsync();
        }
        catch (NullReferenceException)
        {
            // Clearing the WinUI frame's back stack after the route: there is no frame here.
        }
        // Assert.Single fails on zero navigations and on more than one, so each route must end in
        // exactly one navigation.
        return Assert.Single(view.Navigations);
    }

    [Fact]
    public async Task PinUserWithCurrentSettingsEntersThePin()
    {
        // The user has a PIN and is also made current, so startup goes straight to PIN entry for
        // u1. The page data carries that user id.
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1", PinCode = PinCodeHasher.Hash("1234"), IsPermanentOfflineUser = true }, alsoSetAsCurrentSettings: true);

        var (page, data) = await RouteAsync();
        Assert.Equal(typeof(EnterUserPinPage), page);
        Assert.Equal("u1", Assert.IsType<EnterUserPinViewModel>(data).SelectedUserId);
    }

    [Fact]
    public async Task PinUsersWithoutCurrentSettingsChooseAUser()
    {
        // A PIN user exists but no current user is set, so the user has to be picked first.
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1", PinCode = PinCodeHasher.Hash("1234"), IsPermanentOfflineUser = true });

        Assert.Equal(typeof(SelectUserPage), (await RouteAsync()).Page);
    }

    [Fact]
    public async Task AfterALogOutAnotherPinUserIsChosenAndTheLastOneOutSignsIn()
    {
        // u1 is saved last with alsoSetAsCurrentSettings, so u1 is the current user when the loop
        // ends.
        foreach (var id in new[] { "u2", "u1" })
            await UserSettingsService.SaveAsync(new UserSettings { UserId = id, PinCode = PinCodeHasher.Hash("1234"), IsPermanentOfflineUser = true }, alsoSetAsCurrentSettings: true);

        // What the window's log-out leaves of the current user: the record, without tokens or PIN.
        async Task LogOutAsync(string id)
        {
            var settings = await UserSettingsService.GetAsync(id);
            settings.ClearToken();
            await UserSettingsService.SaveAsync(settings);
        }

        // With u1 logged out, u2 still holds a PIN, so a user is chosen. Once u2 is logged out
        // too, no PIN user is left and the user signs in.
        await LogOutAsync("u1");
        Assert.Equal(typeof(SelectUserPage), (await RouteAsync()).Page);
        await LogOutAsync("u2");
        Assert.Equal(typeof(AuthLoginPage), (await RouteAsync()).Page);
    }

    [Fact]
    public async Task WithoutPinUsersTheUserSignsIn()
    {
        // Being the current user is not enough: without a PIN, startup goes to the sign-in page.
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u1" }, alsoSetAsCurrentSettings: true);

        Assert.Equal(typeof(AuthLoginPage), (await RouteAsync()).Page);
    }
}
