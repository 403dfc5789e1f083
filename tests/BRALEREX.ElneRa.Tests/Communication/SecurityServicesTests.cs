/*
 * Checks the PIN hasher and the failed-attempt limiter through their static methods. The limiter
 * keeps its count per key, and a fresh GUID key keeps this test's failures apart from any other
 * use of it.
 */
using BRALEREX.ElneRa.Communication.Services;

namespace BRALEREX.ElneRa.Tests.Communication;

public class SecurityServicesTests
{
    [Fact]
    public void PinCodeHasherAcceptsTheRightPinAndRefusesAWrongOne()
    {
        var stored = PinCodeHasher.Hash("4711");

        Assert.True(PinCodeHasher.IsHashed(stored));
        Assert.DoesNotContain("4711", stored);
        Assert.True(PinCodeHasher.Verify("4711", stored));
        Assert.False(PinCodeHasher.Verify("4712", stored));
    }

    [Fact]
    public void PinAttemptLimiterLocksAfterFiveFailuresAndDoublesTheWaitUpToItsCap()
    {
        var key = Guid.NewGuid().ToString();
        // Registers one failure and returns the remaining lockout time, which is zero while the
        // key is not locked.
        TimeSpan Fail()
        {
            PinAttemptLimiter.RegisterFailure(key);
            PinAttemptLimiter.IsLockedOut(key, out var remaining);
            return remaining;
        }

        for (var i = 0; i < 4; i++) Assert.Equal(TimeSpan.Zero, Fail());
        // Failures five to ten should wait 30, 60, 120 and 240 seconds, then stay at the
        // 300-second cap. Each reading may fall up to 5 s short, because time passes between
        // registering the failure and reading the wait.
        var waits = Enumerable.Range(0, 6).Select(_ => Fail().TotalSeconds).ToArray();

        double[] expected = [30, 60, 120, 240, 300, 300];
        for (var i = 0; i < waits.Length; i++) Assert.InRange(waits[i], expected[i] - 5, expected[i]);
        PinAttemptLimiter.Reset(key);
        Assert.False(PinAttemptLimiter.IsLockedOut(key, out _));
    }
}
