/*
 * Round-trips the shared settings record and the per-user settings through the local database. The
 * database folder is reset before and after each test, and the LocalDatabase collection keeps
 * these tests from overlapping other database tests.
 */
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Tests.Database;

namespace BRALEREX.ElneRa.Tests.Communication;

[Collection("LocalDatabase")]
public class SettingsServiceTests : IDisposable
{
    public SettingsServiceTests() => LocalDatabaseFolder.Reset();

    public void Dispose() => LocalDatabaseFolder.Reset();

    [Fact]
    public async Task CommonSettingsAreSavedAndLoadedAsTheOneRecord()
    {
        var settings = await CommonSettingsService.GetAsync();
        settings.DarkMode = false;
        settings.StartWithWindows = false;
        settings.PinnedDirectoryIds = ["p1", "p2"];
        // The same settings object is saved twice, and the values must still load back from the
        // one record.
        await CommonSettingsService.SaveAsync(settings);
        await CommonSettingsService.SaveAsync(settings);

        var loaded = await CommonSettingsService.GetAsync();
        Assert.False(loaded.DarkMode);
        Assert.False(loaded.StartWithWindows);
        Assert.Equal(["p1", "p2"], loaded.PinnedDirectoryIds);
    }

    [Fact]
    public async Task UserSettingsAreSavedLoadedAndSelected()
    {
        // Tokens stay empty: DPAPI, which protects them, is Windows-only.
        var user = new UserSettings { UserId = "u1", UserName = "Anna Berg", PinCode = PinCodeHasher.Hash("1234"), IsPermanentOfflineUser = true };
        await UserSettingsService.SaveAsync(user, alsoSetAsCurrentSettings: true);
        // u2 has no PIN and is not made current. So u1 stays the current user and is the only
        // entry returned with a PIN code.
        await UserSettingsService.SaveAsync(new UserSettings { UserId = "u2" });

        var current = await UserSettingsService.GetCurrentSettings();
        Assert.Equal("Anna Berg", current!.UserName);
        // The stored PinCode is a hash, so it is checked with Verify against the plain PIN, not
        // compared directly.
        Assert.True(PinCodeHasher.Verify("1234", current.PinCode!));
        Assert.Equal("u1", Assert.Single(await UserSettingsService.GetAllWithPinCodeAsync()).UserId);
        Assert.True(await UserSettingsService.AnyWithPinCode("u1"));
        Assert.False(await UserSettingsService.AnyWithPinCode("u2"));
    }
}
