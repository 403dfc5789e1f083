/*
 * Tests TokenChecker's background check of an access token. A fixed clock stands in for the real
 * one, and a counting handler stands in for the refresh call. RunAsync starts the checker with a
 * given token, waits 200 ms while the checks run at a 10 ms setting, reads AccessToken and stops.
 * Across the tests, a token two minutes from expiry is refreshed, a token thirty minutes out is
 * kept, a refresh that throws is tried again, and a refresh that completes after the stop does not
 * bring the token back.
 */
using System.IdentityModel.Tokens.Jwt;
using BRALEREX.ElneRa.Http.ClientFactory;

namespace BRALEREX.ElneRa.Tests.Http;

public class TokenCheckerTests
{
    /// <summary>
    /// UtcNow never moves, so a token's remaining lifetime is the same on every check.
    /// </summary>
    private sealed class FixedClock(DateTime utcNow) : IDateTimeProvider
    {
        public DateTime UtcNow { get; } = utcNow;
    }

    private static readonly DateTime Now = new(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// The tokens are unsigned and carry only a validity window that starts one hour before the
    /// fixed time.
    /// </summary>
    private static string Token(DateTime expiresUtc) =>
        new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(notBefore: Now.AddHours(-1), expires: expiresUtc));

    private static async Task<(string token, int refreshes)> RunAsync(string startToken)
    {
        var refreshed = Token(Now.AddHours(1));
        var refreshes = 0;
        var checker = new TokenChecker(new FixedClock(Now))
        {
            CheckOffsetMs = 10,
            RefreshAccessTokenHandler = () => { Interlocked.Increment(ref refreshes); return Task.FromResult(refreshed); },
        };
        checker.StartProcess(startToken);
        await Task.Delay(200);
        var token = checker.AccessToken;
        checker.StopProcess();
        return (token, refreshes);
    }

    [Fact]
    public async Task RefreshesATokenThatIsAboutToExpire()
    {
        // Two minutes left is inside the five-minute margin.
        var (token, refreshes) = await RunAsync(Token(Now.AddMinutes(2)));

        // Exactly one refresh: the replacement token has an hour left, so the later checks keep
        // it.
        Assert.Equal(1, refreshes);
        Assert.Equal(Now.AddHours(1), new JwtSecurityTokenHandler().ReadJwtToken(token).ValidTo);
    }

    [Fact]
    public async Task KeepsATokenThatIsStillValid()
    {
        var fresh = Token(Now.AddMinutes(30));

        var (token, refreshes) = await RunAsync(fresh);

        Assert.Equal(0, refreshes);
        Assert.Equal(fresh, token);
    }

    [Fact]
    public async Task ARefreshThatFailsIsTriedAgainOnTheNextPoll()
    {
        var refreshed = Token(Now.AddHours(1));
        var attempts = 0;
        var checker = new TokenChecker(new FixedClock(Now))
        {
            CheckOffsetMs = 10,
            RefreshAccessTokenHandler = () => Interlocked.Increment(ref attempts) == 1
                ? throw new HttpRequestException("offline")
                : Task.FromResult(refreshed),
        };

        checker.StartProcess(Token(Now.AddMinutes(2)));
        await Task.Delay(200);
        var token = checker.AccessToken;
        checker.StopProcess();

        // Two attempts and no more, because the second returns a token with an hour left.
        Assert.Equal(2, attempts);
        Assert.Equal(refreshed, token);
    }

    [Fact]
    public async Task ARefreshThatEndsAfterTheStopDoesNotBringTheTokenBack()
    {
        // asked signals that the refresh has started; answer keeps it pending until the test has
        // stopped the checker.
        var asked = new TaskCompletionSource();
        var answer = new TaskCompletionSource<string>();
        var checker = new TokenChecker(new FixedClock(Now))
        {
            CheckOffsetMs = 10,
            RefreshAccessTokenHandler = () => { asked.TrySetResult(); return answer.Task; },
        };
        checker.StartProcess(Token(Now.AddMinutes(2)));
        await asked.Task.WaitAsync(TimeSpan.FromSeconds(5));

        checker.StopProcess();
        answer.SetResult(Token(Now.AddHours(1)));
        // Gives the late result time to be handled before the token is read; an empty token shows
        // that it was discarded.
        await Task.Delay(50);

        Assert.Equal("", checker.AccessToken);
    }
}
