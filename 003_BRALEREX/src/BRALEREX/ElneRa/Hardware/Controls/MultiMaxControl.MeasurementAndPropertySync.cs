/*
 * Turns device replies into measurement values on the view model, and sends view-model edits back
 * to the device. RecalibrateMeasurement fetches a transit time and a temperature, and
 * ApplyMeasurementValuesAsync parses and checks them. It then computes a length that depends on
 * Mode and posts every view-model write through DispatcherQueue; any failure instead posts
 * MeasurementIsValid = false. RecalibrateGraphValues turns a 501-byte scope reply into waveform
 * points, throttled per graph window revision. On the sync side, property changes become
 * command/value pairs merged into ordered dictionaries under _propertySyncQueueSync, which one
 * drain task sends in batches while holding _liveHardwareReadGate.
 */
using System;
using System.Buffers.Binary;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using Hardware.Extensions;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Hardware.Controls;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.ViewModels;
using SkiaSharp;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl : UserControl
{
    #region RECALIBRATE methods
    /// <summary>
    /// Returns true only when both readings were applied. A cancellation of ct propagates; any
    /// other failure marks the measurement invalid and returns false.
    /// </summary>
    private async Task<bool> RecalibrateMeasurement(CancellationToken ct = default)
    {
        try
        {
            // Use the same two serialized hardware commands used by the confirm-measurement flow.
            var results = await MultiMax.GetMultipleAsync(ct,
                new CommandArgument(MultiMaxCommand.Bolt, 1),
                new CommandArgument(MultiMaxCommand.Temp, "?"));

            // A cancellation that arrives after the hardware call returned is rethrown by the
            // first catch instead of being turned into an invalid mark.
            ct.ThrowIfCancellationRequested();

            if (!HasCompleteResponses(results, 2))
            {
                MarkMeasurementInvalid(ct);
                return false;
            }

            // Index 0 holds the transit-time reply and index 1 the temperature reply, in the same
            // order as the command arguments above.
            return await ApplyMeasurementValuesAsync(GetAt(results, 0), GetAt(results, 1), ct);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            // The when filter rethrows only cancellations of this token. An
            // OperationCanceledException from any other source falls into the general catch and
            // marks the measurement invalid.
            throw;
        }
        catch (Exception)
        {
            MarkMeasurementInvalid(ct);
            return false;
        }
    }

    /// <summary>
    /// Parses the two raw replies and runs the checks in a fixed order. It computes the displayed
    /// length for the current Mode and returns true only after the dispatcher callback has written
    /// the view model. It returns false when any check fails or the dispatcher rejects the work
    /// item.
    /// </summary>
    private async Task<bool> ApplyMeasurementValuesAsync(
        string measuredTimeRaw,
        string tempRaw,
        CancellationToken ct = default)
    {
        try
        {
            if (viewModel is null)
            {
                return false;
            }

            // The time parse result is kept rather than checked first. A good temperature is
            // therefore still shown when the time is unusable; only an unparsable temperature
            // skips the temperature update.
            var hasValidMeasuredTime = TryParseDouble(measuredTimeRaw, out var measuredTimeNs);
            if (!TryParseDouble(tempRaw, out var temp))
            {
                MarkMeasurementInvalid(ct);
                return false;
            }

            // Example: a time of 0 or -3 ns still posts the temperature reading but marks the
            // measurement invalid.
            if (!hasValidMeasuredTime || measuredTimeNs <= 0)
            {
                EnqueueTemperatureReading(temp, ct);
                MarkMeasurementInvalid(ct);
                return false;
            }

            // Velocity and Stress must be positive and TempCoef non-zero (it may be negative)
            // before any length formula runs. The temperature is still posted when this fails.
            if (viewModel.Velocity <= 0 || viewModel.Stress <= 0 || viewModel.TempCoef == 0)
            {
                EnqueueTemperatureReading(temp, ct);
                MarkMeasurementInvalid(ct);
                return false;
            }

            // The Delay/Range window is checked again on the UI thread further down, because those
            // values can change before the dispatcher callback runs.
            if (!HasValidMeasurementWindow(viewModel.Delay, viewModel.Range))
            {
                EnqueueTemperatureReading(temp, ct);
                MarkMeasurementInvalid(ct);
                return false;
            }

            var refTemp = NormalizeTargetTemp;

            // Without Settings the sensor offset is taken as zero nanoseconds.
            var offsetNs = Settings?.SensorOffsetNs ?? 0d;
            var sensorOffsetMm = CalculateSensorOffsetLengthMm(viewModel.TempCoef,
                                                               viewModel.Velocity,
                                                               offsetNs);

            double? calibrationModeOffsetMm = null;
            var measurementIsValid = true;

            // Three variants are computed: this one with the sensor offset and no normalization,
            // then one normalized to NormalizeTargetTemp, then one normalized but with a zero
            // offset.
            var measuredLength = ElneRaMath.CalculateUltrasonicLengthMm(
                viewModel.TempCoef,
                viewModel.Velocity,
                offsetNs,
                measuredTimeNs,
                temp);

            var confirmMeasurementNormalized = ElneRaMath.CalculateUltrasonicLengthMm(
                viewModel.TempCoef,
                viewModel.Velocity,
                offsetNs,
                measuredTimeNs,
                temp,
                normalizeTemp: NormalizeTargetTemp);

            // The zero-offset length is paired with sensorOffsetMm, which is passed separately to
            // the difference calculation.
            var confirmMeasurementRaw = ElneRaMath.CalculateUltrasonicLengthMm(
                viewModel.TempCoef,
                viewModel.Velocity,
                0d,
                measuredTimeNs,
                temp,
                normalizeTemp: NormalizeTargetTemp);

            // With no Reference the display difference is 0 mm.
            var calibrateDisplayDifferenceMm = Reference is null
                ? 0d
                : CalculateCalibrationDisplayDifferenceMm(confirmMeasurementRaw,
                                                        Reference.CalculatedLength,
                                                        sensorOffsetMm);

            var calculatedLen = 0d;
            var calculatedLenTemp = 0d;
            // Confirm-calibration mode dereferences Reference, so it needs a non-null Reference. A
            // null one throws here, lands in the general catch and marks the measurement invalid.
            if (ConfirmCalibrationMode)
            {
                var offset = ElneRaMath.CalculateOffsetNs(
                    viewModel.TempCoef,
                    viewModel.Velocity,
                    Reference!.CalculatedLength,
                    Reference.Temperature,
                    measuredTimeNs,
                    temp,
                    normalizeTemp: NormalizeTargetTemp);

                // Converts the nanosecond offset into millimetres at refTemp. That value replaces
                // sensorOffsetMm as the view model's SensorOffsetLengthMm.
                calibrationModeOffsetMm = ElneRaMath.CalculateUltrasonicLengthMm(
                    viewModel.TempCoef,
                    viewModel.Velocity,
                    0d,
                    offset,
                    refTemp,
                    normalizeTemp: NormalizeTargetTemp);

                // The ??= captures the baseline once per confirm-calibration session. It stays
                // fixed for later readings until leaving the mode clears it in the else branch.
                capturedConfirmCalibrationBaselineOffsetMm ??= ResolveConfirmCalibrationBaselineOffsetMm(
                    offsetNs,
                    calibrateDisplayDifferenceMm,
                    calibrationModeOffsetMm);
            }
            else
            {
                capturedConfirmCalibrationBaselineOffsetMm = null;
            }

            // Detached shows the offset-corrected length at the measured temperature. Reference
            // shows the normalized length. Elongation shows the mechanical length. Calibration
            // shows the difference from the Reference. Any other mode leaves 0 mm and 0 degrees.
            if (Mode == MultiMaxMode.Detached)
            {
                calculatedLen = measuredLength;
                calculatedLenTemp = temp;
            }
            else if (Mode == MultiMaxMode.Reference)
            {
                calculatedLen = confirmMeasurementNormalized;
                calculatedLenTemp = NormalizeTargetTemp;
            }
            else if (Mode == MultiMaxMode.Elongation)
            {
                // Elongation mode also needs a non-null Reference.
                calculatedLen = ElneRaMath.CalculateMechanicalLengthMm(
                    viewModel.Stress,
                    viewModel.TempCoef,
                    Reference!.CalculatedLength,
                    Reference.Temperature,
                    measuredLength,
                    temp,
                    normalizeTemp: NormalizeTargetTemp);
                calculatedLenTemp = NormalizeTargetTemp;
            }
            else if (Mode == MultiMaxMode.Calibration)
            {
                // Calibration mode passes the captured baseline, so the difference is measured
                // against it. Outside confirm mode the baseline is null.
                calculatedLen = Reference is null
                    ? 0d
                    : CalculateCalibrationDisplayDifferenceMm(confirmMeasurementRaw,
                                                            Reference.CalculatedLength,
                                                            sensorOffsetMm,
                                                            capturedConfirmCalibrationBaselineOffsetMm);
                calculatedLenTemp = NormalizeTargetTemp;

                // In confirm mode a difference beyond 0.005 mm in either direction, such as 0.006
                // or -0.006, flags the measurement invalid; exactly 0.005 passes.
                if (ConfirmCalibrationMode && Math.Abs(calculatedLen) > 0.005)
                {
                    measurementIsValid = false;
                }
            }

            // RunContinuationsAsynchronously stops the awaiting code from resuming inline inside
            // the dispatcher callback.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // If the queue rejects the item, the method returns false without marking the
            // measurement invalid, since that mark would go through the same queue.
            if (!DispatcherQueue.TryEnqueue(() =>
            {
                // Cancelling the completion makes WaitAsync throw. That exception is rethrown when
                // ct is cancelled; when only viewModel went null, it falls into the general catch
                // and returns false.
                if (ct.IsCancellationRequested || viewModel is null)
                {
                    completion.TrySetCanceled(ct);
                    return;
                }

                // Final validity combines the computed flag with state read now on the UI thread:
                // the graph-window wait flag, the current Delay/Range window, and whether graph
                // data exists.
                viewModel.MeasurementIsValid = ResolveMeasurementValidity(
                    measurementIsValid,
                    AwaitingFreshGraphWindow,
                    HasValidMeasurementWindow(viewModel.Delay, viewModel.Range),
                    viewModel.GraphData is not null && viewModel.GraphData.Length > 0);
                viewModel.SensorOffsetLengthMm = calibrationModeOffsetMm ?? sensorOffsetMm;
                viewModel.MeasuredTimeInNS = measuredTimeNs;
                ApplyTemperatureReading(temp);
                viewModel.CalculatedLength = calculatedLen;
                viewModel.CalculatedLengthTemp = calculatedLenTemp;
                // Example: 0.2 mm times a spring constant of 50 kN/mm gives 10 kN. Without
                // HardwareCollectionConstraints the force is 0.
                viewModel.CalculatedPretensionForce = calculatedLen *
                    (HardwareCollectionConstraints?.SpringConstantKnMm ?? 0);

                UpdateQualityRulesResult(true);
                completion.TrySetResult(true);
            }))
            {
                return false;
            }

            // WaitAsync(ct) lets the caller stop waiting even if the dispatcher never runs the
            // item.
            return await completion.Task.WaitAsync(ct);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            throw;
        }
        catch (Exception)
        {
            MarkMeasurementInvalid(ct);
            return false;
        }
    }

    /// <summary>
    /// Fire-and-forget: the TryEnqueue result is ignored, and cancellation and the view model are
    /// checked only when the item runs.
    /// </summary>
    private void MarkMeasurementInvalid(CancellationToken ct = default)
    {
        DispatcherQueue.TryEnqueue(() =>
        {
            if (!ct.IsCancellationRequested && viewModel is not null)
            {
                viewModel.MeasurementIsValid = false;
            }
        });
    }

    private void EnqueueTemperatureReading(double temp, CancellationToken ct)
    {
        DispatcherQueue.TryEnqueue(() =>
        {
            if (!ct.IsCancellationRequested && viewModel is not null)
            {
                ApplyTemperatureReading(temp);
            }
        });
    }

    /// <summary>
    /// Called from dispatcher callbacks, so it runs on the UI thread. The automation counter rises
    /// once per applied reading.
    /// </summary>
    private void ApplyTemperatureReading(double temp)
    {
        if (viewModel is null)
        {
            return;
        }

        viewModel.Temp = temp;
        TemperatureReadingCountForAutomation++;
        UpdateTemperatureTileState(temp);
        viewModel.ForceChange(() => viewModel.Temp); // Force temp change, so we can get better read-outs of the temperatures
    }

    /// <summary>
    /// Ignores stale graph windows and marks invalid windows. Replies of the wrong size are dropped
    /// silently, and any exception is swallowed.
    /// </summary>
    private void RecalibrateGraphValues(byte[] res, GraphWindowSnapshot graphWindow, CancellationToken ct = default)
    {
        try
        {
            if (ct.IsCancellationRequested)
            {
                return;
            }

            if (viewModel is null || !IsCurrentGraphWindow(graphWindow))
            {
                return;
            }

            var range = graphWindow.RangeMm;
            var delay = graphWindow.DelayMm;
            if (!HasValidMeasurementWindow(delay, range))
            {
                MarkMeasurementInvalid(ct);
                return;
            }

            // Only 501-byte replies are converted; other sizes are dropped without marking the
            // measurement invalid.
            if (res.Length != 501)
                return;

            // Throttle refreshes of the same graph window revision.
            var nowUtc = DateTimeOffset.UtcNow;
            // Example: revision 7 refreshed at time t is skipped again until t plus
            // LiveGraphRefreshInterval. Revision 8 passes at once and restarts the interval.
            if (graphWindow.Revision == Interlocked.Read(ref _lastQueuedGraphWindowRevision) &&
                nowUtc < _nextGraphRefreshAt)
            {
                return;
            }
            Interlocked.Exchange(ref _lastQueuedGraphWindowRevision, graphWindow.Revision);
            // The revision goes through Interlocked, but the next-refresh time is a plain field.
            _nextGraphRefreshAt = nowUtc + LiveGraphRefreshInterval;

            var converted = MultiMaxHelpers.ConvertGraphBytesToWaveV2(res);
            // The waveform is computed before enqueuing, so only the assignments run on the UI
            // thread.
            var points = ElneRaMath.CalculateWaveForm(converted, delay, range, 0d);

            DispatcherQueue.TryEnqueue(() =>
            {
                // The window is checked again because a newer revision may have started while the
                // item waited in the queue.
                if (ct.IsCancellationRequested ||
                    viewModel is null ||
                    !IsCurrentGraphWindow(graphWindow))
                {
                    return;
                }

                // The raw bytes are always kept here. RawGraphData and the quality result update
                // only when quality control is off.
                _latestRawGraphData = res;
                ApplyCurrentSensorOffsetLengthForGraph();
                if (!QualityControlEnabled)
                {
                    viewModel.RawGraphData = res;
                }
                viewModel.GraphData = points;
                MarkGraphWindowLive(graphWindow);
                if (!QualityControlEnabled)
                {
                    UpdateQualityRulesResult(false);
                }
            });
        }
        catch (Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// Routes view-model changes. Message updates the low-quality note, and Delay, Range or
    /// SensorOffsetLengthMm update the graph viewport. In debug mode a change may rebuild the debug
    /// graph but is never sent to the device.
    /// </summary>
    private void MultiMaxViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (viewModel is null || string.IsNullOrWhiteSpace(e.PropertyName))
        {
            return;
        }

        if (e.PropertyName == nameof(MultiMaxHardwareViewModel.Message))
        {
            UpdateLowQualityNoteState();
        }

        if (e.PropertyName is nameof(MultiMaxHardwareViewModel.Delay) or
            nameof(MultiMaxHardwareViewModel.Range) or
            nameof(MultiMaxHardwareViewModel.SensorOffsetLengthMm))
        {
            UpdateGraphViewport();
        }

        if (DebugModeEnabled)
        {
            if (_debugGraphRefreshEnabled && IsDebugGraphProperty(e.PropertyName))
            {
                viewModel.UpdateDebuggingGraphData();
                MarkDebugGraphWindowLive();
                UpdateQualityRulesResult(true);
            }

            return;
        }

        // Edits are queued only while sync is on or a read barrier is active, in which case they
        // are deferred. Changes raised while readback values are applied, or during zero-window
        // recovery, are not echoed back.
        if ((!_propertySyncEnabled && !_propertySyncReadBarrierActive) ||
            _applyingHardwareReadbackValues ||
            _initialZeroWindowRecoveryInProgress)
        {
            return;
        }

        // Properties with no command mapping are ignored.
        if (!viewModel.TryConvertPropertyChangedToCommandValue(
            e.PropertyName,
            out var command,
            out var value,
            out _))
        {
            return;
        }

        QueuePropertySync(command, value);
    }

    /// <summary>
    /// Captures _ctsControl once so the token and the identity check refer to the same source. A
    /// disposed source throws on Token, and the value is then dropped.
    /// </summary>
    private void QueuePropertySync(MultiMaxCommand command, object? value)
    {
        var source = _ctsControl;
        if (source is null)
        {
            return;
        }

        CancellationToken token;
        try
        {
            token = source.Token;
        }
        catch (ObjectDisposedException)
        {
            return;
        }

        if (token.IsCancellationRequested)
        {
            return;
        }

        lock (_propertySyncQueueSync)
        {
            // Checked again under the lock: if the source was replaced after capture, the value is
            // dropped instead of being drained with an old token.
            if (token.IsCancellationRequested || !ReferenceEquals(_ctsControl, source))
            {
                return;
            }

            // A Delay or Range edit begins a graph window transition before it is queued.
            if (command is MultiMaxCommand.Delay or MultiMaxCommand.Range)
            {
                BeginGraphWindowTransition(false);
            }

            // During a read barrier the edit goes to the deferred set, otherwise to the pending
            // set. Either way a repeated command keeps only its latest value.
            SetLatestPropertySyncValue(
                _propertySyncReadBarrierActive
                    ? _deferredPropertySyncValues
                    : _pendingPropertySyncValues,
                command,
                value);

            // At most one drain task runs. A new one starts only when the previous has completed
            // and no barrier is active.
            if (!_propertySyncReadBarrierActive && _propertySyncTask.IsCompleted)
            {
                _propertySyncTask = DrainPropertySyncQueueAsync(token);
            }
        }
    }

    /// <summary>
    /// Each turn acquires the read gate, sends up to two batches and releases the gate. A failure
    /// waits PropertySyncRetryDelay and retries the restored values; an empty turn ends the loop;
    /// otherwise the task yields and loops.
    /// </summary>
    private async Task DrainPropertySyncQueueAsync(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                // Hardware writes and health-sample readbacks both need the serial
                // port. Waiting here prevents writes from sitting behind scope/temp
                // readbacks while keeping the cooperative probe protocol elsewhere.
                await _liveHardwareReadGate.WaitAsync(token);
                var sendFailed = false;
                var sentBatchCount = 0;

                try
                {
                    // Hold the hardware read gate only while putting a small, bounded
                    // number of already-coalesced batches on the serial port, then
                    // yield so health samples and probe acknowledgements get a turn.
                    sentBatchCount = await SendPropertySyncTurnAsync(
                        () => SendNextPropertySyncBatchAsync(token));
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    throw;
                }
                catch
                {
                    sendFailed = true;
                }
                finally
                {
                    _liveHardwareReadGate.Release();
                }

                if (sendFailed)
                {
                    await Task.Delay(PropertySyncRetryDelay, token);
                }
                else if (sentBatchCount == 0)
                {
                    // Ends draining when nothing was pending. The finally block picks up values
                    // that arrive after this point.
                    return;
                }
                else
                {
                    await Task.Yield();
                }
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
        }
        finally
        {
            // While this task runs, QueuePropertySync sees it as not completed and starts no new
            // drain. Values queued after the last empty turn would be stranded without this
            // restart.
            lock (_propertySyncQueueSync)
            {
                if (_pendingPropertySyncValues.Count > 0 && !token.IsCancellationRequested)
                {
                    _propertySyncTask = DrainPropertySyncQueueAsync(token);
                }
                else
                {
                    if (token.IsCancellationRequested)
                    {
                        // On cancellation the pending values are discarded, not kept for a later
                        // drain.
                        _pendingPropertySyncValues.Clear();
                    }

                    _propertySyncTask = Task.CompletedTask;
                }
            }
        }
    }

    /// <summary>
    /// Takes the whole pending set as one batch and prepares its graph window snapshot under the
    /// same lock, so both match. The snapshot is acknowledged through the callback given to
    /// SetMultipleAsync. Returns false when nothing is pending.
    /// </summary>
    private async Task<bool> SendNextPropertySyncBatchAsync(CancellationToken token)
    {
        GraphWindowSnapshot? graphWindow;
        CommandArgument[] batch;

        lock (_propertySyncQueueSync)
        {
            batch = TakeLatestPropertySyncBatch(_pendingPropertySyncValues);
            if (batch.Length == 0)
            {
                return false;
            }

            graphWindow = _graphWindowState.PrepareBatch(
                batch,
                MultiMax.ConnectionGeneration);
        }

        try
        {
            await MultiMax.SetMultipleAsync(
                token,
                () => _graphWindowState.Acknowledge(graphWindow!),
                batch);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
            // The failed batch is restored under the lock, and the exception is rethrown so the
            // drain loop waits before retrying.
            lock (_propertySyncQueueSync)
            {
                RestoreFailedPropertySyncBatch(_pendingPropertySyncValues, batch);
            }

            throw;
        }

        return true;
    }

    /// <summary>
    /// Calls the sender until it returns false or maxBatchCount is reached. Example: with values
    /// arriving during each send, a turn stops after 2 batches and returns 2.
    /// </summary>
    internal static async Task<int> SendPropertySyncTurnAsync(
        Func<Task<bool>> sendNextBatchAsync,
        int maxBatchCount = 2)
    {
        ArgumentNullException.ThrowIfNull(sendNextBatchAsync);

        var sentBatchCount = 0;
        while (sentBatchCount < maxBatchCount && await sendNextBatchAsync())
        {
            sentBatchCount++;
        }

        return sentBatchCount;
    }

    /// <summary>
    /// Not reentrant: beginning a second barrier throws.
    /// </summary>
    private void BeginPropertySyncReadBarrier()
    {
        lock (_propertySyncQueueSync)
        {
            if (_propertySyncReadBarrierActive)
            {
                throw new InvalidOperationException(
                    "A property sync read barrier is already active.");
            }

            _propertySyncReadBarrierActive = true;
        }
    }

    /// <summary>
    /// Does nothing when no barrier is active. On cancellation both sets are cleared. Otherwise the
    /// deferred edits are merged into the pending set and a drain starts if none is running.
    /// </summary>
    private void EndPropertySyncReadBarrier(CancellationToken token)
    {
        lock (_propertySyncQueueSync)
        {
            if (!_propertySyncReadBarrierActive)
            {
                return;
            }

            _propertySyncReadBarrierActive = false;
            if (token.IsCancellationRequested)
            {
                _pendingPropertySyncValues.Clear();
                _deferredPropertySyncValues.Clear();
                return;
            }

            MergeDeferredPropertySyncValues(
                _pendingPropertySyncValues,
                _deferredPropertySyncValues);
            if (_pendingPropertySyncValues.Count > 0 &&
                _propertySyncTask.IsCompleted)
            {
                _propertySyncTask = DrainPropertySyncQueueAsync(token);
            }
        }
    }

    /// <summary>
    /// Runs apply under the queue lock with the readback flag set, so property changes raised
    /// synchronously during apply are not queued. apply receives the edits deferred during the
    /// barrier.
    /// </summary>
    private void ApplyHardwareReadbackValues(
        Action<IReadOnlyDictionary<MultiMaxCommand, object?>> apply)
    {
        lock (_propertySyncQueueSync)
        {
            _applyingHardwareReadbackValues = true;
            try
            {
                apply(_deferredPropertySyncValues);
            }
            finally
            {
                _applyingHardwareReadbackValues = false;
            }
        }
    }

    /// <summary>
    /// Example: pending {Delay:1, Range:5}; setting Delay to 2 gives {Range:5, Delay:2}.
    /// </summary>
    internal static void SetLatestPropertySyncValue(
        OrderedDictionary<MultiMaxCommand, object?> pendingValues,
        MultiMaxCommand command,
        object? value)
    {
        // Remove and re-add to preserve user intent order while making the command's
        // latest value win when the user changes the same field repeatedly.
        pendingValues.Remove(command);
        pendingValues.Add(command, value);
    }

    /// <summary>
    /// Returns the entries in insertion order and empties the dictionary; a null or empty input
    /// yields an empty array.
    /// </summary>
    internal static CommandArgument[] TakeLatestPropertySyncBatch(
        OrderedDictionary<MultiMaxCommand, object?> pendingValues)
    {
        if (pendingValues is null || pendingValues.Count == 0)
        {
            return Array.Empty<CommandArgument>();
        }

        var batch = pendingValues
            .Select(item => new CommandArgument(item.Key, item.Value))
            .ToArray();
        pendingValues.Clear();
        return batch;
    }

    /// <summary>
    /// Deferred entries override pending ones for the same command and move to the end; the
    /// deferred set is emptied afterward.
    /// </summary>
    internal static void MergeDeferredPropertySyncValues(
        OrderedDictionary<MultiMaxCommand, object?> pendingValues,
        OrderedDictionary<MultiMaxCommand, object?> deferredValues)
    {
        if (pendingValues is null || deferredValues is null)
        {
            return;
        }

        foreach (var entry in deferredValues)
        {
            SetLatestPropertySyncValue(pendingValues, entry.Key, entry.Value);
        }

        deferredValues.Clear();
    }

    /// <summary>
    /// Puts the failed items back at the front in their original order, skipping null items and
    /// commands with a newer queued value. Example: failed [Delay:1, Range:5] with pending
    /// {Range:6} gives {Delay:1, Range:6}.
    /// </summary>
    internal static void RestoreFailedPropertySyncBatch(
        OrderedDictionary<MultiMaxCommand, object?> pendingValues,
        IEnumerable<CommandArgument> failedBatch)
    {
        if (failedBatch is null)
        {
            return;
        }

        var failedItems = failedBatch
            // Keep a value queued after the failed send started; user intent
            // accumulated during the hardware write is newer than the batch.
            .Where(item => item?.Command is MultiMaxCommand command &&
                           !pendingValues.ContainsKey(command))
            .ToArray();

        // Inserting at index 0 while walking backwards keeps the batch's original order at the
        // front.
        for (var index = failedItems.Length - 1; index >= 0; index--)
        {
            var item = failedItems[index];
            pendingValues.Insert(0, item.Command!.Value, item.Argument);
        }
    }

    /// <summary>
    /// Moves the deferred edits into the pending set without starting a drain. Returns whether
    /// anything was moved.
    /// </summary>
    private bool PromoteDeferredPropertySyncValues()
    {
        lock (_propertySyncQueueSync)
        {
            if (_deferredPropertySyncValues.Count == 0)
            {
                return false;
            }

            MergeDeferredPropertySyncValues(
                _pendingPropertySyncValues,
                _deferredPropertySyncValues);
            return true;
        }
    }

    /// <summary>
    /// Does not acquire _liveHardwareReadGate itself. It sends batches until none are left, and a
    /// failed batch is restored before the exception propagates.
    /// </summary>
    private async Task FlushPropertySyncWhileHoldingHardwareGateAsync(
        CancellationToken token)
    {
        while (await SendNextPropertySyncBatchAsync(token))
        {
            token.ThrowIfCancellationRequested();
        }
    }

    /// <summary>
    /// Only affects whether new property changes are queued; values already pending still drain.
    /// </summary>
    private void SetPropertySyncEnabled(bool enabled)
    {
        _propertySyncEnabled = enabled;
    }
}
