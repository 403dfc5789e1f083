/*
 * Keeps one shared MultiMaxService for the process and runs a background loop that reconnects it
 * quietly. The loop retries every 3 seconds while disconnected, checks every 10 seconds while
 * connected, and waits 5 seconds after any failure. Callers and the loop all connect through
 * ConnectOnceInternalAsync, which allows one attempt at a time. The last port given or connected
 * is remembered and passed to the next attempt. StopAsync clears the shared state under
 * _stateLock, then waits for the loop before disconnecting the old service.
 */
using Microsoft.UI.Dispatching;
using BRALEREX.ElneRa.Hardware;
using System;
using System.Threading;
using System.Threading.Tasks;

public static class MultiMaxSerialHost
{
    /// <summary>
    /// _stateLock guards creating and clearing the shared fields; _connectLock only serializes
    /// connect attempts, so a slow connect does not block StartAsync or StopAsync.
    /// </summary>
    private static readonly SemaphoreSlim _stateLock = new SemaphoreSlim(1, 1);
    private static readonly SemaphoreSlim _connectLock = new SemaphoreSlim(1, 1);

    private static MultiMaxService? _service;
    private static DispatcherQueue? _dispatcherQueue;

    private static CancellationTokenSource? _ctsBackground;
    private static Task? _backgroundTask;
    private static string? _preferredPortId;

    public static bool IsRunning => _service is not null;
    public static bool IsConnected => _service?.IsConnected == true;
    public static string? ConnectedPortId => _service?.ConnectedPortId;
    public static MultiMaxService? Service => _service;

    public static async Task<MultiMaxService> StartAsync(
        DispatcherQueue dispatcherQueue,
        string? preferredPortId = null)
    {
        if (dispatcherQueue is null)
            throw new ArgumentNullException(nameof(dispatcherQueue));

        await _stateLock.WaitAsync();
        try
        {
            // The first queue stored is kept; a different queue passed later is ignored until
            // StopAsync clears it.
            _dispatcherQueue ??= dispatcherQueue;

            if (!string.IsNullOrWhiteSpace(preferredPortId))
                _preferredPortId = preferredPortId;

            if (_service is null)
                _service = CreateService(_dispatcherQueue);

            // Runs on every start, so a loop that has ended is replaced while a running one is
            // left alone.
            EnsureBackgroundLoop_NoLock();
            return _service;
        }
        finally
        {
            _stateLock.Release();
        }
    }

    public static async Task<MultiMaxService> GetOrStartAsync(
        DispatcherQueue? dispatcherQueue = null,
        string? preferredPortId = null)
    {
        if (!string.IsNullOrWhiteSpace(preferredPortId))
            _preferredPortId = preferredPortId;

        // Reads _service without the lock; callers racing past this still get one service, because
        // StartAsync checks again under the lock.
        if (_service is not null)
            return _service;

        // Off a UI thread GetForCurrentThread can return null, which the check below turns into an
        // error.
        dispatcherQueue ??= _dispatcherQueue ?? DispatcherQueue.GetForCurrentThread();
        if (dispatcherQueue is null)
            throw new InvalidOperationException("Unable to resolve a DispatcherQueue for MultiMax serial host.");

        return await StartAsync(dispatcherQueue, preferredPortId);
    }

    public static async Task<string> EnsureConnectedAsync(
        string? preferredPortId = null,
        CancellationToken ct = default,
        DispatcherQueue? dispatcherQueue = null)
    {
        var service = await GetOrStartAsync(dispatcherQueue, preferredPortId);
        if (service.IsConnected)
            return service.ConnectedPortId!;

        return await ConnectOnceInternalAsync(service, preferredPortId, ct);
    }

    public static async Task<string> ConnectOnceAsync(
        string? preferredPortId = null,
        CancellationToken ct = default,
        DispatcherQueue? dispatcherQueue = null)
    {
        var service = await GetOrStartAsync(dispatcherQueue, preferredPortId);
        return await ConnectOnceInternalAsync(service, preferredPortId, ct);
    }

    public static async Task StopAsync()
    {
        Task? backgroundTask;
        MultiMaxService? serviceToDispose;

        await _stateLock.WaitAsync();
        try
        {
            if (_ctsBackground is not null)
            {
                // The loop is awaited only after the lock is released, so StartAsync callers are
                // not held while it finishes.
                _ctsBackground.Cancel();
                _ctsBackground.Dispose();
                _ctsBackground = null;
            }

            backgroundTask = _backgroundTask;
            _backgroundTask = null;
            serviceToDispose = _service;
            _service = null;
            _dispatcherQueue = null;
            _preferredPortId = null;
        }
        finally
        {
            _stateLock.Release();
        }

        if (backgroundTask is not null)
        {
            try { await backgroundTask; } catch (OperationCanceledException) { }
        }

        if (serviceToDispose is not null)
        {
            // The fields were already cleared, so a concurrent StartAsync builds a new service
            // instead of receiving this one.
            serviceToDispose.StopContinuous();
            await serviceToDispose.DisconnectAsync();
        }
    }

    private static MultiMaxService CreateService(DispatcherQueue dispatcherQueue)
    {
        return new MultiMaxService(dispatcherQueue)
        {
            SuppressConnectionMessages = true
        };
    }

    private static async Task<string> ConnectOnceInternalAsync(
        MultiMaxService service,
        string? preferredPortId,
        CancellationToken ct)
    {
        // A non-blank port replaces the remembered one; the loop passes null and keeps whatever
        // was last set or connected.
        if (!string.IsNullOrWhiteSpace(preferredPortId))
            _preferredPortId = preferredPortId;

        // If already connected, do nothing.
        if (service.IsConnected)
            return service.ConnectedPortId!;

        // Honours ct, so a cancelled caller or loop stops waiting behind a slow connect.
        await _connectLock.WaitAsync(ct);
        try
        {
            ct.ThrowIfCancellationRequested();

            // Re-check after acquiring lock
            if (service.IsConnected)
                return service.ConnectedPortId!;

            // Only a non-blank result updates the remembered port: asking for COM3 but connecting
            // on COM4 makes COM4 the port tried next time.
            var connected = await service.ConnectAsync(_preferredPortId);

            if (!string.IsNullOrWhiteSpace(connected))
                _preferredPortId = connected;

            return connected;
        }
        finally
        {
            _connectLock.Release();
        }
    }

    private static void EnsureBackgroundLoop_NoLock()
    {
        // Callers must hold _stateLock. The old token source is cancelled and disposed before a
        // new loop starts.
        if (_backgroundTask is not null && !_backgroundTask.IsCompleted)
            return;

        _ctsBackground?.Cancel();
        _ctsBackground?.Dispose();

        _ctsBackground = new CancellationTokenSource();
        _backgroundTask = RunBackgroundConnectLoopAsync(_ctsBackground.Token);
    }

    /// <summary>
    /// Runs until cancelled and quietly tries to keep the singleton connected.
    /// Other callers use the same singleton <see cref="MultiMaxService"/> connection.
    /// </summary>
    private static async Task RunBackgroundConnectLoopAsync(CancellationToken ct)
    {
        while (!ct.IsCancellationRequested)
        {
            try
            {
                // After StopAsync this is null, so the pass only waits until cancellation ends the
                // loop.
                var service = _service;
                if (service is not null && !service.IsConnected)
                {
                    _ = await ConnectOnceInternalAsync(service, preferredPortId: null, ct);
                }

                // Cancelling during this delay throws OperationCanceledException, which the filter
                // below turns into a clean exit.
                await Task.Delay(service?.IsConnected == true
                    ? TimeSpan.FromSeconds(10)
                    : TimeSpan.FromSeconds(3), ct);
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                break;
            }
            catch
            {
                // Completely silent: any failure just waits and retries.
                try { await Task.Delay(TimeSpan.FromSeconds(5), ct); }
                catch (OperationCanceledException) when (ct.IsCancellationRequested) { break; }
            }
        }
    }
}
