/*
 * Drives MultiMaxSerialHostService against TestGauge, an in-memory transport, to check command
 * queueing, cancellation, failure counting, reconnection, waveform streaming and temperature
 * history. StartAsync connects and waits for the host's first background temperature reading. The
 * tests still filter out the "TEMP ?" health readings before comparing command lists.
 * WaitUntilAsync polls because the host works on background loops, and each test stops the host in
 * finally so no loop outlives it.
 */
using System.Globalization;
using BRALEREX.ElneRa.Client.Windows.Hardware;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;

namespace BRALEREX.ElneRa.Tests.Hardware;

/// <summary>
/// The host service over a gauge the test plays: no serial port, no dispatcher queue. It reads
/// and saves the last used port through the settings database, so it runs with the database tests.
/// </summary>
[Collection("LocalDatabase")]
public class MultiMaxSerialHostServiceTests
{
    /// <summary>
    /// The one port the gauge reports, which EnsureConnectedAsync must hand back.
    /// </summary>
    private const string Port = "COM7";

    /// <summary>
    /// Connected, and the background loop's first health reading of the temperature done, so no
    /// other command comes from the host for its next ten seconds.
    /// </summary>
    private static async Task<(MultiMaxSerialHostService Host, TestGauge Gauge)> StartAsync(Func<string>? temperature = null)
    {
        // Without a supplied source, every temperature reading answers "21.5".
        var gauge = new TestGauge { Temperature = temperature ?? (() => "21.5") };
        var host = new MultiMaxSerialHostService(gauge);
        Assert.Equal(Port, await host.EnsureConnectedAsync(Port));
        // This call sends one "TEMP ?". The loop's first health reading sends the other, so a
        // count of two shows the loop has run.
        await host.GetTemperatureAsync();
        await WaitUntilAsync(() => gauge.Sent.Count(c => c == "TEMP ?") == 2);
        return (host, gauge);
    }

    private static async Task WaitUntilAsync(Func<bool> condition, TimeSpan? timeout = null)
    {
        // Polls every 10 ms, up to 5 s unless a timeout is given. It fails with "timed out" rather
        // than hanging the test run.
        for (var waited = 0; !condition(); waited += 10)
        {
            Assert.True(waited < (timeout ?? TimeSpan.FromSeconds(5)).TotalMilliseconds, "timed out");
            await Task.Delay(10);
        }
    }

    [Fact]
    public async Task Connect_sends_the_startup_settings_then_queued_commands_run_one_by_one_in_order()
    {
        var (host, gauge) = await StartAsync();
        try
        {
            // The three commands are started without awaiting, so all of them are queued at the
            // same time.
            var commands = new Task[]
            {
                host.SetAsync(MultiMaxCommand.Gain, 20),
                host.GetAsync<string>(MultiMaxCommand.Range),
                host.SetAsync(MultiMaxCommand.Delay, 40)
            };
            await Task.WhenAll(commands);

            Assert.Equal(MultiMaxConnectionState.Connected, host.ConnectionState);
            // Generation 1 with a single Connects means the queued commands caused no reconnect.
            Assert.Equal(1, host.ConnectionGeneration);
            Assert.Equal(1, gauge.Connects);
            // A MostAtOnce of 1 shows the transport never had two sends in progress at once.
            Assert.Equal(1, gauge.MostAtOnce);
            var sent = gauge.Sent.Where(c => c != "TEMP ?").ToArray();
            // Without the TEMP readings, connecting sends twelve startup commands, from BOLT 1
            // through DIGITIZER 2 at index 11. The three queued commands follow from index 12 in
            // the order they were called.
            Assert.Equal(["BOLT 1", "UNITS 3", "MATERIAL 17"], sent[..3]);
            Assert.Equal("DIGITIZER 2", sent[11]);
            Assert.Equal(["GAIN 20", "RANGE ?", "DELAY 40"], sent[12..]);
        }
        finally
        {
            await host.StopAsync();
        }
    }

    [Fact]
    public async Task A_command_cancelled_while_the_gauge_answers_holds_the_queue_until_the_gauge_has_answered()
    {
        var (host, gauge) = await StartAsync();
        var answer = new TaskCompletionSource();
        try
        {
            // GAIN's answer is held until answer completes, so the gauge is still busy answering
            // when the cancel arrives.
            gauge.Hold = (MultiMaxCommand.Gain, answer.Task);
            using var cancel = new CancellationTokenSource();
            var first = host.SetAsync(cancel.Token, MultiMaxCommand.Gain, 20);
            // Cancelling only after GAIN has reached the gauge tests cancellation during an
            // answer, not while the command is still queued.
            await WaitUntilAsync(() => gauge.Sent.Contains("GAIN 20"));
            cancel.Cancel();
            // The caller's task ends cancelled at once, even though the gauge has not answered
            // yet.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => first);

            var second = host.SetAsync(MultiMaxCommand.Delay, 40);
            // After 200 ms, DELAY must still be unsent, because the queue waits for the cancelled
            // GAIN's answer.
            await Task.Delay(200);
            Assert.DoesNotContain("DELAY 40", gauge.Sent);

            // Releasing the answer lets DELAY go out straight after GAIN, still with no overlap.
            answer.SetResult();
            await second;
            Assert.Equal(["GAIN 20", "DELAY 40"], gauge.Sent.Where(c => c != "TEMP ?").TakeLast(2));
            Assert.Equal(1, gauge.MostAtOnce);
        }
        finally
        {
            // Releases the hold if an assertion failed before the answer was set, so the held GAIN
            // does not stay pending.
            answer.TrySetResult();
            await host.StopAsync();
        }
    }

    [Fact]
    public async Task Two_failed_commands_in_a_row_drop_the_link_and_the_next_command_reconnects()
    {
        var (host, gauge) = await StartAsync();
        try
        {
            // Every GAIN now throws IOException in the gauge. The caller sees
            // InvalidOperationException for each of them.
            gauge.Failing = MultiMaxCommand.Gain;
            var first = host.GetAsync<string>(MultiMaxCommand.Gain);
            var second = host.GetAsync<string>(MultiMaxCommand.Gain);
            await Assert.ThrowsAsync<InvalidOperationException>(() => first);
            await Assert.ThrowsAsync<InvalidOperationException>(() => second);

            // The second failure in a row drops the link exactly once.
            Assert.Equal(1, gauge.Disconnects);
            Assert.Equal(MultiMaxConnectionState.Disconnected, host.ConnectionState);

            // The gauge answers "5" to RANGE. Before answering, the host connects again, raising
            // Connects and the generation to 2.
            Assert.Equal("5", await host.GetAsync<string>(MultiMaxCommand.Range));
            Assert.Equal(2, gauge.Connects);
            Assert.Equal(2, host.ConnectionGeneration);
            Assert.Equal(MultiMaxConnectionState.Connected, host.ConnectionState);
        }
        finally
        {
            await host.StopAsync();
        }
    }

    [Fact]
    public async Task Two_failed_health_readings_in_a_row_drop_the_link_and_the_background_loop_reconnects()
    {
        // Temperature fails from the very first reading.
        var gauge = new TestGauge { Failing = MultiMaxCommand.Temp };
        var host = new MultiMaxSerialHostService(gauge);
        try
        {
            // The first command starts the loop; its first health reading of the temperature comes
            // at once, the second three seconds after the first failed. Each reading is tried three
            // times.
            Assert.Equal(Port, await host.EnsureConnectedAsync(Port));
            await host.SetAsync(MultiMaxCommand.Gain, 20);
            await WaitUntilAsync(() => gauge.Disconnects > 0, TimeSpan.FromSeconds(10));
            // Two failed health readings of three tries each give six "TEMP ?" before the
            // disconnect. The test sends no temperature reading of its own, so the count is exact.
            Assert.Equal(6, gauge.Sent.Count(c => c == "TEMP ?"));

            // Three seconds on, the loop finds the link down and connects again by itself.
            await WaitUntilAsync(() => host.ConnectionGeneration == 2, TimeSpan.FromSeconds(10));
            // Connects at 2 shows the one reconnect came from the loop, since the test sent
            // nothing after the drop.
            Assert.Equal(2, gauge.Connects);
        }
        finally
        {
            await host.StopAsync();
        }
    }

    [Fact]
    public async Task Eight_empty_waveform_replies_force_a_reconnect()
    {
        var (host, gauge) = await StartAsync();
        try
        {
            // An empty array is the gauge's empty waveform reply.
            gauge.Wave = [];
            var frames = 0;
            // The frame count is kept with Interlocked because the callback runs on the host's
            // loop, not the test thread. The short cooldown makes the eight empty replies arrive
            // quickly.
            await host.StartContinuousBytesAsync(MultiMaxCommand.RFWave, _ => { Interlocked.Increment(ref frames); return Task.CompletedTask; }, cooldown: 0.01f);

            await WaitUntilAsync(() => host.ConnectionGeneration == 2);
            // Empty replies never reach the callback, and at least eight RFWAVE requests ran
            // before the single disconnect.
            Assert.Equal(0, Volatile.Read(ref frames));
            Assert.Equal(1, gauge.Disconnects);
            Assert.True(gauge.Sent.Count(c => c == "RFWAVE") >= 8);

            // Once the gauge answers again, the frames reach the caller over the new link.
            gauge.Wave = [1, 2, 3];
            await WaitUntilAsync(() => Volatile.Read(ref frames) > 0);
            await host.StopContinuousAsync();
            // Stopping the continuous reading does not disconnect the link; the count stays at the
            // one forced drop.
            Assert.Equal(1, gauge.Disconnects);
        }
        finally
        {
            await host.StopAsync();
        }
    }

    [Fact]
    public async Task Temperature_history_skips_a_leading_zero_and_keeps_at_most_one_sample_a_second()
    {
        // Replies come in order until only one is left, which then repeats. StartAsync's two
        // readings use "0" and "21.5", this call gets "22.0", and later readings stay at "22.5".
        var replies = new Queue<string>(["0", "21.5", "22.0", "22.5"]);
        var (host, _) = await StartAsync(() => replies.Count > 1 ? replies.Dequeue() : replies.Peek());
        try
        {
            // "22.0" is returned, but the history keeps only 21.5. The leading zero is skipped,
            // and 22.0 comes within the same second as 21.5.
            Assert.Equal(22.0, await host.GetTemperatureAsync());

            var history = host.GetTemperatureHistory();
            var sample = Assert.Single(history);
            Assert.Equal(21.5, sample.Value);
            // RecordedAt is in UTC and falls within the last five seconds.
            Assert.InRange(DateTimeOffset.UtcNow - sample.RecordedAt, TimeSpan.Zero, TimeSpan.FromSeconds(5));
        }
        finally
        {
            await host.StopAsync();
        }
    }

    /// <summary>
    /// Answers every command, the one set in Failing with an error and the one set in Hold once
    /// its task ends; records what it was sent.
    /// </summary>
    private sealed class TestGauge : IMultiMaxDeviceTransport
    {
        /// <summary>
        /// Sends come from the host's loops on other threads, so the list is locked. Sent returns a
        /// copy.
        /// </summary>
        private readonly List<string> _sent = [];
        /// <summary>
        /// The number of sends currently in progress, used to find overlaps.
        /// </summary>
        private int _running;

        public Func<string> Temperature { get; set; } = () => "21.5";
        public MultiMaxCommand? Failing { get; set; }
        /// <summary>The command whose answer waits for the task.</summary>
        public (MultiMaxCommand Command, Task Until)? Hold { get; set; }
        public byte[] Wave { get; set; } = [1, 2, 3];
        public int Connects { get; private set; }
        public int Disconnects { get; private set; }
        public int MostAtOnce { get; private set; }
        public string[] Sent { get { lock (_sent) return [.. _sent]; } }

        public bool IsConnected { get; private set; }
        /// <summary>
        /// Reports the port only while connected.
        /// </summary>
        public string? ConnectedPortId => IsConnected ? Port : null;

        public Task<string> ConnectAsync(string? preferredPortId, CancellationToken ct)
        {
            Connects++;
            IsConnected = true;
            return Task.FromResult(Port);
        }

        public Task DisconnectAsync()
        {
            Disconnects++;
            IsConnected = false;
            return Task.CompletedTask;
        }

        public void StopContinuous()
        {
        }

        /// <summary>
        /// The reply text is converted to T with the invariant culture, so "5" becomes an int 5
        /// when T is int.
        /// </summary>
        public async Task<T> GetAsync<T>(MultiMaxCommand command, params object[] attributes) =>
            (T)Convert.ChangeType(await SendAsync(command, attributes), typeof(T), CultureInfo.InvariantCulture);

        /// <summary>
        /// Ignores replacementValues and sends the single attribute.
        /// </summary>
        public Task<T> GetAsync<T>(MultiMaxCommand command, object attribute, params KeyValuePair<string, T>[] replacementValues) =>
            GetAsync<T>(command, new[] { attribute });

        public async Task<string[]> GetMultipleAsync(params CommandArgument[] commands)
        {
            var replies = new List<string>();
            foreach (var command in commands)
                replies.Add(await SendAsync(command.Command!.Value, command.Argument is null ? [] : [command.Argument]));
            return [.. replies];
        }

        public Task<string> SetAsync(MultiMaxCommand command, params object[] attributes) => SendAsync(command, attributes);

        public async Task SetMultipleAsync(params CommandArgument[] commands) => await GetMultipleAsync(commands);

        public async Task<byte[]> GetBytesAsync(MultiMaxCommand command, params object[] attributes)
        {
            await SendAsync(command, attributes);
            return Wave;
        }

        public Task<int> TryGetModelIdAsync() => Task.FromResult(74);

        private async Task<string> SendAsync(MultiMaxCommand command, object[] attributes)
        {
            // Counts this send as running and keeps the highest count seen; any value above 1
            // means two sends overlapped.
            MostAtOnce = Math.Max(MostAtOnce, Interlocked.Increment(ref _running));
            try
            {
                // Records the command as written for the gauge, minus CRLF and any trailing space,
                // so "GAIN 20\r\n" is stored as "GAIN 20".
                lock (_sent) _sent.Add(command.GetCommandString(attributes).TrimEnd('\r', '\n').TrimEnd());
                // Yielding makes every send finish asynchronously, so overlapping sends from the
                // host would be seen in the running count.
                await Task.Yield();
                // The hold is waited out before the failure check, so a command that is both held
                // and failing fails only after its release.
                if (command == Hold?.Command)
                    await Hold.Value.Until;
                if (command == Failing)
                    throw new IOException("no reply");
                // TEMP answers from Temperature, and every other command answers "5".
                return command == MultiMaxCommand.Temp ? Temperature() : "5";
            }
            finally
            {
                // Runs on failure too, so a thrown IOException does not leave the running count
                // raised.
                Interlocked.Decrement(ref _running);
            }
        }
    }
}
