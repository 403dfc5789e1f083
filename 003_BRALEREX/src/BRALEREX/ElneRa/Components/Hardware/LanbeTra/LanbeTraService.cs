/*
 * Polls a LanbeTraMiniReader on a background task and turns its results into events. Start runs
 * ScanLoopAsync on the thread pool. The loop connects with exponential backoff and raises
 * ConnectionStatusChanged after each connect attempt. Once connected, it polls ReadTag every 10 ms
 * and raises TagScanned once each time a tag arrives. Tag events go through the
 * SynchronizationContext captured in the constructor when there is one. Stop cancels the token,
 * and the loop then disconnects and reports false; Dispose also waits for that loop before
 * disposing the reader.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Components.Hardware.LanbeTra
{
    public class LanbeTraService : IDisposable, global::Hardware.LanbeTra.ILanbeTraService
    {
        // ---- reader + config ----
        private readonly LanbeTraMiniReader _reader = new LanbeTraMiniReader();

        // Delay between scan iterations.
        private readonly TimeSpan _scanInterval = TimeSpan.FromMilliseconds(10);

        // Delay after successfully reading a tag (don't rescan immediately while the user removes it)
        private readonly TimeSpan _successScanDelay = TimeSpan.FromMilliseconds(2500);

        /// <summary>
        /// Set to true by every empty read and cleared when a tag is reported, so a tag left on the
        /// reader is reported once rather than on every poll, even after the 2500 ms pause.
        /// </summary>
        private bool _hasMovedAwaySinceLastScan = true;

        // scanning control
        private CancellationTokenSource _cts;
        private Task _scanTask;
        private readonly SynchronizationContext _uiContext;
        /// <summary>
        /// Set by Stop and cleared by Start, so Start can launch a new loop while a cancelled one
        /// is still winding down.
        /// </summary>
        private bool _isStopping;

        // reconnect/backoff config
        private int _connectRetryCount;
        private readonly TimeSpan _initialRetryDelay = TimeSpan.FromMilliseconds(200);
        private readonly TimeSpan _maxRetryDelay = TimeSpan.FromSeconds(5);

        public LanbeTraService()
        {
            // Captured on the constructing thread; if that thread has no context this is null, and
            // TagScanned is raised on the scan thread.
            _uiContext = SynchronizationContext.Current;
        }

        public event Action<string> TagScanned;
        public event Action<bool> ConnectionStatusChanged;

        public bool IsConnected => _reader.IsConnected;

        public void Start()
        {
            try
            {
                // A live loop that has not been stopped is kept, so repeated Start calls do not
                // create a second loop.
                if (_scanTask != null && !_scanTask.IsCompleted && !_isStopping)
                    return;

                // A cancelled loop that is still running is awaited by the new one first, so two
                // loops never drive the reader at the same time.
                Task previousTask = (_scanTask != null && !_scanTask.IsCompleted) ? _scanTask : null;

                _cts = new CancellationTokenSource();
                _isStopping = false;

                var token = _cts.Token;
                _scanTask = Task.Run(async () =>
                {
                    // Wait for previous scan iteration to complete (if still running)
                    if (previousTask != null)
                    {
                        try { await previousTask.ConfigureAwait(false); } catch { /* swallow */ }
                    }

                    await ScanLoopAsync(token).ConfigureAwait(false);
                });
            }
            catch { /* swallow */ }
        }

        public void Stop()
        {
            try
            {
                if (_cts == null)
                    return;

                _isStopping = true;
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }
            catch { }
        }

        /// <summary>
        /// Main loop with exponential-backoff connection behavior.
        /// Posts tag notifications to the UI context when one is available.
        /// </summary>
        private async Task ScanLoopAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // The _isStopping check stops reconnect attempts as soon as Stop is called,
                    // even before the loop sees the cancelled token.
                    if (!_reader.IsConnected && !_isStopping)
                    {
                        bool connected = false;
                        try { connected = _reader.Connect(); }
                        catch { connected = false; }

                        // notify listeners about current connection state
                        try { ConnectionStatusChanged?.Invoke(connected); } catch { }

                        if (!connected)
                        {
                            // compute exponential backoff delay
                            _connectRetryCount++;
                            // Retries 1 to 5 wait 200, 400, 800, 1600 and 3200 ms; from the 6th
                            // retry on, 6400 ms or more is capped to 5000 ms.
                            var delayMs = Math.Min(
                                _initialRetryDelay.TotalMilliseconds * Math.Pow(2, _connectRetryCount - 1),
                                _maxRetryDelay.TotalMilliseconds);

                            var wait = TimeSpan.FromMilliseconds(delayMs);

                            try
                            {
                                await Task.Delay(wait, token).ConfigureAwait(false);
                            }
                            catch (TaskCanceledException)
                            {
                                // A cancel during the backoff leaves the loop and goes straight to
                                // the cleanup below.
                                break;
                            }

                            // don't attempt scans while reconnecting
                            continue;
                        }
                        else
                        {
                            _connectRetryCount = 0;
                        }
                    }

                    if (_reader.IsConnected)
                    {
                        string tag = null;
                        // ReadTag also returns null after it has disconnected itself on an error;
                        // IsConnected is then false, and the next pass reconnects.
                        try { tag = _reader.ReadTag(); }
                        catch { tag = null; }

                        if (string.IsNullOrEmpty(tag))
                        {
                            _hasMovedAwaySinceLastScan = true;
                        }
                        else if (_hasMovedAwaySinceLastScan)
                        {
                            _hasMovedAwaySinceLastScan = false;

                            if (_uiContext != null)
                            {
                                try
                                {
                                    // Post does not block; the handler receives this pass's tag
                                    // through the captured local.
                                    _uiContext.Post(_ =>
                                    {
                                        try { TagScanned?.Invoke(tag); } catch { }
                                    }, null);
                                }
                                catch { }
                            }
                            else
                            {
                                try { TagScanned?.Invoke(tag); } catch { }
                            }

                            // A cancel here throws into the outer catch, which disconnects; the
                            // pause below then sees the cancelled token and breaks.
                            await Task.Delay(_successScanDelay, token);
                        }

                    }
                }
                catch
                {
                    // Any other exception counts as a lost connection; Disconnect clears
                    // IsConnected, so the next pass reconnects.
                    try { ConnectionStatusChanged?.Invoke(false); } catch { }

                    // attempt safe disconnect
                    try { _reader?.Disconnect(); } catch { }
                }

                try
                {
                    await Task.Delay(_scanInterval, token).ConfigureAwait(false);
                }
                catch (TaskCanceledException) { break; }
                catch { break; }
            }

            // cleanup
            try { _reader?.Disconnect(); } catch { }
            // Listeners get a final false however the loop ends.
            try { ConnectionStatusChanged?.Invoke(false); } catch { }
        }



        public void Dispose()
        {
            try { Stop(); } catch { }
            // Blocks until the loop has run its cleanup, so the reader is disposed only after the
            // loop's last Disconnect.
            try { _scanTask?.Wait(); } catch { }
            try { _reader.Dispose(); } catch { }
        }

        public void AttachWindowHandle(IntPtr hwnd)
        {

        }
    }
}
