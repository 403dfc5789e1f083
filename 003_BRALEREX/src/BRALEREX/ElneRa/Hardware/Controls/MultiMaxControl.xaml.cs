/*
 * Captures a MultiMax measurement from a WinUI user control and sizes the graph's x-axis. The
 * Capture button locks the measurement inputs and takes the live hardware read gate and a
 * property-sync read barrier. It then repeats a flush, settings, wave, trigger and measurement
 * refresh until a snapshot commits under the property-sync lock. The committed view-model values
 * are copied into a CaptureMeasurement on a worker thread. A capture that fails the quality rules
 * is parked behind a low-quality dialog that needs a note; any other capture goes to
 * CaptureCommand through ExecuteCapture. SeedGraphWindow raises the awaiting-fresh-window flag
 * that blocks capture until a new graph window is accepted.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Buffers;
using System.Text.Json;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using CommunityToolkit.WinUI.UI.Controls;
using LiveChartsCore.SkiaSharpView;
using BRALEREX.ElneRa.Communication;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Maths;
using QualityRatingDto = global::BRALEREX.ElneRa.Http.TaggedHardware.QualityRatingDto;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl : UserControl
{
    private const double NormalizeTargetTemp = 20d;
    private const double NavPaneCompactLength = 48d;
    private const double HiddenNavPaneCompactLength = 0d;
    private const double StartupMaterialVelocity = 5892.8;
    private const double StartupMaterialStress = 0.274;
    private const double StartupMaterialTempCoef = 102.6;
    private const string StartupUnits = "MM HR";
    private const string StartupMaterial = "GR.10.9";
    private const double TemperatureTrendThresholdCelsius = 0.3;
    private const string TemperatureStableImage = "\uE72A";
    private const string TemperatureRisingImage = "\uE74A";
    private const string TemperatureFallingImage = "\uE74B";
    private const string DefaultQualityScoreImage = "-";
    private const double MinimumPolarityProgressImprovement = 1d;
    private const double QualityTuningReadbackTolerance = 0.11;

    private double? capturedConfirmCalibrationBaselineOffsetMm;
    private MultiMaxHardwareViewModel viewModel = null!;
    private MultiMaxReferenceViewModel? origin;
    /// <summary>
    /// Control-wide cancellation source; each capture's token is linked to it, so cancelling it
    /// also cancels an in-flight capture.
    /// </summary>
    private CancellationTokenSource? _ctsControl;
    private Task? _liveRefreshTask;
    private Task? _releaseResourcesTask;
    private bool _propertySyncReadBarrierActive;
    private bool _propertySyncEnabled;
    private bool _debugGraphRefreshEnabled;
    private bool _applyingHardwareReadbackValues;
    private bool _captureInProgress;
    /// <summary>
    /// Source of the capture currently running, or null; the finally block clears it only if it
    /// still refers to that capture's own source.
    /// </summary>
    private CancellationTokenSource? _captureCts;
    private const double CommandValueTolerance = 0.0001;
    private bool _initialZeroWindowRecoveryAttempted;
    private bool _startupZeroWindowDetected;
    private bool _initialZeroWindowRecoveryInProgress;
    private long _completedManualAutoSetVersion;

    /// <summary>
    /// Capture is blocked while SeedGraphWindow's flag is set or, outside debug mode, while no
    /// accepted graph window exists; debug mode skips the second check.
    /// </summary>
    private bool AwaitingFreshGraphWindow =>
        Volatile.Read(ref _awaitingFreshGraphWindow) != 0 ||
        !DebugModeEnabled && CaptureAcceptedGraphWindow() is null;

    #region event handler

    /// <summary>
    /// Runs the whole capture on the UI thread; _captureInProgress stops a second click from
    /// starting a parallel capture.
    /// </summary>
    private async void CaptureButton_Click(object sender, RoutedEventArgs e)
    {
        if (_captureInProgress || AwaitingFreshGraphWindow)
            return;

        _captureInProgress = true;
        // A linked source lets either this capture's own source or _ctsControl cancel the gate
        // wait and the refreshes.
        var captureCts = _ctsControl is null ? new CancellationTokenSource() : CancellationTokenSource.CreateLinkedTokenSource(_ctsControl.Token);
        _captureCts = captureCts;
        var token = captureCts.Token;
        var gateHeld = false;
        var propertySyncReadBarrierActive = false;
        // The panel's prior enabled state is saved so the finally block restores it rather than
        // forcing it on.
        var measurementInputsWereEnabled = MeasurementAdvancedView?.IsEnabled ?? false;
        if (MeasurementAdvancedView is not null)
            MeasurementAdvancedView.IsEnabled = false;

        try
        {
            await AppControl.ShowLoadingAsync();
            // gateHeld is set only after the wait succeeds, so the finally block never releases a
            // gate this call did not take.
            await _liveHardwareReadGate.WaitAsync(token);
            gateHeld = true;
            BeginPropertySyncReadBarrier();
            propertySyncReadBarrierActive = true;

            Task<CaptureMeasurement>? capturedMeasurementTask = null;
            GraphWindowSnapshot? capturedGraphWindow = null;
            var qualityFailed = false;
            // This callback runs after each refresh pass; returning false makes the loop flush and
            // refresh again, returning true ends it.
            if (!await RefreshMeasurementSettingsForCaptureAsync(
                token,
                () =>
                {
                    // The lock keeps property-sync values from being queued between the
                    // deferred-queue check and the snapshot read.
                    lock (_propertySyncQueueSync)
                    {
                        // Settings changed during the refresh, so they are merged into the pending
                        // queue and the pass is retried; the snapshot would otherwise describe
                        // stale hardware settings.
                        if (_deferredPropertySyncValues.Count > 0)
                        {
                            MergeDeferredPropertySyncValues(_pendingPropertySyncValues, _deferredPropertySyncValues);
                            return false;
                        }

                        // Returning true with no task ends the loop, and the null task then
                        // produces the zero-length toast below.
                        if (!CaptureIsAboveThreshold())
                            return true;

                        // Outside debug mode a missing accepted window means the graph is still
                        // stale, so another refresh pass is requested.
                        capturedGraphWindow = DebugModeEnabled ? null : CaptureAcceptedGraphWindow();
                        if (!DebugModeEnabled && capturedGraphWindow is null)
                            return false;

                        var rawGraphData = ResolveRawGraphDataForCapture();
                        // The same raw bytes are stored on the view model before the quality rules
                        // run, so the rating and the capture judge identical data.
                        viewModel.RawGraphData = rawGraphData;
                        if (QualityControlEnabled)
                        {
                            UpdateQualityRulesResult(true);
                            qualityFailed = QualityRulesPanel?.CreateQualityRating() is null || QualityRulesPanel.IsBelowExpectations;
                        }

                        var quality = QualityControlEnabled ? QualityRulesPanel?.CreateQualityRating() : null;
                        // All view-model values are read synchronously inside the lock; only the
                        // Base64 conversion runs later on a worker thread.
                        capturedMeasurementTask = CreateCaptureMeasurementAsync(rawGraphData, quality);
                        return true;
                    }
                }))
            {
                // A failed or invalid refresh ends the capture here; the debug path and the
                // settings check raise their own notifications first.
                return;
            }

            if (capturedMeasurementTask is null)
            {
                AppControl.SetToast(
                    Strings.common_multimax,
                    string.Format(Strings.multimax_zero_length_fail, FormatMeasurementLength(viewModel.CalculatedLength, Mode)),
                    InfoBarSeverity.Error);
                return;
            }

            var capturedMeasurement = await capturedMeasurementTask;
            token.ThrowIfCancellationRequested();

            // If the graph window moved while the measurement was being built, the capture is
            // dropped without a message.
            if (!DebugModeEnabled && !IsCurrentGraphWindow(capturedGraphWindow!))
                return;

            // A failed rating parks the measurement and opens the dialog, and ExecuteCapture runs
            // only from LowQualityContinue_Click.
            if (qualityFailed)
            {
                _pendingLowQualityCapture = capturedMeasurement;
                LowQualityDialogOpen = true;
                UpdateLowQualityNoteState();
                return;
            }

            ExecuteCapture(capturedMeasurement);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            return;
        }
        catch (Exception ex)
        {
            AppControl.SetToast(Strings.common_multimax, ex.Message, InfoBarSeverity.Error);
        }
        finally
        {
            // The barrier is ended before the gate is released, the reverse of the order in which
            // they were taken.
            if (propertySyncReadBarrierActive)
                EndPropertySyncReadBarrier(token);
            if (gateHeld)
                _liveHardwareReadGate.Release();
            if (MeasurementAdvancedView is not null)
                MeasurementAdvancedView.IsEnabled = measurementInputsWereEnabled;
            if (ReferenceEquals(_captureCts, captureCts))
                _captureCts = null;
            captureCts.Dispose();
            _captureInProgress = false;
            AppControl.HideLoading();
        }
    }

    /// <summary>
    /// Debug mode validates the current delay and range once and commits once without touching
    /// hardware, so a false commit ends the capture with no retry.
    /// </summary>
    private async Task<bool> RefreshMeasurementSettingsForCaptureAsync(
        CancellationToken ct,
        Func<bool> tryCommitSnapshot)
    {
        if (DebugModeEnabled)
        {
            if (viewModel is not null && HasValidMeasurementWindow(viewModel.Delay, viewModel.Range))
                return tryCommitSnapshot();

            MarkMeasurementInvalid(ct);
            NotifyInvalidResponse(Strings.multimax_invalid_measurement_settings);
            return false;
        }

        // Non-debug order per pass: flush pending property sync, read settings, refresh the
        // quality wave, then recalibrate the trigger and the measurement.
        return await RefreshStableCaptureSnapshotAsync(
            () => FlushPropertySyncWhileHoldingHardwareGateAsync(ct),
            async () =>
            {
                if (!await GetMeasurementValues(ct, true))
                    return false;

                if (viewModel is null || !HasValidMeasurementWindow(viewModel.Delay, viewModel.Range))
                {
                    MarkMeasurementInvalid(ct);
                    NotifyInvalidResponse(Strings.multimax_invalid_measurement_settings);
                    return false;
                }

                return true;
            },
            () => RefreshQualityWaveAsync(ct),
            () => RecalibrateHardwareTrigger(ct),
            () => RecalibrateMeasurement(ct),
            tryCommitSnapshot);
    }

    /// <summary>
    /// Maintains one capture's hardware-settings barrier. If the snapshot cannot be
    /// committed after the settings, graph, trigger and timing refresh, the pending
    /// property sync is flushed and the refresh sequence is restarted.
    /// </summary>
    internal static async Task<bool> RefreshStableCaptureSnapshotAsync(
        Func<Task> flushPropertySyncAsync,
        Func<Task<bool>> refreshSettingsAsync,
        Func<Task<bool>> refreshWaveAsync,
        Func<Task<bool>> refreshOverlayAsync,
        Func<Task<bool>> refreshMeasurementAsync,
        Func<bool> tryCommitSnapshot)
    {
        ArgumentNullException.ThrowIfNull(flushPropertySyncAsync);
        ArgumentNullException.ThrowIfNull(refreshSettingsAsync);
        ArgumentNullException.ThrowIfNull(refreshWaveAsync);
        ArgumentNullException.ThrowIfNull(refreshOverlayAsync);
        ArgumentNullException.ThrowIfNull(refreshMeasurementAsync);
        ArgumentNullException.ThrowIfNull(tryCommitSnapshot);

        // The flush runs at the start of every pass, so values merged by a rejected commit are
        // written before the next read. The loop ends only when a refresh step returns false or a
        // commit succeeds.
        do
        {
            await flushPropertySyncAsync();

            if (!await refreshSettingsAsync() ||
                !await refreshWaveAsync() ||
                !await refreshOverlayAsync() ||
                !await refreshMeasurementAsync())
            {
                return false;
            }
        }
        while (!tryCommitSnapshot());

        return true;
    }

    /// <summary>
    /// With quality control on, the view-model bytes the rules will inspect come first; otherwise
    /// the latest cached bytes, then the view-model bytes, then an empty array.
    /// </summary>
    private byte[] ResolveRawGraphDataForCapture()
    {
        if (QualityControlEnabled && viewModel.RawGraphData is { Length: > 0 })
            return viewModel.RawGraphData;

        // Read into a local once, so the length test and the returned value use the same array.
        var cachedGraphData = _latestRawGraphData;
        return cachedGraphData.Length > 0
            ? cachedGraphData
            : viewModel.RawGraphData ?? [];
    }

    private Task<CaptureMeasurement> CreateCaptureMeasurementAsync(
        byte[] rawGraphData,
        QualityRatingDto? quality)
    {
        // The timestamp is UTC and is taken when the snapshot is built, not when the worker task
        // runs.
        var date = DateTime.UtcNow;
        var delay = viewModel.Delay;
        var gain = viewModel.Gain;
        var gate = viewModel.Gate1;
        var graphBase64 = viewModel.GraphBase64;
        var polarity = viewModel.Polarity;
        var temperature = viewModel.Temp;
        var threshold = viewModel.Thresh1;
        var timeValue = viewModel.MeasuredTimeInNS;
        var velocity = viewModel.Velocity;
        var width = viewModel.Range;
        var apxLength = viewModel.ApproxLen;

        // Empty TriggerPoint yields the element type's default for both start and end.
        var triggerStart = viewModel.TriggerPoint.FirstOrDefault();
        var triggerEnd = viewModel.TriggerPoint.LastOrDefault();
        var overlayThreshold = viewModel.OverlayThreshold;
        var overlayZeroX = viewModel.OverlayZeroX;
        var overlayStart = viewModel.OverlayStart;
        var overlayStop = viewModel.OverlayStop;
        var overlayFlank = viewModel.OverlayFlank;

        // The low-quality continue path overwrites this comment with the note entered in the
        // dialog.
        var comment = viewModel.Message?.Trim() ?? string.Empty;
        return Task.Run(() =>
        {
            return new CaptureMeasurement
            {
                Date = date,
                Delay = delay,
                Gain = gain,
                Gate = gate,
                RawGraph = ResolveRawGraphBase64ForCapture(rawGraphData),
                Graph = ResolveGraphBase64ForCapture(rawGraphData, graphBase64),
                Polarity = polarity,
                TemperatureInDegreeCelcius = temperature,
                Threshold = threshold,
                TimeValueInNS = timeValue,
                Velocity = velocity,
                Width = width,
                ApxLength = apxLength,
                TriggerStart = triggerStart,
                TriggerEnd = triggerEnd,
                OverlayThreshold = overlayThreshold,
                OverlayZeroX = overlayZeroX,
                OverlayStart = overlayStart,
                OverlayStop = overlayStop,
                OverlayFlank = overlayFlank,
                Comment = comment,
                Quality = quality,
                Type = string.Empty
            };
        });
    }

    private static string ResolveRawGraphBase64ForCapture(byte[] rawGraphData)
    {
        // A null array is converted as empty, so RawGraph is always produced.
        return MultiMaxHelpers.ConvertGraphWaveToBase64(rawGraphData ?? Array.Empty<byte>());
    }

    private void ExecuteCapture(CaptureMeasurement capturedMeasurement)
    {
        // Written as a negated comparison so NaN is also rejected, because NaN > 5000 is false.
        // This repeats the threshold check because the low-quality path reaches here without
        // CaptureIsAboveThreshold.
        if (capturedMeasurement is null || !(capturedMeasurement.TimeValueInNS > 5000))
        {
            AppControl.SetToast(
                Strings.common_multimax,
                string.Format(Strings.multimax_zero_length_fail, FormatMeasurementLength(viewModel?.CalculatedLength ?? 0, Mode)),
                InfoBarSeverity.Error);

            return;
        }

        // The captured measurement's own window check guards against settings that became invalid
        // after the commit.
        if (!capturedMeasurement.HasValidMeasurementWindow())
        {
            MarkMeasurementInvalid(default);
            AppControl.SetToast(
                Strings.common_multimax,
                Strings.multimax_invalid_measurement_settings,
                InfoBarSeverity.Error);

            return;
        }

        // If CanExecute is false nothing changes, and any open low-quality dialog stays open with
        // its parked measurement.
        if (CaptureCommand?.CanExecute(capturedMeasurement) == true)
        {
            // Cancelling _ctsControl also cancels any capture token linked to it.
            _ctsControl?.Cancel();
            LowQualityDialogOpen = false;
            _pendingLowQualityCapture = null;
            CaptureCommand.Execute(capturedMeasurement);
        }
    }

    /// <summary>
    /// An existing rendered graph string wins; otherwise a 501-byte buffer goes through
    /// ConvertGraphBytesToWaveV2 first, and any other length, including empty, is converted as it
    /// is.
    /// </summary>
    private static string ResolveGraphBase64ForCapture(byte[] rawGraphData, string graphBase64)
    {
        if (!string.IsNullOrWhiteSpace(graphBase64))
            return graphBase64;

        if (rawGraphData is null || rawGraphData.Length != 501)
            return MultiMaxHelpers.ConvertGraphWaveToBase64(rawGraphData ?? Array.Empty<byte>());

        return MultiMaxHelpers.ConvertGraphWaveToBase64(
            MultiMaxHelpers.ConvertGraphBytesToWaveV2(rawGraphData));
    }

    /// <summary>
    /// Every condition must hold: a view model, a graph window that is not stale, a valid
    /// measurement, a measured time above 5000 ns and a valid delay/range window.
    /// </summary>
    private bool CaptureIsAboveThreshold()
    {
        return viewModel is not null &&
            !AwaitingFreshGraphWindow &&
            viewModel.MeasurementIsValid &&
            viewModel.MeasuredTimeInNS > 5000 &&
            HasValidMeasurementWindow(viewModel.Delay, viewModel.Range);
    }

    private void UpdateLowQualityNoteState()
    {
        LowQualityNoteMissing = string.IsNullOrWhiteSpace(viewModel?.Message);
        // Continuing needs a non-blank note and a graph window that is not stale.
        LowQualityCaptureCanContinue = !LowQualityNoteMissing && !AwaitingFreshGraphWindow;
    }

    private async void LowQualityContinue_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            UpdateLowQualityNoteState();
            if (LowQualityNoteMissing || AwaitingFreshGraphWindow)
                return;

            // Without a parked capture, a new snapshot is built straight from current data, with
            // no gate, barrier or hardware refresh.
            var capturedMeasurement = _pendingLowQualityCapture ??
                                      await CreateCaptureMeasurementAsync(
                                          ResolveRawGraphDataForCapture(),
                                          QualityRulesPanel?.CreateQualityRating());
            // The comment is refreshed because the note was typed after the snapshot was taken.
            capturedMeasurement.Comment = viewModel.Message?.Trim() ?? string.Empty;
            ExecuteCapture(capturedMeasurement);
        }
        catch (Exception ex)
        {
            AppControl.SetToast(Strings.common_multimax, ex.Message, InfoBarSeverity.Error);
        }
    }

    /// <summary>
    /// Discards the parked measurement; nothing is sent to CaptureCommand.
    /// </summary>
    private void LowQualityCancel_Click(object sender, RoutedEventArgs e)
    {
        _pendingLowQualityCapture = null;
        LowQualityDialogOpen = false;
    }

    #endregion

    #region functions

    public static string FormatMeasurementLength(double value, MultiMaxMode mode)
    {
        // Elongation mode shows three decimals and the other modes show two, so 12.3456 appears as
        // "12.346" in Elongation mode and "12.35" otherwise.
        return NumberDisplayFormat.Format(value, mode == MultiMaxMode.Elongation ? 3 : 2);
    }

    private const int MaxPropertySyncBatchesPerHardwareTurn = 2;

    /// <summary>
    /// Invalid inputs yield NaN limits, which are assigned to the graph as they are.
    /// </summary>
    private void UpdateGraphViewport()
    {
        if (MeasurementGraph is null || viewModel is null)
            return;

        var (xAxisMinLimit, xAxisMaxLimit) = CalculateGraphViewport(
            viewModel.Delay,
            viewModel.Range,
            viewModel.SensorOffsetLengthMm);
        MeasurementGraph.XAxisMinLimit = xAxisMinLimit;
        MeasurementGraph.XAxisMaxLimit = xAxisMaxLimit;
    }

    /// <summary>
    /// The window starts at delay minus sensor offset and spans range; for example delay 100, range
    /// 50, offset 10 gives (90, 140). Delay and range must be finite and positive, while the offset
    /// only needs to be finite and may be negative.
    /// </summary>
    internal static (double Min, double Max) CalculateGraphViewport(
        double delay,
        double range,
        double sensorOffset)
    {
        if (!double.IsFinite(delay) || delay <= 0 ||
            !double.IsFinite(range) || range <= 0 ||
            !double.IsFinite(sensorOffset))
        {
            return (double.NaN, double.NaN);
        }

        return (delay - sensorOffset, delay - sensorOffset + range);
    }

    internal static bool ResolveMeasurementValidity(
        bool measurementIsValid,
        bool awaitingFreshGraphWindow,
        bool hasValidWindow,
        bool hasGraphData)
    {
        // Valid only when all four inputs agree, so a stale graph window or missing graph data
        // alone invalidates the measurement.
        return measurementIsValid && !awaitingFreshGraphWindow && hasValidWindow && hasGraphData;
    }

    /// <summary>
    /// Does nothing for an invalid delay/range, so the flag is raised only for a window that can be
    /// seeded.
    /// </summary>
    private void SeedGraphWindow()
    {
        if (viewModel is null || !HasValidMeasurementWindow(viewModel.Delay, viewModel.Range))
            return;

        // The seed records the connection generation along with delay and range.
        _graphWindowState.Seed(viewModel.Delay, viewModel.Range, MultiMax.ConnectionGeneration);
        // Volatile.Write pairs with the Volatile.Read in AwaitingFreshGraphWindow, which blocks
        // capture until a fresh window arrives.
        Volatile.Write(ref _awaitingFreshGraphWindow, 1);
        // Resets the last queued revision to -1, and measurement validity is cleared before the
        // viewport is recalculated.
        Interlocked.Exchange(ref _lastQueuedGraphWindowRevision, -1);
        viewModel.MeasurementIsValid = false;
        UpdateGraphViewport();
    }

    #endregion
}
