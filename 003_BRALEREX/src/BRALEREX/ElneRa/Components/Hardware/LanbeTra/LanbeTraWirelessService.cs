/*
 * Runs a background polling loop around a single reader. While the reader is down, the loop
 * reconnects with exponential backoff; while it is up, it polls for a tag about every 10 ms and
 * reports through two events. Events are posted to the SynchronizationContext captured in the
 * constructor, or raised on the loop's thread-pool thread when there was none. A tag is reported
 * once per presentation: after a report the loop waits 2.5 s and ignores further reads until a
 * poll comes back empty. Start launches the loop, Stop cancels it, and Dispose stops it, waits for
 * it and disposes the reader.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;

namespace BRALEREX.ElneRa.Components.Hardware.LanbeTra
{
    /// <summary>
    /// 触须拉伸机读取服务：
    /// - 自动连接 iiD MiniLab 无线版
    /// - 循环读取标签
    /// - 标签离开后再次读到时通过 TagScanned 推送
    /// - SDK 调用失败时自动重连
    /// </summary>
    public sealed class LanbeTraWirelessService : IDisposable
    {
        /// <summary>
        /// Captured once at construction, so events reach the UI thread only when the service is
        /// created on it.
        /// </summary>
        private readonly SynchronizationContext? _uiContext;
        private readonly LanbeTraWirelessMiniReader _reader;

        private CancellationTokenSource? _cts;
        private Task? _scanTask;
        /// <summary>
        /// Set by Stop before cancelling, so an iteration that has already passed the cancellation
        /// check does not begin a new connection attempt.
        /// </summary>
        private bool _isStopping;
        /// <summary>
        /// 读卡器连接状态变化：
        /// true  -> 已连接
        /// false -> 未连接 / 已掉线
        /// </summary>
        public event Action<bool>? ConnectionStatusChanged;

        // 轻量轮询，避免占太多 CPU
        private readonly TimeSpan _scanInterval = TimeSpan.FromMilliseconds(10);
        /// <summary>
        /// Pause after a reported tag before polling resumes.
        /// </summary>
        private readonly TimeSpan _successScanDelay = TimeSpan.FromMilliseconds(2500);
        /// <summary>
        /// Starts true so the first tag after starting is reported; a report clears it and any poll
        /// without a tag sets it again.
        /// </summary>
        private bool _hasMovedAwaySinceLastScan = true;
        // 连接失败时退避重试
        private readonly TimeSpan _initialRetryDelay = TimeSpan.FromMilliseconds(200);
        private readonly TimeSpan _maxRetryDelay = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Count of consecutive failed attempts, which sets the exponent of the backoff delay.
        /// </summary>
        private int _connectRetryCount = 0;
        /// <summary>表号读取完成（UI线程推送）</summary>
        public event Action<string>? TagScanned;

        public LanbeTraWirelessService(LanbeTraWirelessMiniReaderOptions? options = null)
        {
            // 记住启动服务时的 UI 线程上下文，用于跨线程投递事件
            _uiContext = SynchronizationContext.Current;

            _reader = new LanbeTraWirelessMiniReader(options ?? new LanbeTraWirelessMiniReaderOptions());
        }

        public bool IsConnected => _reader.IsConnected;
        /// <summary>当前实际连上的读卡器通道</summary>
        public string? ConnectedTransport => _reader.ConnectedTransport;
        /// <summary>
        /// Ignored while an earlier loop task is still running; a finished loop can be restarted
        /// with a fresh token source.
        /// </summary>
        public void Start()
        {
            try
            {
                if (_scanTask != null && !_scanTask.IsCompleted)
                    return;

                _cts = new CancellationTokenSource();
                _isStopping = false;
                _scanTask = Task.Run(() => ScanLoopAsync(_cts.Token), _cts.Token);
            }
            catch
            {
                // 启动失败静默
            }
        }

        /// <summary>
        /// Only cancels; the loop notices at its next check or delay and then disconnects the
        /// reader itself, and Dispose is what waits for that.
        /// </summary>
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
            catch
            {
                // 停止失败静默
            }
        }
        

        private async Task ScanLoopAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    if (!_reader.IsConnected && !_isStopping)
                    {
                        bool connected = false;
                        try
                        {
                            connected = _reader.Connect();
                        }
                        catch
                        {
                            connected = false;
                        }
                        try
                        {
                            // Raised after every attempt, so an unreachable reader reports false
                            // once per retry rather than only on a change.
                            RaiseConnectionStatusChanged(connected);
                        }
                        catch
                        {
                        }
                        if (!connected)
                        {
                            _connectRetryCount++;
                            // The delay is 200 ms doubled per failure and capped at 5 s: failures
                            // 1 to 5 wait 200, 400, 800, 1600 and 3200 ms, and every later failure
                            // waits 5000 ms.
                            TimeSpan retryDelay = TimeSpan.FromMilliseconds(
                                Math.Min(
                                    _initialRetryDelay.TotalMilliseconds * Math.Pow(2, _connectRetryCount - 1),
                                    _maxRetryDelay.TotalMilliseconds));
                            try
                            {
                                await Task.Delay(retryDelay, token).ConfigureAwait(false);
                                continue;
                            }
                            catch (TaskCanceledException)
                            {
                                break;
                            }
                        }
                        // 连接成功，重置退避
                        _connectRetryCount = 0;
                    }

                    if (_reader.IsConnected)
                    {
                        string? tag = null;
                        try
                        {
                            tag = _reader.ReadTag();
                        }
                        catch
                        {
                            tag = null;
                        }
                        // Null and empty both count as no tag, which covers no card, an unbound or
                        // unparsed tag, a dropped connection and a zero-length payload.
                        if (!string.IsNullOrEmpty(tag))
                        {
                            // 只有在“离开过卡片”的前提下，这次识别才有效
                            if (_hasMovedAwaySinceLastScan)
                            {
                                // 锁定“这一次扫描已经生效”，防止同一张卡停留时连续多轮重复触发
                                _hasMovedAwaySinceLastScan = false;

                                // tag is declared inside the loop body, so the posted delegate
                                // sees this iteration's value even though it runs later on the UI
                                // context.
                                RaiseOnUiContext(() => TagScanned?.Invoke(tag!));

                                // 成功读到一次后，强制等待一小段时间再扫下一轮，给“你把表挪走”留出空间
                                try
                                {
                                    await Task.Delay(_successScanDelay, token).ConfigureAwait(false);
                                }
                                catch (TaskCanceledException)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // 本轮没读到有效标签 => 说明卡可能已经离开读卡器范围
                            _hasMovedAwaySinceLastScan = true;
                        }
                    }
                }
                catch
                {
                    // SDK 异常 => 认为连接可能坏掉，下轮重连
                     try { RaiseConnectionStatusChanged(false); } catch { }
                    // Any other exception in the iteration is treated as a broken link;
                    // disconnecting clears IsConnected so the next iteration reconnects.
                    try { _reader.Disconnect(); } catch { }
                }

                try
                {
                    // Cancellation during the poll delay ends the loop, and so does any other
                    // failure of the delay.
                    await Task.Delay(_scanInterval, token).ConfigureAwait(false);
                }
                catch (TaskCanceledException)
                {
                    break;
                }
                catch
                {
                    break;
                }
            }

            // 停止时断开连接
            try { _reader.Disconnect(); } catch { }
            // 通知 UI：读卡器已断开
            try { RaiseConnectionStatusChanged(false); } catch { }
        }

        private void RaiseConnectionStatusChanged(bool connected)
            => RaiseOnUiContext(() => ConnectionStatusChanged?.Invoke(connected));

        /// <summary>
        /// Raises an event on the UI context the service was created on, or directly when there is
        /// none; a handler that throws is ignored.
        /// </summary>
        private void RaiseOnUiContext(Action raise)
        {
            if (_uiContext != null)
            {
                try
                {
                    // Post queues the delegate and returns at once, so the scan loop never waits
                    // for handlers to run.
                    _uiContext.Post(_ =>
                    {
                        try { raise(); } catch { }
                    }, null);
                }
                catch
                {
                }
            }
            else
            {
                try { raise(); } catch { }
            }
        }

        public void Dispose()
        {
            try { Stop(); } catch { }
            // Blocks until the loop has exited after its final disconnect, so the reader is
            // disposed only once the loop no longer uses it; the loop's last events are posted, so
            // the wait does not depend on them.
            try { _scanTask?.Wait(); } catch { }
            try { _reader.Dispose(); } catch { }
        }
    }
}
