/*
 * Stores settings for u-pin with a hashed PIN, then enters a wrong PIN and the right one through
 * the PIN entry view model. The fake main view records a login only for the PIN whose hash was
 * stored. The local database folder is reset around the test.
 */
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Tests.Database;
using ElneRa.WinUI.ViewModels;

namespace BRALEREX.ElneRa.Tests.App;

[Collection("LocalDatabase")]
public class PinEntryTests : IDisposable
{
    public PinEntryTests() => LocalDatabaseFolder.Reset();

    public void Dispose() => LocalDatabaseFolder.Reset();

    [Fact]
    public async Task OnlyTheStoredPinOpensTheUsersSession()
    {
        // The settings hold PinCodeHasher's hash of 2468, not the PIN itself.
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u-pin", PinCode = PinCodeHasher.Hash("2468") });
        var view = FakeMainView.Register();
        var entry = new EnterUserPinViewModel { SelectedUserId = "u-pin" };
        await entry.InitializeAsync();

        await entry.PinEnteredCommand.ExecuteAsync("1357");
        Assert.Empty(view.LogIns);

        await entry.PinEnteredCommand.ExecuteAsync("2468");
        Assert.Equal(["u-pin"], view.LogIns);
    }
}
