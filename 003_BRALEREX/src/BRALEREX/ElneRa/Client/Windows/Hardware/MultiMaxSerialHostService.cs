/*
 * Keeps one shared connection to a MultiMax device and sends every device command through a
 * bounded queue with a single reader, so only one operation runs on the link at a time. Public
 * get, set and read calls each wrap an operation in a queued request. The queue loop connects on
 * demand, runs the operation under a timeout, and completes the caller's task with a result, a
 * fallback, a cancellation or an error. A background loop connects a disconnected device, uses
 * temperature reads as a health check, and forces a reconnect after repeated misses. Continuous
 * reads queue one byte read after another. State changes go to subscribers, toasts go through the
 * DispatcherQueue, and temperatures are kept as a five-minute history.
 */
using System.Globalization;
using System.Threading.Channels;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Hardware;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Client.Windows.Hardware;

public sealed class MultiMaxSerialHostService
{
    /// <summary>
    /// Bound for the request channel. With FullMode Wait, the 501st pending request makes
    /// EnqueueAsync wait in WriteAsync until the consumer takes one out.
    /// </summary>
    private const int CommandQueueCapacity = 500;
    /// <summary>
    /// Consecutive failed health checks the background loop allows. The second miss calls
    /// ForceReconnectAsync and resets the count.
    /// </summary>
    private const int HealthFailuresBeforeReconnect = 2;
    /// <summary>
    /// Consecutive empty byte reads in a continuous loop before it shows a toast and forces a
    /// reconnect. Any non-empty response resets the count.
    /// </summary>
    private const int ContinuousEmptyResponsesBeforeReconnect = 8;
    /// <summary>
    /// Attempts per read in the retry helpers. With 3 attempts and a 120 ms delay, a read that
    /// keeps failing waits 240 ms in total between tries before it throws.
    /// </summary>
    private const int ReadRetryCount = 3;
    /// <summary>
    /// Wait between attempts while no transport exists, and after a connect pass that leaves the
    /// device disconnected.
    /// </summary>
    private static readonly TimeSpan DisconnectedConnectDelay = TimeSpan.FromSeconds(3);
    private static readonly TimeSpan ConnectedHealthInterval = TimeSpan.FromSeconds(10);
    /// <summary>
    /// A history sample newer than this counts as a passed health check, so the background loop
    /// sends no Temp read. It is also the wait after a passed check.
    /// </summary>
    private static readonly TimeSpan BackgroundTemperatureSampleInterval = TimeSpan.FromSeconds(10);
    /// <summary>
    /// Minimum spacing of stored temperature samples. A reading less than 1 s after the newest
    /// stored one is dropped.
    /// </summary>
    private static readonly TimeSpan LiveTemperatureSampleInterval = TimeSpan.FromSeconds(1);
    private static readonly TimeSpan TemperatureHistoryWindow = TimeSpan.FromMinutes(5);
    private static readonly TimeSpan FailedHealthRetryInterval = TimeSpan.FromSeconds(3);
    private static readonly TimeSpan EmptyContinuousResponseDelay = TimeSpan.FromMilliseconds(500);
    /// <summary>
    /// Limit for one ConnectAsync call. It is linked to the caller's token, so either one can end
    /// the attempt.
    /// </summary>
    private static readonly TimeSpan ConnectAttemptTimeout = TimeSpan.FromSeconds(10);
    /// <summary>
    /// Limit for one queued operation, retries included, and for the startup configuration batch.
    /// </summary>
    private static readonly TimeSpan CommandExecutionTimeout = TimeSpan.FromSeconds(8);
    private static readonly TimeSpan DisconnectTimeout = TimeSpan.FromSeconds(3);
    private static readonly TimeSpan ReadRetryDelay = TimeSpan.FromMilliseconds(120);
    /// <summary>
    /// Shortest gap before the same toast text is shown again. Success and error toasts share this
    /// limit.
    /// </summary>
    private static readonly TimeSpan ErrorToastMinimumInterval = TimeSpan.FromSeconds(8);
    /// <summary>
    /// Settings sent in this order as one SetMultipleAsync batch after each connect, before the
    /// state becomes Connected. The values are passed through as given.
    /// </summary>
    private static readonly CommandArgument[] ConnectedDeviceStartupCommands =
    [
        new(MultiMaxCommand.Bolt, 1m),
        new(MultiMaxCommand.Units, 3m),
        new(MultiMaxCommand.Material, 17m),
        new(MultiMaxCommand.Quan, 0m),
        new(MultiMaxCommand.Redraw),
        new(MultiMaxCommand.Damping, 0m),
        new(MultiMaxCommand.CalMode, 0m),
        new(MultiMaxCommand.Detect, 0m),
        new(MultiMaxCommand.TempMode, 2m),
        new(MultiMaxCommand.PWidth, 1m),
        new(MultiMaxCommand.PVolt, 0m),
        new(MultiMaxCommand.Digitizer, 2m)
    ];

    /// <summary>
    /// Localized title used for every toast this class posts.
    /// </summary>
    private static string HardwareToastTitle => Strings.common_ultrasonic_unit;

    /// <summary>
    /// Process-wide shared instance, built with the default transport factory.
    /// </summary>
    public static MultiMaxSerialHostService Instance { get; } = new();
    /// <summary>
    /// Incremented after each successful connect and configuration. Comparing two readings shows
    /// whether the link was set up again in between. Interlocked keeps the 64-bit read atomic.
    /// </summary>
    public long ConnectionGeneration => Interlocked.Read(ref _connectionGeneration);
    /// <summary>
    /// Starts with no transport. The first start call creates one with CreateTransport.
    /// </summary>
    public MultiMaxSerialHostService()
        : this((IMultiMaxDeviceTransport?)null, CreateTransport)
    {
    }

    /// <summary>
    /// Uses the given transport as it is. The factory is used only when that transport is null or
    /// is later replaced.
    /// </summary>
    internal MultiMaxSerialHostService(IMultiMaxDeviceTransport? transport)
        : this(transport, CreateTransport)
    {
    }

    /// <summary>
    /// Guards the lifecycle fields: the transport, the background token, the channel and the loop
    /// tasks. It is an async semaphore because code that holds it awaits.
    /// </summary>
    private readonly SemaphoreSlim _stateLock = new(1, 1);
    /// <summary>
    /// Serializes connect attempts and forced disconnects, so a reconnect cannot interleave with a
    /// connect.
    /// </summary>
    private readonly SemaphoreSlim _connectLock = new(1, 1);
    private readonly object _statusSync = new();
    private readonly object _continuousSync = new();
    private readonly object _toastSync = new();
    private readonly object _temperatureHistorySync = new();
    /// <summary>
    /// Callbacks are keyed by an increasing id, so disposing a subscription removes only its own
    /// entry, even when the same delegate is subscribed twice.
    /// </summary>
    private readonly Dictionary<long, Action<MultiMaxConnectionState, string?>> _statusSubscribers = [];
    /// <summary>
    /// Oldest sample at the front. Pruning removes entries from the front by age.
    /// </summary>
    private readonly Queue<MultiMaxTemperatureSample> _temperatureHistory = new();
    private IMultiMaxDeviceTransport? _transport;
    private readonly Func<DispatcherQueue, IMultiMaxDeviceTransport> _transportFactory;
    private DispatcherQueue? _dispatcherQueue;
    private CancellationTokenSource? _ctsBackground;
    private Task? _backgroundTask;
    private Task? _queueTask;
    /// <summary>
    /// Recreated when it is missing or its reader has completed. StopAsync completes the writer and
    /// clears this field.
    /// </summary>
    private Channel<QueuedHardwareRequest>? _requestQueue;
    private string? _preferredPortId;
    private MultiMaxConnectionState _connectionState = MultiMaxConnectionState.Stopped;
    private long _nextStatusSubscriberId;
    private CancellationTokenSource? _continuousCts;
    private Task? _continuousTask;
    private string? _lastErrorToastMessage;
    /// <summary>
    /// Starts as DateTimeOffset's default value, so the first toast is never suppressed.
    /// </summary>
    private DateTimeOffset _lastErrorToastAt;
    private long _connectionGeneration;
    /// <summary>
    /// Counts consecutive failures of requests that need a connection. Any successful execution
    /// resets the count, and two in a row disconnect the transport.
    /// </summary>
    private const int ConsecutiveCommandFailuresBeforeDisconnect = 2;
    private int _consecutiveCommandFailures;

    /// <summary>
    /// True as soon as a transport object exists, whether or not it is connected.
    /// </summary>
    public bool IsRunning => _transport is not null;
    public bool IsConnected => _transport?.IsConnected ?? false;
    public string? ConnectedPortId => _transport?.ConnectedPortId;
    /// <summary>
    /// Read without a lock, so it can lag behind a concurrent SetConnectionState.
    /// </summary>
    public MultiMaxConnectionState ConnectionState => _connectionState;

    /// <summary>
    /// Returns a copy of the samples from the last five minutes, oldest first. It prunes here too,
    /// so old entries go away even when no new samples arrive.
    /// </summary>
    public MultiMaxTemperatureSample[] GetTemperatureHistory()
    {
        lock (_temperatureHistorySync)
        {
            PruneTemperatureHistory_NoLock(DateTimeOffset.UtcNow);
            return [.. _temperatureHistory];
        }
    }

    /// <summary>
    /// The DispatcherQueue is stored only if none is set yet, so the first one stays until
    /// StopAsync clears it.
    /// </summary>
    public async Task StartAsync(DispatcherQueue dispatcherQueue, string? preferredPortId = null)
    {
        await StartCoreAsync(dispatcherQueue, preferredPortId);
    }

    /// <summary>
    /// Swallows every failure, cancellation included, and returns default(T). A 0 or null can
    /// therefore mean a real value or a failure.
    /// </summary>
    public async Task<T?> TryGetAsync<T>(MultiMaxCommand command, params object[] attributes)
    {
        try
        {
            return await GetAsync<T>(CancellationToken.None, command, attributes);
        }
        catch
        {
            return default;
        }
    }

    public Task<T?> GetAsync<T>(MultiMaxCommand command, params object[] attributes)
    {
        return GetAsync<T>(CancellationToken.None, command, attributes);
    }

    /// <summary>
    /// A queued read, retried up to three times within one queue slot. A Temp result is also added
    /// to the history. It throws when not connected or when every retry fails, because no fallback
    /// is used.
    /// </summary>
    public Task<T?> GetAsync<T>(CancellationToken ct, MultiMaxCommand command, params object[] attributes)
    {
        return EnqueueAsync<T?>(
            async service =>
            {
                var result = await GetWithRetryAsync(() => service.GetAsync<T>(command, attributes ?? Array.Empty<object>()));
                RecordTemperatureSample(command, result);
                return result;
            },
            default,
            requiresConnection: true,
            returnFallbackOnFailure: false,
            DescribeCommand("get", command, attributes),
            ct);
    }

    public Task<T?> GetAsync<T>(
        MultiMaxCommand command,
        object attribute,
        params KeyValuePair<string, T>[] replacementValues)
    {
        return GetAsync(CancellationToken.None, command, attribute, replacementValues);
    }

    /// <summary>
    /// The same queued and retried read, with replacement values passed to the service. A null
    /// replacement array becomes an empty one.
    /// </summary>
    public Task<T?> GetAsync<T>(
        CancellationToken ct,
        MultiMaxCommand command,
        object attribute,
        params KeyValuePair<string, T>[] replacementValues)
    {
        return EnqueueAsync<T?>(
            async service =>
            {
                var result = await GetWithRetryAsync(() =>
                    service.GetAsync(command, attribute, replacementValues ?? Array.Empty<KeyValuePair<string, T>>()));
                RecordTemperatureSample(command, result);
                return result;
            },
            default,
            requiresConnection: true,
            returnFallbackOnFailure: false,
            DescribeCommand("get", command, attribute),
            ct);
    }

    public Task<string[]> GetMultipleAsync(params CommandArgument[] commands)
    {
        return GetMultipleAsync(CancellationToken.None, commands);
    }

    /// <summary>
    /// Reads several values in one request. It returns only when every expected entry is non-blank.
    /// Because fallback is enabled, any failure or missing connection yields an empty array instead
    /// of an exception. Temp entries are recorded by matching index.
    /// </summary>
    public Task<string[]> GetMultipleAsync(CancellationToken ct, params CommandArgument[] commands)
    {
        commands ??= Array.Empty<CommandArgument>();
        return EnqueueAsync<string[]>(
            async service =>
            {
                var result = await GetMultipleWithRetryAsync(service, commands);
                RecordTemperatureSamples(commands, result);
                return result;
            },
            Array.Empty<string>(),
            requiresConnection: true,
            returnFallbackOnFailure: true,
            string.Format(Strings.multimax_hardware_get_values_x, commands.Length),
            ct);
    }

    public Task<string> SetAsync(MultiMaxCommand command, params object[] attributes)
    {
        return SetAsync(CancellationToken.None, command, attributes);
    }

    /// <summary>
    /// A single write with no retry. Fallback is off, so failures throw and the null disconnected
    /// value is never returned.
    /// </summary>
    public Task<string> SetAsync(CancellationToken ct, MultiMaxCommand command, params object[] attributes)
    {
        return EnqueueAsync<string>(
            service => service.SetAsync(command, attributes ?? Array.Empty<object>()),
            null!,
            requiresConnection: true,
            returnFallbackOnFailure: false,
            DescribeCommand("set", command, attributes),
            ct);
    }

    public async Task SetMultipleAsync(params CommandArgument[] commands)
    {
        await SetMultipleAsync(CancellationToken.None, commands);
    }

    public async Task SetMultipleAsync(CancellationToken ct, params CommandArgument[] commands)
    {
        await SetMultipleAsync(ct, onApplied: null, commands);
    }

    /// <summary>
    /// onApplied runs on the queue loop right after the device write completes, before the caller's
    /// await resumes. If the write throws, it does not run.
    /// </summary>
    public async Task SetMultipleAsync(CancellationToken ct, Action? onApplied, params CommandArgument[] commands)
    {
        await EnqueueAsync<object?>(
            async service =>
            {
                await service.SetMultipleAsync(commands ?? Array.Empty<CommandArgument>());
                onApplied?.Invoke();
                return null;
            },
            null,
            requiresConnection: true,
            returnFallbackOnFailure: false,
            string.Format(Strings.multimax_hardware_set_values_x, commands?.Length ?? 0),
            ct);
    }

    public Task<byte[]> GetBytesAsync(MultiMaxCommand command, params object[] attributes)
    {
        return GetBytesAsync(CancellationToken.None, command, attributes);
    }

    /// <summary>
    /// Raw byte read with no retry. A failure or missing connection returns an empty array;
    /// cancellation still throws.
    /// </summary>
    public Task<byte[]> GetBytesAsync(CancellationToken ct, MultiMaxCommand command, params object[] attributes)
    {
        return EnqueueAsync<byte[]>(
            service => service.GetBytesAsync(command, attributes ?? Array.Empty<object>()),
            Array.Empty<byte>(),
            requiresConnection: true,
            returnFallbackOnFailure: true,
            DescribeCommand("read", command, attributes),
            ct);
    }

    public Task<int> GetModelIdAsync(CancellationToken ct = default)
    {
        return GetAsync<int>(ct, MultiMaxCommand.ModelId);
    }

    public Task<string?> GetSerialNumberAsync(CancellationToken ct = default)
    {
        return GetAsync<string?>(ct, MultiMaxCommand.SN);
    }

    /// <summary>
    /// Reads Temp with the single attribute "?". The result reaches the temperature history through
    /// the shared GetAsync path.
    /// </summary>
    public Task<double> GetTemperatureAsync(CancellationToken ct = default)
    {
        return GetAsync<double>(ct, MultiMaxCommand.Temp, "?" as object);
    }

    /// <summary>
    /// Adapts a callback that takes no token to the overload that passes one.
    /// </summary>
    public async Task StartContinuousBytesAsync(
        MultiMaxCommand command,
        Func<byte[], Task> onResponseAsync,
        float cooldown = 0f,
        CancellationToken ct = default,
        params object[] attributes)
    {
        if (onResponseAsync is null)
            throw new ArgumentNullException(nameof(onResponseAsync));

        await StartContinuousBytesAsync(
            command,
            (bytes, _) => onResponseAsync(bytes),
            cooldown,
            ct,
            attributes);
    }

    /// <summary>
    /// Replaces any running continuous read. It cancels the old loop, starts a new one under a
    /// token linked to the host and the caller, then waits for the old loop to end. Only one
    /// continuous loop is tracked at a time.
    /// </summary>
    public async Task StartContinuousBytesAsync(
        MultiMaxCommand command,
        Func<byte[], CancellationToken, Task> onResponseAsync,
        float cooldown = 0f,
        CancellationToken ct = default,
        params object[] attributes)
    {
        if (onResponseAsync is null)
            throw new ArgumentNullException(nameof(onResponseAsync));

        // Makes sure the transport and the background loop exist, so _ctsBackground is set before
        // it is linked.
        await GetOrStartAsync();
        Task? previousTask;
        lock (_continuousSync)
        {
            _continuousCts?.Cancel();
            previousTask = _continuousTask;
            // Linking to the host token lets StopAsync end this loop. Without a host token only
            // the caller's token can end it.
            var linkedCts = _ctsBackground is not null
                ? CancellationTokenSource.CreateLinkedTokenSource(_ctsBackground.Token, ct)
                : CancellationTokenSource.CreateLinkedTokenSource(ct);
            _continuousCts = linkedCts;
            _continuousTask = RunContinuousBytesAsync(
                command,
                attributes ?? Array.Empty<object>(),
                () => false,
                (bytes, _, callbackCt) => onResponseAsync(bytes, callbackCt),
                cooldown,
                linkedCts);
        }

        // Awaited outside the lock. The old loop's finally block takes _continuousSync and clears
        // the fields only if they still hold its own token source, which they no longer do.
        await IgnoreStopExceptionAsync(previousTask);
    }

    /// <summary>
    /// Like StartContinuousBytesAsync, but captureRequestContext runs inside each queued read just
    /// before the device call. The callback then receives the context as it was when that read was
    /// sent.
    /// </summary>
    public async Task StartContinuousWithContextAsync<TContext>(
        MultiMaxCommand command,
        Func<TContext> captureRequestContext,
        Func<byte[], TContext, CancellationToken, Task> onResponseAsync,
        float cooldown = 0f,
        CancellationToken ct = default,
        params object[] attributes)
    {
        ArgumentNullException.ThrowIfNull(captureRequestContext);
        ArgumentNullException.ThrowIfNull(onResponseAsync);

        await GetOrStartAsync();
        Task? previousTask;
        lock (_continuousSync)
        {
            _continuousCts?.Cancel();
            previousTask = _continuousTask;
            var linkedCts = _ctsBackground is not null
                ? CancellationTokenSource.CreateLinkedTokenSource(_ctsBackground.Token, ct)
                : CancellationTokenSource.CreateLinkedTokenSource(ct);
            _continuousCts = linkedCts;
            _continuousTask = RunContinuousBytesAsync(
                command,
                attributes ?? Array.Empty<object>(),
                captureRequestContext,
                onResponseAsync,
                cooldown,
                linkedCts);
        }

        await IgnoreStopExceptionAsync(previousTask);
    }

    public Task StartContinuousAsync(
        MultiMaxCommand command,
        Func<byte[], Task> onResponseAsync,
        float cooldown = 0f,
        CancellationToken ct = default,
        params object[] attributes)
    {
        return StartContinuousBytesAsync(command, onResponseAsync, cooldown, ct, attributes);
    }

    public Task StartContinuousAsync(
        MultiMaxCommand command,
        Func<byte[], CancellationToken, Task> onResponseAsync,
        float cooldown = 0f,
        CancellationToken ct = default,
        params object[] attributes)
    {
        return StartContinuousBytesAsync(command, onResponseAsync, cooldown, ct, attributes);
    }

    /// <summary>
    /// Detaches the current loop under the lock, cancels it and waits for it. A running loop
    /// disposes its own token source, so this method disposes it only when no task was attached.
    /// </summary>
    public async Task StopContinuousAsync()
    {
        CancellationTokenSource? cts;
        Task? task;
        lock (_continuousSync)
        {
            cts = _continuousCts;
            task = _continuousTask;
            _continuousCts = null;
            _continuousTask = null;
        }

        cts?.Cancel();
        await IgnoreStopExceptionAsync(task);
        if (task is null)
            cts?.Dispose();
    }

    /// <summary>
    /// True only when the model id read returns a value above zero. A failure or missing connection
    /// gives the fallback 0, so the result is false; cancellation still throws.
    /// </summary>
    public async Task<bool> PingAsync(CancellationToken ct = default)
    {
        return await EnqueueAsync<int>(
            service => service.TryGetModelIdAsync(),
            0,
            requiresConnection: true,
            returnFallbackOnFailure: true,
            Strings.multimax_hardware_ping,
            ct) > 0;
    }

    /// <summary>
    /// Queued, so the disconnect waits for the command in progress to finish. requiresConnection is
    /// false, so it runs without connecting first. The next request that needs a connection, or the
    /// background loop, connects again.
    /// </summary>
    public async Task ForceReconnectAsync(CancellationToken ct = default)
    {
        await EnqueueAsync<object?>(
            async service =>
            {
                // Taken inside the queued operation, so a connect already in progress finishes
                // before the disconnect starts.
                await _connectLock.WaitAsync(ct);
                try
                {
                    await DisconnectTransportAsync(service, ct);
                    return null;
                }
                finally
                {
                    _connectLock.Release();
                }
            },
            null,
            requiresConnection: false,
            returnFallbackOnFailure: true,
            Strings.multimax_hardware_reconnect,
            ct);
    }

    /// <summary>
    /// Calls the handler once at once with the current state and port, ignoring its exceptions, and
    /// then on each change. Disposing removes it, and the removal runs only once.
    /// </summary>
    public IDisposable SubscribeConnectionState(Action<MultiMaxConnectionState, string?> onConnectionStateChanged)
    {
        if (onConnectionStateChanged is null)
            throw new ArgumentNullException(nameof(onConnectionStateChanged));

        long id;
        lock (_statusSync)
        {
            id = ++_nextStatusSubscriberId;
            _statusSubscribers[id] = onConnectionStateChanged;
        }

        try
        {
            onConnectionStateChanged(_connectionState, ConnectedPortId);
        }
        catch
        {
        }

        return new DisposableSubscription(() =>
        {
            lock (_statusSync)
            {
                _statusSubscribers.Remove(id);
            }
        });
    }

    /// <summary>
    /// Returns the connected port id, or null when the connect attempt finds no port. It starts the
    /// host if needed; the DispatcherQueue comes from the argument, the stored one, or the current
    /// thread.
    /// </summary>
    public async Task<string?> EnsureConnectedAsync(string? preferredPortId = null, CancellationToken ct = default, DispatcherQueue? dispatcherQueue = null)
    {
        var service = await GetOrStartAsync(dispatcherQueue, preferredPortId);
        // Needs a connected transport and the Connected state. A link that is up but not yet
        // configured still goes through the connect path.
        if (IsFullyConnected(service))
            return service.ConnectedPortId;

        // Runs directly, not through the queue; _connectLock still serializes it with the other
        // connects.
        return await ConnectOnceInternalAsync(service, preferredPortId, ct);
    }

    /// <summary>
    /// Under _stateLock it detaches every loop, the queue and the transport. It waits for them and
    /// disconnects only after releasing the lock, because those loops may need _stateLock
    /// themselves. Subscribers see Stopping, possibly Disconnected from the disconnect, and then
    /// Stopped.
    /// </summary>
    public async Task StopAsync()
    {
        Task? backgroundTaskToWait = null;
        CancellationTokenSource? backgroundCtsToDispose = null;
        await _stateLock.WaitAsync();
        Task? queueToWait;
        Task? continuousToWait;
        IMultiMaxDeviceTransport? transportToDispose;
        CancellationTokenSource? continuousCtsToDispose;
        try
        {
            SetConnectionState(MultiMaxConnectionState.Stopping);
            if (_ctsBackground is not null)
            {
                _ctsBackground.Cancel();
                backgroundCtsToDispose = _ctsBackground;
                _ctsBackground = null;
            }

            // Once the writer is complete, later writes throw ChannelClosedException, which
            // EnqueueAsync turns into a failed request.
            _requestQueue?.Writer.TryComplete();
            _requestQueue = null;
            backgroundTaskToWait = _backgroundTask;
            _backgroundTask = null;
            queueToWait = _queueTask;
            _queueTask = null;
            lock (_continuousSync)
            {
                continuousCtsToDispose = _continuousCts;
                continuousCtsToDispose?.Cancel();
                continuousToWait = _continuousTask;
                _continuousCts = null;
                _continuousTask = null;
            }
            transportToDispose = _transport;
            _transport = null;
            _dispatcherQueue = null;
            _preferredPortId = null;
        }
        finally
        {
            _stateLock.Release();
        }

        await IgnoreStopExceptionAsync(backgroundTaskToWait);
        await IgnoreStopExceptionAsync(queueToWait);
        await IgnoreStopExceptionAsync(continuousToWait);
        // Disconnects only after the loops have finished, so no queued command is still using the
        // link.
        if (transportToDispose is not null)
            await DisconnectTransportAsync(transportToDispose, CancellationToken.None);
        // Same ownership rule as in StopContinuousAsync: a loop that ran disposes its own source.
        if (continuousToWait is null)
            continuousCtsToDispose?.Dispose();
        backgroundCtsToDispose?.Dispose();
        SetConnectionState(MultiMaxConnectionState.Stopped);
    }

    /// <summary>
    /// Every public constructor ends here. The factory is required because the background start and
    /// the replacement after a failed disconnect build new transports with it.
    /// </summary>
    private MultiMaxSerialHostService(
        IMultiMaxDeviceTransport? transport,
        Func<DispatcherQueue, IMultiMaxDeviceTransport> transportFactory)
    {
        _transport = transport;
        _transportFactory = transportFactory ?? throw new ArgumentNullException(nameof(transportFactory));
    }

    /// <summary>
    /// Looks up the saved port before taking the lock, since that reads settings. It then creates
    /// the transport if none exists, starts the background and queue loops, and moves an
    /// unconnected host from Stopped to Disconnected. Returns the current transport.
    /// </summary>
    private async Task<IMultiMaxDeviceTransport> StartCoreAsync(DispatcherQueue dispatcherQueue, string? preferredPortId = null)
    {
        if (dispatcherQueue is null)
            throw new ArgumentNullException(nameof(dispatcherQueue));

        if (string.IsNullOrWhiteSpace(preferredPortId))
            preferredPortId = await ResolvePreferredPortIdAsync();

        await _stateLock.WaitAsync();
        try
        {
            _dispatcherQueue ??= dispatcherQueue;
            if (!string.IsNullOrWhiteSpace(preferredPortId))
                _preferredPortId = preferredPortId;

            if (_transport is null)
                _transport ??= _transportFactory(_dispatcherQueue);

            EnsureBackgroundLoop_NoLock();
            // Only from Stopped, so a start call during Connecting or Connected leaves the state
            // as it is.
            if (!_transport.IsConnected && _connectionState == MultiMaxConnectionState.Stopped)
                SetConnectionState(MultiMaxConnectionState.Disconnected);
            return _transport;
        }
        finally
        {
            _stateLock.Release();
        }
    }

    /// <summary>
    /// Returns at once without the lock when a transport exists. Otherwise it needs a
    /// DispatcherQueue: the one passed, the stored one, or the calling thread's. It throws when
    /// none is found, as on a thread-pool thread, where GetForCurrentThread returns null.
    /// </summary>
    private async Task<IMultiMaxDeviceTransport> GetOrStartAsync(DispatcherQueue? dispatcherQueue = null, string? preferredPortId = null)
    {
        // The saved port is looked up only when neither this call nor an earlier one supplied a
        // port.
        if (string.IsNullOrWhiteSpace(preferredPortId) && string.IsNullOrWhiteSpace(_preferredPortId))
            preferredPortId = await ResolvePreferredPortIdAsync();

        if (!string.IsNullOrWhiteSpace(preferredPortId))
            _preferredPortId = preferredPortId;

        if (_transport is not null)
            return _transport;

        dispatcherQueue ??= _dispatcherQueue ?? DispatcherQueue.GetForCurrentThread();

        if (dispatcherQueue is null)
            throw new InvalidOperationException("Unable to resolve a DispatcherQueue for MultiMax serial host.");

        return await StartCoreAsync(dispatcherQueue, preferredPortId);
    }

    /// <summary>
    /// Default transport: a MultiMaxService bound to the dispatcher, with its own connection
    /// messages turned off; this class posts its own toasts instead.
    /// </summary>
    private static IMultiMaxDeviceTransport CreateTransport(DispatcherQueue dispatcherQueue)
    {
        return new MultiMaxDeviceTransport(new MultiMaxService(dispatcherQueue)
        {
            SuppressConnectionMessages = true,
        });
    }

    /// <summary>
    /// Makes at most one connect attempt per call. It checks for a full connection before and after
    /// taking _connectLock, so a caller that waited behind another connect takes that result
    /// instead of connecting again. On success it configures the device, stores the port,
    /// increments the generation and sets Connected. When no port is found it sets Disconnected and
    /// shows a toast.
    /// </summary>
    private async Task<string?> ConnectOnceInternalAsync(IMultiMaxDeviceTransport service, string? preferredPortId, CancellationToken ct)
    {
        if (service is null)
            return null;

        if (IsFullyConnected(service))
            return service.ConnectedPortId;

        if (string.IsNullOrWhiteSpace(preferredPortId) && string.IsNullOrWhiteSpace(_preferredPortId))
            preferredPortId = await ResolvePreferredPortIdAsync();

        if (!string.IsNullOrWhiteSpace(preferredPortId))
            _preferredPortId = preferredPortId;

        await _connectLock.WaitAsync(ct);
        try
        {
            ct.ThrowIfCancellationRequested();
            if (IsFullyConnected(service))
                return service.ConnectedPortId;

            // If the transport already reports a connection and a port, but the state is not
            // Connected, ConnectAsync is skipped and only the configuration runs again.
            string? connectedPortId = service.ConnectedPortId;
            if (!service.IsConnected || string.IsNullOrWhiteSpace(connectedPortId))
            {
                SetConnectionState(string.IsNullOrWhiteSpace(service.ConnectedPortId)
                    ? MultiMaxConnectionState.Disconnected
                    : MultiMaxConnectionState.Connecting);
                using var connectCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
                // Ten-second limit. A timeout raises an OperationCanceledException that does not
                // match ct, so it goes to the general catch, which shows a connection-failed toast
                // and rethrows.
                connectCts.CancelAfter(ConnectAttemptTimeout);
                connectedPortId = await service.ConnectAsync(_preferredPortId, connectCts.Token);
            }
            else
            {
                SetConnectionState(string.IsNullOrWhiteSpace(service.ConnectedPortId)
                    ? MultiMaxConnectionState.Disconnected
                    : MultiMaxConnectionState.Connecting);
            }

            if (!string.IsNullOrWhiteSpace(connectedPortId))
            {
                // Configuration runs before the state becomes Connected, so IsFullyConnected stays
                // false until the startup settings are applied. If configuration throws, the state
                // goes to Disconnected.
                await ConfigureConnectedDeviceAsync(service, ct);
                _preferredPortId = connectedPortId;
                Interlocked.Increment(ref _connectionGeneration);
                SetConnectionState(MultiMaxConnectionState.Connected);
                NotifyHardwareSuccess(Strings.multimax_hardware_connected);
                // Not awaited; errors from saving are swallowed inside the method.
                _ = SavePreferredPortIdAsync(connectedPortId);
            }
            else
            {
                SetConnectionState(MultiMaxConnectionState.Disconnected);
                NotifyHardwareError(Strings.multimax_hardware_connect_failed);
            }

            return connectedPortId;
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            SetConnectionState(MultiMaxConnectionState.Disconnected);
            throw;
        }
        catch
        {
            SetConnectionState(MultiMaxConnectionState.Disconnected);
            NotifyHardwareError(Strings.multimax_hardware_connection_failed);
            throw;
        }
        finally
        {
            _connectLock.Release();
        }
    }

    /// <summary>
    /// All three conditions must hold. The state becomes Connected only after configuration
    /// succeeds.
    /// </summary>
    private bool IsFullyConnected(IMultiMaxDeviceTransport service)
    {
        return service.IsConnected
            && _connectionState == MultiMaxConnectionState.Connected
            && !string.IsNullOrWhiteSpace(service.ConnectedPortId);
    }

    /// <summary>
    /// The whole startup batch must finish within eight seconds or before the caller cancels.
    /// WaitAsync stops the wait but does not cancel the write itself.
    /// </summary>
    private static async Task ConfigureConnectedDeviceAsync(IMultiMaxDeviceTransport service, CancellationToken ct)
    {
        using var setupCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
        setupCts.CancelAfter(CommandExecutionTimeout);
        await service.SetMultipleAsync(ConnectedDeviceStartupCommands).WaitAsync(setupCts.Token);
    }

    /// <summary>
    /// Any error while reading settings yields null, which means no preferred port.
    /// </summary>
    private static async Task<string?> ResolvePreferredPortIdAsync()
    {
        try
        {
            var settings = await UserSettingsService.GetCurrentSettings();
            return settings?.LastUsedMuliMaxPortId;
        }
        catch (Exception ex)
        {
            _ = ex;
            return null;
        }
    }

    /// <summary>
    /// Skips a blank id, and writes only when the stored id differs from this one ignoring case.
    /// </summary>
    private static async Task SavePreferredPortIdAsync(string portId)
    {
        if (string.IsNullOrWhiteSpace(portId))
            return;

        try
        {
            var settings = await UserSettingsService.GetCurrentSettings();
            if (settings is null)
                return;

            if (string.Equals(settings.LastUsedMuliMaxPortId, portId, StringComparison.OrdinalIgnoreCase))
                return;

            settings.LastUsedMuliMaxPortId = portId;
            await UserSettingsService.SaveAsync(settings);
        }
        catch (Exception ex)
        {
            _ = ex;
        }
    }

    /// <summary>
    /// The caller must hold _stateLock. It replaces a missing or cancelled token source, makes sure
    /// the queue loop runs, and starts the connect loop only when none is running.
    /// </summary>
    private void EnsureBackgroundLoop_NoLock()
    {
        // A cancelled source cannot be used again, and the new loops need a live token.
        if (_ctsBackground is null || _ctsBackground.IsCancellationRequested)
        {
            _ctsBackground?.Dispose();
            _ctsBackground = new CancellationTokenSource();
        }

        EnsureRequestQueue_NoLock();

        if (_backgroundTask is not null && !_backgroundTask.IsCompleted)
            return;

        _backgroundTask = RunBackgroundConnectLoopAsync(_ctsBackground!.Token);
    }

    /// <summary>
    /// SingleReader because only RunRequestQueueAsync reads; many writers because any thread may
    /// enqueue. With AllowSynchronousContinuations off, awaiting code does not run inline inside
    /// channel calls.
    /// </summary>
    private void EnsureRequestQueue_NoLock()
    {
        if (_requestQueue is null || _requestQueue.Reader.Completion.IsCompleted)
        {
            _requestQueue = Channel.CreateBounded<QueuedHardwareRequest>(new BoundedChannelOptions(CommandQueueCapacity)
            {
                SingleReader = true,
                SingleWriter = false,
                FullMode = BoundedChannelFullMode.Wait,
                AllowSynchronousContinuations = false,
            });
        }

        // A queue loop that has ended is started again on the current channel and background
        // token.
        if (_queueTask is null || _queueTask.IsCompleted)
            _queueTask = RunRequestQueueAsync(_requestQueue, _ctsBackground!.Token);
    }

    /// <summary>
    /// Runs until the background token is cancelled. Each pass does one thing: create a missing
    /// transport, connect a disconnected one, or check the health of a connected one. An unexpected
    /// error waits five seconds, then the loop continues.
    /// </summary>
    private async Task RunBackgroundConnectLoopAsync(CancellationToken ct)
    {
        var failedHealthChecks = 0;

        while (!ct.IsCancellationRequested)
        {
            try
            {
                var service = _transport;
                if (service is null)
                {
                    service = await EnsureTransportForBackgroundAsync(ct);
                    // Once a transport is obtained, the loop goes straight back to connect it. If
                    // none could be made because no dispatcher is known, it waits 3 s.
                    if (service is not null)
                        continue;
                    await Task.Delay(DisconnectedConnectDelay, ct);
                    continue;
                }

                if (!service.IsConnected)
                {
                    failedHealthChecks = 0;
                    // Called directly, not queued; _connectLock keeps it from overlapping a queued
                    // connect. If it throws, the catch below waits 5 s.
                    await ConnectOnceInternalAsync(service, null, ct);
                    await Task.Delay(service.IsConnected ? ConnectedHealthInterval : DisconnectedConnectDelay, ct);
                    continue;
                }

                // A temperature read through the queue serves as the health check. A recent sample
                // from any caller counts as a pass without a device call.
                if (await SampleTemperatureForHealthAsync(ct))
                {
                    failedHealthChecks = 0;
                    await Task.Delay(BackgroundTemperatureSampleInterval, ct);
                    continue;
                }

                failedHealthChecks++;
                // Example: a check fails (count 1), and 3 s later another fails (count 2). That
                // queues a disconnect; the next pass sees IsConnected false and connects again.
                if (failedHealthChecks >= HealthFailuresBeforeReconnect)
                {
                    failedHealthChecks = 0;
                    await ForceReconnectAsync(ct);
                }

                await Task.Delay(FailedHealthRetryInterval, ct);
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                break;
            }
            catch (Exception ex)
            {
                _ = ex;
                try
                {
                    await Task.Delay(TimeSpan.FromSeconds(5), ct);
                }
                catch (OperationCanceledException) when (ct.IsCancellationRequested)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Builds a transport when there is none, as after a failed replacement. It returns null while
    /// no DispatcherQueue is known.
    /// </summary>
    private async Task<IMultiMaxDeviceTransport?> EnsureTransportForBackgroundAsync(CancellationToken ct)
    {
        await _stateLock.WaitAsync(ct);
        try
        {
            if (_transport is null && _dispatcherQueue is not null)
                _transport = _transportFactory(_dispatcherQueue);
            return _transport;
        }
        finally
        {
            _stateLock.Release();
        }
    }

    /// <summary>
    /// True for a recent sample or a successful read, false for any other failure. Cancellation of
    /// the background token propagates so the loop can end.
    /// </summary>
    private async Task<bool> SampleTemperatureForHealthAsync(CancellationToken ct)
    {
        if (HasRecentTemperatureSample(BackgroundTemperatureSampleInterval))
            return true;

        try
        {
            await GetTemperatureAsync(ct);
            return true;
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            throw;
        }
        catch (Exception ex)
        {
            _ = ex;
            return false;
        }
    }

    /// <summary>
    /// Prunes first, so a sample older than five minutes never counts, then compares the age of the
    /// newest sample with maxAge.
    /// </summary>
    private bool HasRecentTemperatureSample(TimeSpan maxAge)
    {
        lock (_temperatureHistorySync)
        {
            var now = DateTimeOffset.UtcNow;
            PruneTemperatureHistory_NoLock(now);
            return _temperatureHistory.Count > 0 && now - _temperatureHistory.Last().RecordedAt < maxAge;
        }
    }

    /// <summary>
    /// Each pass queues one byte read, gives non-empty data to the callback, counts empty responses
    /// and paces the next read. The callback is awaited, so reads never get ahead of processing.
    /// Callback errors are dropped and the loop goes on.
    /// </summary>
    private async Task RunContinuousBytesAsync<TContext>(
        MultiMaxCommand command,
        object[] attributes,
        Func<TContext> captureRequestContext,
        Func<byte[], TContext, CancellationToken, Task> onResponseAsync,
        float cooldown,
        CancellationTokenSource continuousCts)
    {
        var ct = continuousCts.Token;
        var emptyResponses = 0;
        try
        {
            // Yields so the caller's locked block returns before the first read; the loop then
            // runs as a continuation.
            await Task.Yield();
            while (!ct.IsCancellationRequested)
            {
                var response = await GetBytesWithContextAsync(ct, command, attributes, captureRequestContext);
                var bytes = response.Bytes;
                // An empty array stands for no connection, a failure or a timeout, because the
                // read uses fallback mode.
                if (bytes is not null && bytes.Length > 0)
                {
                    emptyResponses = 0;
                    try
                    {
                        // WaitAsync lets cancellation end the wait even if the callback ignores
                        // its token.
                        await onResponseAsync(bytes, response.Context, ct).WaitAsync(ct);
                    }
                    catch (OperationCanceledException) when (ct.IsCancellationRequested)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        _ = ex;
                    }
                }
                else if (++emptyResponses >= ContinuousEmptyResponsesBeforeReconnect)
                {
                    emptyResponses = 0;
                    NotifyHardwareError(Strings.multimax_hardware_no_waveform_reconnecting);
                    await ForceReconnectAsync(ct);
                }

                // cooldown is in seconds, so 0.25f waits 250 ms, and it applies after empty reads
                // too. Each read is a separate queue item, so other requests can run between
                // reads.
                if (cooldown > 0)
                    await Task.Delay(TimeSpan.FromSeconds(cooldown), ct);
                else if (emptyResponses > 0)
                    await Task.Delay(EmptyContinuousResponseDelay, ct);
                else
                    await Task.Yield();
            }
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            // Normal stop path for continuous reads.
        }
        catch (Exception ex)
        {
            _ = ex;
        }
        finally
        {
            lock (_continuousSync)
            {
                // Only the loop that still owns the fields clears them; a replacement loop has
                // already put in its own token source.
                if (ReferenceEquals(_continuousCts, continuousCts))
                {
                    _continuousCts = null;
                    _continuousTask = null;
                }
            }
            // The loop owns its token source and disposes it. Other methods dispose it only when
            // no loop was attached.
            continuousCts.Dispose();
        }
    }

    /// <summary>
    /// captureRequestContext runs on the queue loop just before the device read, not when the
    /// request is queued. If it throws, fallback mode gives empty bytes and a default context.
    /// </summary>
    private Task<ContinuousBytesResponse<TContext>> GetBytesWithContextAsync<TContext>(
        CancellationToken ct,
        MultiMaxCommand command,
        object[] attributes,
        Func<TContext> captureRequestContext)
    {
        return EnqueueAsync<ContinuousBytesResponse<TContext>>(
            async service =>
            {
                var context = captureRequestContext();
                var bytes = await service.GetBytesAsync(command, attributes ?? Array.Empty<object>());
                return new ContinuousBytesResponse<TContext>(bytes, context);
            },
            new ContinuousBytesResponse<TContext>(Array.Empty<byte>(), default!),
            requiresConnection: true,
            returnFallbackOnFailure: true,
            DescribeCommand("read", command, attributes),
            ct);
    }

    /// <summary>
    /// Retries every exception except cancellation. After the last attempt it throws
    /// InvalidOperationException with the last error as the inner exception. The eight-second
    /// execution limit covers all attempts together.
    /// </summary>
    private static async Task<T?> GetWithRetryAsync<T>(Func<Task<T?>> readAsync)
    {
        Exception? lastException = null;
        for (var attempt = 1; attempt <= ReadRetryCount; attempt++)
        {
            try
            {
                return await readAsync();
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                lastException = ex;
                if (attempt < ReadRetryCount)
                    await Task.Delay(ReadRetryDelay);
            }
        }

        throw new InvalidOperationException(Strings.multimax_hardware_read_failed_after_retries, lastException);
    }

    /// <summary>
    /// Also retries when the service answers with too few entries or blank ones, not only on
    /// exceptions. Example: 3 commands answered three times with 2 entries throws with the counts 2
    /// and 3.
    /// </summary>
    private static async Task<string[]> GetMultipleWithRetryAsync(IMultiMaxDeviceTransport service, CommandArgument[] commands)
    {
        if (commands is null || commands.Length == 0)
            return Array.Empty<string>();

        string[]? responses = null;
        Exception? lastException = null;
        for (var attempt = 1; attempt <= ReadRetryCount; attempt++)
        {
            try
            {
                responses = await service.GetMultipleAsync(commands);
                if (HasCompleteResponses(responses, commands.Length))
                    return responses!;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                lastException = ex;
            }

            if (attempt < ReadRetryCount)
                await Task.Delay(ReadRetryDelay);
        }

        throw new InvalidOperationException(
            string.Format(Strings.multimax_hardware_incomplete_response_set_x_y, responses?.Length ?? 0, commands.Length),
            lastException);
    }

    /// <summary>
    /// Checks only the first expectedCount entries; extra entries are ignored.
    /// </summary>
    private static bool HasCompleteResponses(string[]? responses, int expectedCount)
    {
        if (responses is null || responses.Length < expectedCount)
            return false;

        for (var i = 0; i < expectedCount; i++)
        {
            if (string.IsNullOrWhiteSpace(responses[i]))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Stores only Temp results. Other commands and values that cannot be converted are ignored.
    /// </summary>
    private void RecordTemperatureSample(MultiMaxCommand command, object? value)
    {
        if (command != MultiMaxCommand.Temp || !TryResolveTemperatureValue(value, out var temperature))
            return;

        RecordTemperatureSample(temperature);
    }

    /// <summary>
    /// Pairs commands and responses by index, up to the shorter of the two lengths.
    /// </summary>
    private void RecordTemperatureSamples(CommandArgument[] commands, string[] responses)
    {
        if (commands is null || responses is null)
            return;

        var count = Math.Min(commands.Length, responses.Length);
        for (var i = 0; i < count; i++)
        {
            if (commands[i].Command != MultiMaxCommand.Temp)
                continue;

            if (!TryResolveTemperatureValue(responses[i], out var temperature))
                continue;

            RecordTemperatureSample(temperature);
        }
    }

    /// <summary>
    /// Rejects NaN and infinity. A value within 0.0001 of zero is skipped while the history is
    /// empty but accepted once samples exist. Samples less than 1 s after the newest stored one are
    /// dropped.
    /// </summary>
    private void RecordTemperatureSample(double temperature)
    {
        if (double.IsNaN(temperature) || double.IsInfinity(temperature))
            return;

        var now = DateTimeOffset.UtcNow;
        lock (_temperatureHistorySync)
        {
            PruneTemperatureHistory_NoLock(now);
            if (_temperatureHistory.Count == 0 && Math.Abs(temperature) < 0.0001d)
                return;

            if (_temperatureHistory.Count > 0 && now - _temperatureHistory.Last().RecordedAt < LiveTemperatureSampleInterval)
                return;

            _temperatureHistory.Enqueue(new MultiMaxTemperatureSample(now, temperature));
            PruneTemperatureHistory_NoLock(now);
        }
    }

    /// <summary>
    /// The caller must hold _temperatureHistorySync. It removes entries from the front while they
    /// are older than five minutes, which relies on samples being stored in time order.
    /// </summary>
    private void PruneTemperatureHistory_NoLock(DateTimeOffset now)
    {
        while (_temperatureHistory.Count > 0 && now - _temperatureHistory.Peek().RecordedAt > TemperatureHistoryWindow)
            _temperatureHistory.Dequeue();
    }

    private static bool TryResolveTemperatureValue(object? value, out double temperature)
    {
        switch (value)
        {
            case double d:
                temperature = d;
                return true;
            case float f:
                temperature = f;
                return true;
            case string s:
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out temperature) ||
                    double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out temperature))
                {
                    return true;
                }
                try
                {
                    temperature = ((IConvertible)s).ToDouble(CultureInfo.InvariantCulture);
                    return true;
                }
                catch
                {
                }
                break;
            case IConvertible convertible:
                try
                {
                    temperature = convertible.ToDouble(CultureInfo.InvariantCulture);
                    return true;
                }
                catch
                {
                }
                break;
        }

        temperature = 0d;
        return false;
    }

    /// <summary>
    /// Every device call goes through here. It makes sure the host and loops run, takes the current
    /// channel under _stateLock, wraps the operation in a request, writes it, and awaits the task
    /// that the queue loop completes. The caller's token cancels both the wait for queue space and
    /// the pending request.
    /// </summary>
    private async Task<T> EnqueueAsync<T>(
        Func<IMultiMaxDeviceTransport, Task<T>> operation,
        T disconnectedResult,
        bool requiresConnection,
        bool returnFallbackOnFailure,
        string failureDescription,
        CancellationToken ct)
    {
        if (operation is null)
            throw new ArgumentNullException(nameof(operation));

        // Creates the transport and the dispatcher binding on first use; it throws if no
        // DispatcherQueue can be found.
        _ = await GetOrStartAsync();
        await _stateLock.WaitAsync(ct);
        Channel<QueuedHardwareRequest>? queue;
        try
        {
            EnsureBackgroundLoop_NoLock();
            queue = _requestQueue;
        }
        finally
        {
            _stateLock.Release();
        }

        var request = new QueuedHardwareRequest<T>(
            operation,
            disconnectedResult,
            requiresConnection,
            returnFallbackOnFailure,
            failureDescription,
            ct);
        // Cancels the request's task even while it waits in the queue or runs; the queue loop
        // later sees the token and skips or leaves the request. Disposed when the method returns.
        using var registration = ct.Register(() => request.Cancel());

        try
        {
            // Waits here while the queue is full. Cancellation during that wait and a closed
            // channel both complete the request, so the await below returns at once.
            await queue!.Writer.WriteAsync(request, ct);
        }
        catch (OperationCanceledException)
        {
            request.Cancel();
        }
        catch (ChannelClosedException ex)
        {
            request.Fail(ex);
        }

        return await request.Task;
    }

    /// <summary>
    /// The single consumer: it takes the requests in order and awaits each one fully before the
    /// next. On exit, by stop or by error, it cancels the requests still queued so no caller waits
    /// forever.
    /// </summary>
    private async Task RunRequestQueueAsync(Channel<QueuedHardwareRequest> queue, CancellationToken ct)
    {
        try
        {
            while (await queue.Reader.WaitToReadAsync(ct))
            {
                while (queue.Reader.TryRead(out var request))
                {
                    await ExecuteQueuedRequestAsync(request, ct);
                }
            }
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
        }
        catch (Exception ex)
        {
            _ = ex;
        }
        finally
        {
            while (queue.Reader.TryRead(out var request))
                request.Cancel();
        }
    }

    /// <summary>
    /// Skips requests that are already cancelled and completes a request as disconnected when there
    /// is no transport. For a request that needs a connection it connects first, which may wait on
    /// _connectLock. It then runs the operation under an eight-second timeout linked to the host
    /// and request tokens.
    /// </summary>
    private async Task ExecuteQueuedRequestAsync(QueuedHardwareRequest request, CancellationToken hostToken)
    {
        IMultiMaxDeviceTransport? service = null;
        Task? executeTask = null;
        if (request.CancellationToken.IsCancellationRequested)
        {
            request.Cancel();
            return;
        }

        try
        {
            service = _transport;
            if (service is null)
            {
                NotifyHardwareError(Strings.multimax_hardware_not_connected);
                request.CompleteDisconnected();
                return;
            }

            if (request.RequiresConnection)
            {
                // Uses the host token, so one caller's cancellation does not stop a shared connect
                // attempt. A connect exception goes to the general catch below and counts as a
                // failure.
                var connectedPortId = await ConnectOnceInternalAsync(service, null, hostToken);
                if (string.IsNullOrWhiteSpace(connectedPortId))
                {
                    NotifyHardwareError(Strings.multimax_hardware_not_connected);
                    request.CompleteDisconnected();
                    return;
                }
            }

            using var executionCts = CancellationTokenSource.CreateLinkedTokenSource(hostToken, request.CancellationToken);
            executeTask = request.ExecuteAsync(service);
            // A timeout raises TimeoutException and is handled as a failure; the caller's
            // cancellation is handled as a cancel. The operation itself keeps running in both
            // cases.
            await executeTask.WaitAsync(CommandExecutionTimeout, executionCts.Token);
            // Any success resets the failure count, including requests that need no connection.
            Interlocked.Exchange(ref _consecutiveCommandFailures, 0);
        }
        catch (OperationCanceledException) when (hostToken.IsCancellationRequested || request.CancellationToken.IsCancellationRequested)
        {
            request.Cancel();
        }
        catch (Exception ex)
        {
            // GetBaseException gives the innermost exception, so the toast shows the underlying
            // error rather than the retry wrapper.
            var detail = ex.GetBaseException()?.Message ?? ex.Message;
            var message = string.IsNullOrWhiteSpace(request.FailureDescription)
                ? detail
                : request.FailureDescription + ": " + detail;
            NotifyHardwareError(string.Format(Strings.multimax_hardware_command_failed_x, message));
            if (request.RequiresConnection)
            {
                // Example: two connected requests in a row fail, one by timeout and one by a read
                // error. The count reaches 2, is reset, and the transport is disconnected; the
                // next request connects again.
                var failures = Interlocked.Increment(ref _consecutiveCommandFailures);
                if (failures >= ConsecutiveCommandFailuresBeforeDisconnect)
                {
                    Interlocked.Exchange(ref _consecutiveCommandFailures, 0);
                    await DisconnectTransportAfterFailureAsync(service);
                }
            }

            // A request with fallback still causes a toast but resolves with its fallback value.
            request.Fail(ex);
        }
        finally
        {
            // The caller already has its outcome; the queue still waits for the device operation
            // to end so the next command does not overlap it on the serial link.
            await IgnoreStopExceptionAsync(executeTask?.WaitAsync(hostToken));
        }
    }

    /// <summary>
    /// Ignores disconnect errors so the failure path can go on to complete the request.
    /// </summary>
    private async Task DisconnectTransportAfterFailureAsync(IMultiMaxDeviceTransport? service)
    {
        try
        {
            await DisconnectTransportAsync(service, CancellationToken.None);
        }
        catch (Exception ex)
        {
            _ = ex;
        }
    }

    /// <summary>
    /// Stops any continuous read on the transport, then disconnects with a three-second limit. If
    /// the disconnect fails or times out, it shows a toast and puts in a fresh transport. The state
    /// ends as Disconnected in every case; only the caller's cancellation propagates.
    /// </summary>
    private async Task DisconnectTransportAsync(IMultiMaxDeviceTransport? service, CancellationToken ct)
    {
        if (service is null)
            return;

        try
        {
            service.StopContinuous();
        }
        catch
        {
        }

        try
        {
            await service.DisconnectAsync().WaitAsync(DisconnectTimeout, ct);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            throw;
        }
        catch (Exception ex)
        {
            _ = ex;
            NotifyHardwareError(Strings.multimax_hardware_disconnect_failed);
            ReplaceTransportAfterFailedDisconnect(service);
        }
        finally
        {
            SetConnectionState(MultiMaxConnectionState.Disconnected);
        }
    }

    /// <summary>
    /// Replaces the transport only if it is still the current one and a dispatcher is known. If the
    /// factory throws, no transport is left, and the background loop creates one later.
    /// </summary>
    private void ReplaceTransportAfterFailedDisconnect(IMultiMaxDeviceTransport failedTransport)
    {
        if (!ReferenceEquals(_transport, failedTransport) || _dispatcherQueue is null)
            return;

        try
        {
            _transport = _transportFactory(_dispatcherQueue);
        }
        catch (Exception ex)
        {
            _ = ex;
            _transport = null;
        }
    }

    /// <summary>
    /// Reads the port before locking, updates the state under _statusSync and ignores a repeat of
    /// the same state. It then calls a copy of the subscribers outside the lock, so handlers may
    /// subscribe or unsubscribe while being notified. Handlers run on the calling thread and their
    /// exceptions are ignored.
    /// </summary>
    private void SetConnectionState(MultiMaxConnectionState state)
    {
        Action<MultiMaxConnectionState, string?>[] subscribers;
        string? connectedPortId = ConnectedPortId;
        lock (_statusSync)
        {
            if (_connectionState == state)
                return;

            _connectionState = state;
            subscribers = new Action<MultiMaxConnectionState, string?>[_statusSubscribers.Count];
            _statusSubscribers.Values.CopyTo(subscribers, 0);
        }

        foreach (var subscriber in subscribers)
        {
            try
            {
                subscriber(state, connectedPortId);
            }
            catch (Exception ex)
            {
                _ = ex;
            }
        }
    }

    /// <summary>
    /// Uses the same last-message record as error toasts, so a text equal to the last toast within
    /// eight seconds is skipped. Nothing is shown before a DispatcherQueue exists.
    /// </summary>
    private void NotifyHardwareSuccess(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            return;

        var dispatcherQueue = _dispatcherQueue;
        if (dispatcherQueue is null)
            return;

        var now = DateTimeOffset.UtcNow;
        lock (_toastSync)
        {
            if (string.Equals(_lastErrorToastMessage, message, StringComparison.Ordinal) &&
                now - _lastErrorToastAt < ErrorToastMinimumInterval)
            {
                return;
            }

            _lastErrorToastMessage = message;
            _lastErrorToastAt = now;
        }

        // Posts the toast to the dispatcher thread; a false result from TryEnqueue is ignored.
        _ = dispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                AppControl.SetToast(HardwareToastTitle, message, InfoBarSeverity.Success);
            }
            catch
            {
            }
        });
    }

    /// <summary>
    /// Limits by text: the same error within eight seconds is dropped, and a different text is
    /// always shown and becomes the new reference. Example: "A" at 0 s is shown, "A" at 5 s is
    /// dropped, "B" at 6 s is shown, and "A" at 7 s is shown.
    /// </summary>
    private void NotifyHardwareError(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            return;

        var dispatcherQueue = _dispatcherQueue;
        if (dispatcherQueue is null)
            return;

        var now = DateTimeOffset.UtcNow;
        lock (_toastSync)
        {
            if (string.Equals(_lastErrorToastMessage, message, StringComparison.Ordinal) &&
                now - _lastErrorToastAt < ErrorToastMinimumInterval)
            {
                return;
            }

            _lastErrorToastMessage = message;
            _lastErrorToastAt = now;
        }

        _ = dispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                AppControl.SetToast(HardwareToastTitle, message, InfoBarSeverity.Error);
            }
            catch
            {
            }
        });
    }

    /// <summary>
    /// Builds the text used in failure toasts. Null attributes are skipped and the rest joined with
    /// ", ". Example: ("set", Bolt, 1, null, 2) gives "set Bolt 1, 2".
    /// </summary>
    private static string DescribeCommand(string action, MultiMaxCommand command, params object[] attributes)
    {
        var attributeText = attributes is null || attributes.Length == 0
            ? string.Empty
            : " " + string.Join(", ", attributes.Where(attribute => attribute is not null));
        return $"{action} {command}{attributeText}";
    }

    /// <summary>
    /// Awaits a task only so it completes, dropping cancellation and every other exception. A null
    /// task does nothing.
    /// </summary>
    private static async Task IgnoreStopExceptionAsync(Task? task)
    {
        if (task is null)
            return;

        try
        {
            await task;
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            _ = ex;
        }
    }

    /// <summary>
    /// Pairs a byte read with the context captured just before it.
    /// </summary>
    private readonly record struct ContinuousBytesResponse<TContext>(byte[]? Bytes, TContext Context);

    /// <summary>
    /// A non-generic base, so one channel can hold requests of any result type. The queue loop uses
    /// only these members.
    /// </summary>
    private abstract class QueuedHardwareRequest
    {
        protected QueuedHardwareRequest(bool requiresConnection, string failureDescription, CancellationToken cancellationToken)
        {
            RequiresConnection = requiresConnection;
            FailureDescription = failureDescription;
            CancellationToken = cancellationToken;
        }

        public bool RequiresConnection { get; }
        public string FailureDescription { get; }
        public CancellationToken CancellationToken { get; }

        public abstract void CompleteDisconnected();
        public abstract void Cancel();
        public abstract void Fail(Exception ex);
        public abstract Task ExecuteAsync(IMultiMaxDeviceTransport service);
    }

    /// <summary>
    /// Each request completes once: the first result, cancel, failure or disconnect wins, because
    /// later TrySet calls are ignored. With returnFallbackOnFailure, failures and disconnects
    /// resolve with disconnectedResult; cancellation always cancels.
    /// </summary>
    private sealed class QueuedHardwareRequest<T>(
        Func<IMultiMaxDeviceTransport, Task<T>> operation,
        T? disconnectedResult,
        bool requiresConnection,
        bool returnFallbackOnFailure,
        string failureDescription,
        CancellationToken cancellationToken)
        : QueuedHardwareRequest(requiresConnection, failureDescription, cancellationToken)
    {
        /// <summary>
        /// Asynchronous continuations keep the caller's code from running on the queue loop when
        /// the result is set.
        /// </summary>
        private readonly TaskCompletionSource<T> _completion = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public Task<T> Task => _completion.Task;

        public override void CompleteDisconnected()
        {
            if (returnFallbackOnFailure)
                _completion.TrySetResult(disconnectedResult!);
            else
                _completion.TrySetException(new InvalidOperationException(Strings.multimax_hardware_not_connected));
        }

        /// <summary>
        /// Uses the request's token when it has one, so the caller's OperationCanceledException
        /// carries that token.
        /// </summary>
        public override void Cancel()
        {
            if (CancellationToken.CanBeCanceled)
                _completion.TrySetCanceled(CancellationToken);
            else
                _completion.TrySetCanceled();
        }

        public override void Fail(Exception ex)
        {
            if (returnFallbackOnFailure)
                _completion.TrySetResult(disconnectedResult!);
            else
                _completion.TrySetException(ex);
        }

        /// <summary>
        /// Exceptions from the operation pass up to ExecuteQueuedRequestAsync, which decides
        /// between failing and falling back.
        /// </summary>
        public override async Task ExecuteAsync(IMultiMaxDeviceTransport service)
        {
            if (CancellationToken.IsCancellationRequested)
            {
                Cancel();
                return;
            }

            var result = await operation(service);
            _completion.TrySetResult(result);
        }
    }

    /// <summary>
    /// Thin adapter that forwards each call to a MultiMaxService.
    /// </summary>
    private sealed class MultiMaxDeviceTransport(MultiMaxService service) : IMultiMaxDeviceTransport
    {
        private readonly MultiMaxService _service = service ?? throw new ArgumentNullException(nameof(service));

        public bool IsConnected => _service.IsConnected;
        public string? ConnectedPortId => _service.ConnectedPortId;

        public async Task<string?> ConnectAsync(string? preferredPortId, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // Checks for cancellation first, and through WaitAsync stops waiting when cancelled,
            // even if the service ignores the token.
            return await _service.ConnectAsync(preferredPortId, ct).WaitAsync(ct);
        }

        public Task DisconnectAsync()
        {
            return _service.DisconnectAsync();
        }

        public void StopContinuous()
        {
            _service.StopContinuous();
        }

        public Task<T?> GetAsync<T>(MultiMaxCommand command, params object[] attributes)
        {
            return _service.GetAsync<T>(command, attributes);
        }

        public Task<T?> GetAsync<T>(MultiMaxCommand command, object attribute, params KeyValuePair<string, T>[] replacementValues)
        {
            return _service.GetAsync(command, attribute, replacementValues);
        }

        public Task<string[]> GetMultipleAsync(params CommandArgument[] commands)
        {
            return _service.GetMultipleAsync(commands);
        }

        public Task<string> SetAsync(MultiMaxCommand command, params object[] attributes)
        {
            return _service.SetAsync(command, attributes);
        }

        public Task SetMultipleAsync(params CommandArgument[] commands)
        {
            return _service.SetMultipleAsync(commands);
        }

        public Task<byte[]> GetBytesAsync(MultiMaxCommand command, params object[] attributes)
        {
            return _service.GetBytesAsync(command, attributes);
        }

        /// <summary>
        /// Reads the model id through the service's TryGetAsync, using the command string built
        /// from ModelId with no attributes.
        /// </summary>
        public Task<int> TryGetModelIdAsync()
        {
            return _service.TryGetAsync<int>(MultiMaxCommand.ModelId.GetCommandString(Array.Empty<object>()));
        }
    }

    /// <summary>
    /// Interlocked.Exchange makes the removal run at most once, even for repeated or concurrent
    /// Dispose calls.
    /// </summary>
    private sealed class DisposableSubscription(Action dispose) : IDisposable
    {
        private Action? _dispose = dispose;

        public void Dispose()
        {
            Interlocked.Exchange(ref _dispose, null)?.Invoke();
        }
    }
}
