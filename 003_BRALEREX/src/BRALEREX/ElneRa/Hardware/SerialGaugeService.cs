/*
 * Provides request/response I/O with a serial gauge that ends each reply with an OK line, plus a
 * gauge layer that tracks the connected model and port. SerialService owns the device, reader and
 * writer. Every command takes _ioLock, writes a UTF-8 string, then reads chunks until the OK
 * terminator arrives or a 5 second per-reply deadline passes. A reply comes back in one of three
 * forms: text converted to T, only its first line, or raw bytes with the terminator stripped. A
 * continuous loop repeats one command and re-takes the lock on each pass, so one-shot calls can
 * run between polls. StopContinuous and CloseAsync end the loop through its cancellation source.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.SerialCommunication;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace BRALEREX.ElneRa.Hardware
{
    public partial class SerialGaugeService : SerialService
    {
        /// <summary>
        /// Dispatcher used to marshal toasts onto the UI thread. When it is null, Toast shows
        /// nothing.
        /// </summary>
        readonly DispatcherQueue _ui;

        /// <summary>
        /// Lets only one ConnectAsync run at a time per instance. It is separate from the base I/O
        /// lock.
        /// </summary>
        readonly SemaphoreSlim _scanGate = new SemaphoreSlim(1, 1);

        public SerialGaugeService(DispatcherQueue ui)
        {
            _ui = ui;
        }

        public string? ModelName { get; private set; }

        public string? ConnectedPortId { get; private set; }

        public bool SuppressConnectionMessages { get; set; } = false;

        protected void Toast(
            string title,
            string msg,
            InfoBarSeverity sev = InfoBarSeverity.Informational)
        {
            // TryEnqueue runs the toast on the UI thread, so Toast may be called from background
            // I/O continuations.
            _ui?.TryEnqueue(() => AppControl.SetToast(title, msg, sev));
        }

        /// <summary>
        /// Static table from model id to display name, shared by every instance.
        /// </summary>
        static readonly IReadOnlyDictionary<int, string> _modelNames =
            new Dictionary<int, string>
            {
                [32] = "DFX8 Standard",
                [33] = "DFX8 Plus",
                [34] = "Max II",
                [48] = "DFX7 Standard",
                [49] = "DFX7 Plus",
                [50] = "CMX Color",
                [51] = "PVX Color",
                [64] = "MMX7",
                [65] = "CMX Standard",
                [66] = "PR8V Racing",
                [67] = "Mono Max",
                [68] = "MVX",
                [69] = "PVX Black and White",
                [70] = "Mini Max",
                [71] = "CMX DL Standard",
                [72] = "CMX DL Plus",
                [73] = "HPX",
                [74] = "Multi Max"
            };

        /// <summary>
        /// Static like the fields below, so the cache and cooldown timestamps are shared across all
        /// instances. _scanCacheSync is the object provided for locking them.
        /// </summary>
        static readonly TimeSpan PortListCacheTtl = TimeSpan.FromSeconds(10);
        static readonly TimeSpan FailedScanCooldown = TimeSpan.FromSeconds(10);

        static readonly object _scanCacheSync = new object();
        static DeviceInformationCollection? _cachedPortList;
        static DateTimeOffset _cachedPortListAt = DateTimeOffset.MinValue;
        static DateTimeOffset _lastFailedScanAt = DateTimeOffset.MinValue;

        public virtual async Task<string?> ConnectAsync(
     string? lastUsedPortId = null,
     CancellationToken ct = default)
        {
            // If ct is cancelled while waiting, WaitAsync throws before the try, so the gate is
            // released only when it was actually taken.
            await _scanGate.WaitAsync(ct);
            try
            {
                return await ConnectCoreAsync(lastUsedPortId, ct);
            }
            finally
            {
                _scanGate.Release();
            }
        }

        /// <summary>
        /// Base rule accepts every model. Derived services narrow it by id, as MultiMaxService
        /// does.
        /// </summary>
        protected virtual bool IsSupportedModel(int modelId, string modelName)
        {
            return true;
        }

        /// <summary>
        /// Drains whatever the device has already sent. It then always replaces the reader so later
        /// reads start from a fresh DataReader.
        /// </summary>
        public async Task PurgeIncomingBufferAsync()
        {
            if (_reader == null || _device == null)
                return;

            _reader.InputStreamOptions = InputStreamOptions.Partial;

            try
            {
                try
                {
                    while (true)
                    {
                        // Loads up to 1024 bytes per pass and discards them. The loop ends on the
                        // first load that returns nothing.
                        uint loaded = await _reader.LoadAsync(1024);

                        if (loaded == 0)
                            break;

                        byte[] discard = new byte[loaded];
                        _reader.ReadBytes(discard);
                    }
                }
                catch
                {
                    // Ignore purge errors.
                }
            }
            finally
            {
                // DetachStream keeps Dispose from closing the device's input stream, so the new
                // reader below can still wrap it.
                _reader.DetachStream();
                _reader.Dispose();

                _reader = new DataReader(_device.InputStream)
                {
                    InputStreamOptions = InputStreamOptions.Partial,
                    UnicodeEncoding = Windows.Storage.Streams.UnicodeEncoding.Utf8
                };
            }
        }

        protected async Task TryClearBuffer()
        {
            // Goes through TrySetAsync, so a failed CLEAR is swallowed and the caller's original
            // exception is the one that surfaces.
            await TrySetAsync("CLEAR\r\n");
        }

        public override async Task DisconnectAsync()
        {
            // Model and port are cleared before the device is closed.
            ModelName = null;
            ConnectedPortId = null;

            await base.DisconnectAsync();
        }
    }

    public class SerialService : IAsyncDisposable
    {
        // Guards all access to _reader / _writer / _device / CTS fields.
        // Most producers go through GetAsync/GetBytesAsync/GetContinuouslyAsync,
        // so acquiring here ensures a single writer↔reader round-trip is atomic.
        readonly SemaphoreSlim _ioLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Four bytes, O K CR LF, that mark the end of every device reply at byte level.
        /// </summary>
        static readonly byte[] OkTerminatorBytes = System.Text.Encoding.UTF8.GetBytes("OK\r\n");

        // Serial handle and I/O primitives.
        protected SerialDevice? _device;
        protected DataReader? _reader;
        protected DataWriter? _writer;

        // Two-layer cancellation:
        //   _ctsContinuous  lifetime of the continuous polling loop
        //   _ctsIo          scope for one command's I/O (linked to _ctsContinuous
        //                   when continuous is running, so Stop cancels both)
        CancellationTokenSource? _ctsContinuous;
        /// <summary>
        /// Replaced for each command by CreateIoCts. StopContinuous cancels it to abort an
        /// in-flight read or write.
        /// </summary>
        CancellationTokenSource? _ctsIo;

        // --------------------
        // Lifecycle
        // --------------------

        public bool IsConnected => _device != null;

        // Establishes a new connection. If a device is already present it is
        // closed first so this is safe to call as a reconnect entry point.
        public virtual async Task<bool> ConnectAsync(SerialDevice device)
        {
            // The old device is fully closed first, which also stops any continuous loop.
            if (_device != null)
                await CloseAsync();

            _device = device;

            // Fixed line settings: 115200 baud, 8 data bits, no parity, one stop bit, no flow
            // control, with DTR and RTS raised.
            _device.BaudRate = 115200;
            _device.DataBits = 8;
            _device.Parity = SerialParity.None;
            _device.StopBits = SerialStopBitCount.One;
            _device.Handshake = SerialHandshake.None;
            _device.IsDataTerminalReadyEnabled = true;
            _device.IsRequestToSendEnabled = true;
            // This short device timeout only limits single loads. Whole replies are limited
            // separately by the 5 s deadline in LoadBeforeDeadlineAsync.
            _device.ReadTimeout = TimeSpan.FromMilliseconds(100);
            _device.WriteTimeout = TimeSpan.FromMilliseconds(6000);

            // Partial mode lets LoadAsync return as soon as some bytes arrive instead of waiting
            // for the full buffer size.
            _reader = new DataReader(_device.InputStream)
            {
                InputStreamOptions = InputStreamOptions.Partial,
                UnicodeEncoding = Windows.Storage.Streams.UnicodeEncoding.Utf8
            };

            _writer = new DataWriter(_device.OutputStream)
            {
                UnicodeEncoding = Windows.Storage.Streams.UnicodeEncoding.Utf8
            };

            return true;
        }

        // --------------------
        // One-shot request / response
        // --------------------

        public async Task<T> GetAsync<T>(
            string command,
            params KeyValuePair<string, T>[] replacements)
        {
            // Held for the whole write-then-read, so no other command's bytes can land between
            // this write and its reply.
            await _ioLock.WaitAsync();
            try
            {
                if (!IsOpen())
                    throw new InvalidOperationException(
                        "Serial device is not connected.");

                // Not linked to the continuous loop, so StopContinuous can still cancel it through
                // _ctsIo but stopping a loop does not tie into this token.
                CreateIoCts(linkToContinuous: false);

                if (_ctsIo is null ||
                    !await WriteAsync(command, _ctsIo.Token))
                {
                    throw new InvalidOperationException(
                        "Serial write failed for command: " + command?.Trim() + ".");
                }
                var raw = await ReadTextAsync(_ctsIo?.Token ?? CancellationToken.None);

                if (raw is null)
                {
                    throw new InvalidOperationException(
                        "Serial device returned no response for command: " + command?.Trim() + ".");
                }

                // Replacements apply in order to the whole reply text, before conversion, with the
                // value's ToString() as the new text.
                foreach (var kvp in replacements)
                    raw = raw.Replace(
                        kvp.Key,
                        kvp.Value.ToString(),
                        StringComparison.InvariantCulture);

                // Convert.ChangeType with the invariant culture, so "12.5" parses the same on any
                // locale. A reply that cannot convert throws here, after the lock's finally is set
                // up.
                return (T)Convert.ChangeType(raw, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            finally
            {
                _ioLock.Release();
            }
        }

        /// <summary>
        /// A null or whitespace command is skipped and leaves null in its response slot, keeping
        /// responses index-aligned with commands.
        /// </summary>
        public async Task<string[]> GetMultipleAsync(params string[] commands)
        {
            if (commands == null || commands.Length == 0)
                return Array.Empty<string>();

            var responses = new string[commands.Length];

            // One lock acquisition covers the whole batch, so no other command interleaves. Any
            // failure throws and discards the responses read so far.
            await _ioLock.WaitAsync();
            try
            {
                if (!IsOpen())
                    throw new InvalidOperationException(
                        "Serial device is not connected.");

                for (int i = 0; i < commands.Length; i++)
                {
                    var command = commands[i];

                    if (string.IsNullOrWhiteSpace(command))
                        continue;

                    CreateIoCts(linkToContinuous: false);

                    if (_ctsIo is null ||
                        !await WriteAsync(command, _ctsIo.Token))
                    {
                        throw new InvalidOperationException(
                            "Serial write failed for command: " + command?.Trim() + ".");
                    }

                    responses[i] = await ReadTextAsync(_ctsIo.Token);
                }
            }
            finally
            {
                _ioLock.Release();
            }

            return responses;
        }

        async Task<uint> LoadWithTimeoutAsync(
            uint bufferSize,
            TimeSpan timeout,
            CancellationToken ct)
        {
            // Races one load against a 5 second delay. Cancelling ct cancels the load task itself.
            var loadTask = _reader!.LoadAsync(bufferSize).AsTask(ct);
            var timeoutTask = Task.Delay(timeout);

            if ((await Task.WhenAny(loadTask, timeoutTask)) == timeoutTask)
                throw new TimeoutException(
                    $"Serial read timed out after {timeout.TotalSeconds:N0} s");

            return await loadTask;
        }

        /// <summary>
        /// Loads the next chunk of a reply. A load that brings no bytes within the device's short
        /// read timeout is tried again until the reply's deadline has passed.
        /// </summary>
        /// <exception cref="TimeoutException"></exception>
        async Task<uint> LoadBeforeDeadlineAsync(DateTime deadline, CancellationToken ct)
        {
            while (true)
            {
                // Example: a deadline of now + 5 s with a silent device gives repeated empty
                // loads, each bounded by the device read timeout, until the deadline passes and
                // TimeoutException is thrown.
                uint loaded = await LoadWithTimeoutAsync(
                    bufferSize: 1024,
                    timeout: TimeSpan.FromSeconds(5),
                    ct);

                if (loaded > 0)
                    return loaded;

                if (DateTime.UtcNow >= deadline)
                    throw new TimeoutException("No data received.");
            }
        }

        // --------------------
        // Convenience wrappers (null on failure)
        // --------------------

        public async Task<string> TrySetAsync(
            string command,
            params object[] attributes)
        {
            // Any failure becomes an empty string, so callers cannot tell a failure from a reply
            // with an empty body.
            try
            {
                return await GetAsync<string>(command);
            }
            catch
            {
                return "";
            }
        }

        public async Task<T> TryGetAsync<T>(
            string command,
            params object[] attributes)
        {
            try
            {
                // On failure this returns default(T), for example 0 for int or null for string.
                return await GetAsync<T>(command);
            }
            catch
            {
                return default;
            }
        }

        // --------------------
        // Batch write
        // --------------------

        public async Task SetMultipleAsync(params string[] commands)
        {
            if (commands == null || commands.Length == 0)
                return;

            await _ioLock.WaitAsync();
            try
            {
                if (!IsOpen() || _writer == null || _reader == null)
                    throw new InvalidOperationException("Serial device is not connected.");

                // Unlike GetMultipleAsync, one token covers the whole batch.
                CreateIoCts(linkToContinuous: false);

                var ct = _ctsIo?.Token ?? CancellationToken.None;

                foreach (var cmd in commands)
                {
                    if (string.IsNullOrWhiteSpace(cmd))
                        continue;

                    ct.ThrowIfCancellationRequested();

                    await WriteAsync(cmd, ct);
                    // Each reply is read and discarded so its OK is consumed before the next
                    // write. Without this, the next read would pick up an earlier command's
                    // terminator.
                    _ = await ReadTextAsync(ct);
                }
            }
            finally
            {
                _ioLock.Release();
            }
        }

        // --------------------
        // Byte-level I/O (MultiMax)
        // --------------------

        public async Task<byte[]?> GetBytesAsync(string command)
        {
            await _ioLock.WaitAsync();
            try
            {
                if (!IsOpen())
                    throw new InvalidOperationException(
                        "Serial device is not connected.");

                CreateIoCts(linkToContinuous: false);

                if (!await WriteAsync(command, _ctsIo!.Token))
                {
                    throw new InvalidOperationException(
                        "Serial write failed for command: " + command?.Trim() + ".");
                }

                // Returns the payload without its trailing OK CR LF.
                return await ReadBytesAsync(_ctsIo.Token);
            }
            finally
            {
                _ioLock.Release();
            }
        }
        // --------------------
        // Continuous polling
        // --------------------

        public Task<string?> GetContinuouslyAsync<T>(
            string command,
            Action<T> onResponse,
            double cooldownSeconds = 0)
        {
            // Checked here, because inside the wrapper lambda a null callback would only fail on
            // the first response.
            if (onResponse is null)
                throw new ArgumentNullException(nameof(onResponse));

            return GetContinuouslyAsync<T>(
                command,
                response =>
                {
                    onResponse(response);
                    return Task.CompletedTask;
                },
                cooldownSeconds);
        }

        public async Task<string?> GetContinuouslyAsync<T>(
            string command,
            Func<T, Task> onResponseAsync,
            double cooldownSeconds = 0)
        {
            // Returns null instead of throwing when no device is open.
            if (!IsOpen())
                return null;

            if (onResponseAsync is null)
                throw new ArgumentNullException(nameof(onResponseAsync));

            // Cancelling the previous loop's source makes that loop's identity check fail, so it
            // exits while this one takes over.
            CancelDisposeAndClear(ref _ctsContinuous);
            var loopCts = new CancellationTokenSource();
            _ctsContinuous = loopCts;

            try
            {
                // The identity check ends this loop as soon as another call or StopContinuous
                // replaces or clears _ctsContinuous.
                while (_ctsContinuous == loopCts &&
                       !loopCts.IsCancellationRequested)
                {
                    T? response = default;
                    bool hasResponse = false;

                    bool lockTaken = false;

                    // Serialises with Get/GetMultipleAsync/GetBytesAsync sharing the
                    // same _reader/_writer and CT order.  Wait on the OUTER token so
                    // StopContinuous can still cancel while queued.
                    await _ioLock.WaitAsync(_ctsContinuous.Token);
                    lockTaken = true;
                    try
                    {
                        // Linked to the loop's source, so stopping the loop also cancels this
                        // pass's read or write.
                        CreateIoCts(linkToContinuous: true);

                        if (!await WriteAsync(command, _ctsIo!.Token))
                        {
                            continue;
                        }

                        if (typeof(T) == typeof(byte[]))
                        {
                            var line = await ReadBytesAsync(_ctsIo.Token);

                            if (line.Length > 0)
                            {
                                response = (T)(object)line;
                                hasResponse = true;
                            }
                        }
                        else
                        {
                            var line = await ReadLineAsync(_ctsIo.Token);

                            if (line.Length > 0)
                            {
                                response = (T)Convert.ChangeType(
                                    line,
                                    typeof(T),
                                    System.Globalization.CultureInfo.InvariantCulture);
                                hasResponse = true;
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    finally
                    {
                        // The lock is released before the callback runs, so the callback can issue
                        // its own GetAsync. SemaphoreSlim is not re-entrant and would otherwise
                        // deadlock.
                        if (lockTaken)
                            _ioLock.Release();
                    }

                    if (hasResponse)
                        await onResponseAsync(response!);

                    // The cooldown waits on the loop token, so a stop during the delay ends the
                    // loop through the outer catch.
                    if (_ctsContinuous != null && cooldownSeconds > 0)
                        await Task.Delay(
                            TimeSpan.FromSeconds(cooldownSeconds),
                            _ctsContinuous.Token);
                }
            }
            catch (OperationCanceledException)
            {
                // Expected - user called StopContinuous.
            }
            finally
            {
                // Only clears the field if it still belongs to this loop. A newer loop's source is
                // left untouched.
                if (_ctsContinuous == loopCts)
                {
                    _ctsContinuous?.Dispose();
                    _ctsContinuous = null;
                }
            }

            return "Continuous loop stopped.";
        }

        public void StopContinuous()
        {
            // Cancels the loop first, then the current command's token, so a loop blocked in a
            // read returns promptly and releases the lock.
            CancelDisposeAndClear(ref _ctsContinuous);

            // Also cancel any in-flight per-command I/O so callers blocked on
            // an await return immediately.
            CancelDisposeAndClear(ref _ctsIo);
        }
        // --------------------
        // Helpers
        // --------------------

        bool IsOpen() => _device != null;

        // Replaces _ctsIo. When linkToContinuous is true and a continuous loop
        // is running, the new token is the outer (linked) token so a Stop
        // cancels both the current operation and the whole loop.
        void CreateIoCts(bool linkToContinuous = false)
        {
            // The previous source is cancelled and disposed. Under the I/O lock, its command has
            // already finished.
            CancelDisposeAndClear(ref _ctsIo);

            _ctsIo = linkToContinuous && _ctsContinuous != null
                ? CancellationTokenSource.CreateLinkedTokenSource(_ctsContinuous.Token)
                : new CancellationTokenSource();
        }

        static void CancelDisposeAndClear(
            ref CancellationTokenSource? cts)
        {
            if (cts == null)
                return;

            try
            {
                // Cancel can throw, for example on an already disposed source or from a registered
                // callback. The exception is ignored so disposal and clearing still happen.
                cts.Cancel();
            }
            catch
            {
            }
            finally
            {
                cts?.Dispose();
                // Clearing through ref nulls the caller's field, which is what the identity checks
                // in the loop compare against.
                cts = null;
            }
        }

        async Task<bool> WriteAsync(string cmd, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // The command is sent exactly as given, so it must carry its own line ending, as
            // CLEAR\r\n does.
            var bytes = System.Text.Encoding.UTF8.GetBytes(cmd);
            _writer!.WriteBytes(bytes);
            await _writer.StoreAsync().AsTask(ct);
            return true;
        }

        /// <summary>
        /// Reads timewise so we sop it untill we finish,
        /// The device always tends to stop the comunication at the "OK" sinal
        /// So if we find that we have read it, we can assume the response is complete    
        /// </summary>
        /// <exception cref="TimeoutException"></exception>
        async Task<string?> ReadTextAsync(CancellationToken ct)
        {
            var sb = new System.Text.StringBuilder();
            // One deadline covers the whole reply, not each chunk.
            var deadline = DateTime.UtcNow + TimeSpan.FromSeconds(5);

            try
            {
                while (true)
                {
                    uint loaded = await LoadBeforeDeadlineAsync(deadline, ct);

                    if (loaded > 0)
                    {
                        var bytes = new byte[loaded];
                        _reader!.ReadBytes(bytes);

                        // A fresh decoder runs per chunk, with invalid bytes shown as replacement
                        // characters instead of throwing.
                        var encoding = (System.Text.Encoding)System.Text.Encoding.UTF8.Clone();
                        encoding.DecoderFallback =
                            System.Text.DecoderFallback.ReplacementFallback;

                        sb.Append(encoding.GetString(bytes));
                    }

                    if (TryExtractOkTerminatedText(sb.ToString(), out var responseBody))
                        return responseBody;
                }
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                throw;
            }
            catch (TimeoutException ex) when (sb.Length > 0)
            {
                throw new InvalidOperationException(
                    "Incomplete serial response, missing OK terminator: " + sb.ToString().TrimEnd('\r', '\n'),
                    ex);
            }
        }

        internal static bool TryExtractOkTerminatedText(string raw, out string? body)
        {
            body = null;

            if (string.IsNullOrEmpty(raw))
                return false;

            // Line endings are normalised so both CR LF and bare LF replies match. Example:
            // "12.5\r\nOK\r\n" becomes "12.5\nOK\n", the match is at index 4, and the body is
            // "12.5".
            var normalized = raw.Replace("\r\n", "\n");
            var index = normalized.IndexOf("\nOK\n", StringComparison.Ordinal);

            if (index < 0)
            {
                // A reply that is only OK has no preceding newline, so it is matched separately
                // and yields an empty body.
                if (normalized == "OK\n")
                {
                    body = string.Empty;
                    return true;
                }

                return false;
            }

            // Only text before the first OK line is kept. Anything after it is ignored, and the
            // body is returned with CR LF line breaks.
            body = normalized[..index].TrimEnd('\n').Replace("\n", "\r\n");
            return true;
        }

        async Task<string> ReadLineAsync(CancellationToken ct)
        {
            var sb = new System.Text.StringBuilder();
            var deadline = DateTime.UtcNow + TimeSpan.FromSeconds(5);

            while (true)
            {
                uint loaded = await LoadBeforeDeadlineAsync(deadline, ct);

                var bytes = new byte[loaded];
                _reader!.ReadBytes(bytes);

                var encoding = (System.Text.Encoding)System.Text.Encoding.UTF8.Clone();
                encoding.DecoderFallback =
                    System.Text.DecoderFallback.ReplacementFallback;

                sb.Append(encoding.GetString(bytes));

                var value = sb.ToString();

                // Reading continues until the OK line arrives, then only the first line is kept.
                if (TryExtractOkTerminatedText(value, out var body))
                {
                    int eol = body!.IndexOf("\r\n", StringComparison.Ordinal);
                    // Example: a body of "12.5\r\n3" returns "12.5". A TimeoutException here is
                    // not wrapped, unlike in ReadTextAsync.
                    return eol >= 0 ? body.Substring(0, eol) : body;
                }
            }
        }


        async Task<byte[]> ReadBytesAsync(CancellationToken ct)
        {
            var all = new List<byte>();
            var deadline = DateTime.UtcNow + TimeSpan.FromSeconds(5);

            try
            {
                while (true)
                {
                    uint loaded = await LoadBeforeDeadlineAsync(deadline, ct);

                    if (loaded > 0)
                    {
                        var chunk = new byte[loaded];
                        _reader!.ReadBytes(chunk);
                        all.AddRange(chunk);
                    }

                    // Stops only when the last four bytes received are exactly OK CR LF.
                    if (EndsWithOkTerminator(all))
                        break;
                }

                // Example: 01 02 4F 4B 0D 0A returns 01 02. Any bytes before the terminator,
                // including a preceding CR LF, are kept.
                return all.Take(all.Count - OkTerminatorBytes.Length).ToArray();
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                throw;
            }
            catch (TimeoutException ex) when (all.Count > 0)
            {
                throw new InvalidOperationException(
                    "Incomplete serial byte response, missing OK terminator: " + BitConverter.ToString(all.ToArray()),
                    ex);
            }
        }

        internal static bool EndsWithOkTerminator(IReadOnlyList<byte> bytes)
        {
            // A null list or one shorter than four bytes is never treated as terminated.
            if (bytes == null || bytes.Count < OkTerminatorBytes.Length)
                return false;

            var startIndex = bytes.Count - OkTerminatorBytes.Length;

            for (int i = 0; i < OkTerminatorBytes.Length; i++)
            {
                if (bytes[startIndex + i] != OkTerminatorBytes[i])
                    return false;
            }

            return true;
        }

        async Task CloseAsync()
        {
            // Stops the loop first, so a loop waiting on the lock or blocked on I/O lets go.
            // Otherwise the WaitAsync below could wait on it.
            StopContinuous();

            // Disposes only while no command holds the lock, so nothing is mid-read when the
            // reader goes away.
            await _ioLock.WaitAsync();
            try
            {
                _reader?.Dispose();
                _reader = null;

                _writer?.Dispose();
                _writer = null;

                _device?.Dispose();
                _device = null;
            }
            finally
            {
                _ioLock.Release();
            }
        }

        /// <summary>
        /// Safe to call repeatedly: CloseAsync null-checks every field and StopContinuous ignores
        /// cleared sources.
        /// </summary>
        public virtual async Task DisconnectAsync()
        {
            await CloseAsync();
        }

        public async ValueTask DisposeAsync()
        {
            await CloseAsync();
        }
    }
}
