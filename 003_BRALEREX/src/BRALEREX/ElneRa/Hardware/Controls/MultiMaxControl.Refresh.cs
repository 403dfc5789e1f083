/*
 * Starts, feeds and recovers the MultiMax measurement session, and reads device values back into
 * the view model. StartMultiMaxCommunication prepares the graph, starts the RF wave stream and
 * then leaves RunLiveRefreshLoopAsync running until the token is cancelled. On each pass the loop
 * recovers the measurement window, recalibrates, refreshes the trigger overlay and hydrates
 * startup values. Hardware reads run one at a time through _liveHardwareReadGate, and property
 * sync is switched off while readbacks are written to the view model. A one-time zero-window
 * recovery can stop the stream, run auto-set, reread all values and restart the stream, holding
 * both the quality auto-set gate and the read gate throughout.
 */
#nullable disable
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl
{
    /// <summary>
    /// Property sync is re-enabled only when restorePropertySync is true and the token was not
    /// cancelled. Batch callers such as FetchAllHardwareValuesAsync pass false so sync stays off
    /// across all their readbacks until they restore it themselves.
    /// </summary>
    private async Task GetGeometryValues(CancellationToken ct = default, bool restorePropertySync = true)
    {
        SetPropertySyncEnabled(false);
        try
        {
            // The four commands go out in one request, and the response indices 0 to 3 follow the
            // argument order, which the GetAt calls below rely on.
            var responses = await MultiMax.GetMultipleAsync(ct,
                new CommandArgument(MultiMaxCommand.Quan),
                new CommandArgument(MultiMaxCommand.PWidth),
                new CommandArgument(MultiMaxCommand.PVolt),
                new CommandArgument(MultiMaxCommand.Digitizer)
            );
            ct.ThrowIfCancellationRequested();

            // If any of the four answers is missing or blank, the whole batch is dropped and the
            // view model keeps its earlier values.
            if (!HasCompleteResponses(responses, expectedCount: 4))
                return;

            // A field whose command is a key in the deferred set is left untouched, so a value
            // still waiting to be synced is not replaced by the device's reading.
            ApplyHardwareReadbackValues(deferredValues =>
            {
                if (!deferredValues.ContainsKey(MultiMaxCommand.Quantity))
                    viewModel.Quantity = GetAt(responses, 0);
                if (!deferredValues.ContainsKey(MultiMaxCommand.PWidth))
                    viewModel.PWidth = GetAt(responses, 1);
                if (!deferredValues.ContainsKey(MultiMaxCommand.PVolt))
                    viewModel.PVolt = GetAt(responses, 2);
                if (!deferredValues.ContainsKey(MultiMaxCommand.Digitizer))
                    viewModel.Digitizer = GetAt(responses, 3);
            });
        }
        finally
        {
            // After cancellation, sync is left disabled.
            if (restorePropertySync && !ct.IsCancellationRequested)
                SetPropertySyncEnabled(true);
        }
    }

    /// <summary>
    /// Rev is the only field checked against the deferred set, so About and SN are always
    /// overwritten once all three answers are non-blank.
    /// </summary>
    private async Task GetAboutValues(CancellationToken ct = default, bool restorePropertySync = true)
    {
        SetPropertySyncEnabled(false);
        try
        {
            var responses = await MultiMax.GetMultipleAsync(ct,
                new CommandArgument(MultiMaxCommand.Rev),
                new CommandArgument(MultiMaxCommand.About),
                new CommandArgument(MultiMaxCommand.SN)
            );
            ct.ThrowIfCancellationRequested();

            if (!HasCompleteResponses(responses, expectedCount: 3))
                return;

            ApplyHardwareReadbackValues(deferredValues =>
            {
                if (!deferredValues.ContainsKey(MultiMaxCommand.Rev))
                    viewModel.Rev = GetAt(responses, 0);

                viewModel.About = GetAt(responses, 1);
                viewModel.SN = GetAt(responses, 2);
            });
        }
        finally
        {
            if (restorePropertySync && !ct.IsCancellationRequested)
                SetPropertySyncEnabled(true);
        }
    }

    /// <summary>
    /// An index outside the array yields null instead of throwing; for example, index 3 on a
    /// three-element array returns null.
    /// </summary>
    private string GetAt(string[] responses, int index)
    {
        if (responses == null || index < 0 || index >= responses.Length)
            return null;

        return responses[index];
    }

    /// <summary>
    /// Only the first expectedCount entries must be non-blank, and extra entries are ignored. For
    /// example, ["1", "", "x", "y"] with a count of 4 fails on index 1.
    /// </summary>
    private static bool HasCompleteResponses(string[] responses, int expectedCount)
    {
        if (responses == null || responses.Length < expectedCount)
            return false;

        for (var i = 0; i < expectedCount; i++)
        {
            if (string.IsNullOrWhiteSpace(responses[i]))
                return false;
        }

        return true;
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse as one and a half whatever the UI locale.
    /// NumberStyles.Float also accepts a sign, an exponent and surrounding whitespace, but not
    /// thousands separators.
    /// </summary>
    private static bool TryParseDouble(string raw, out double value)
        => double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    private static bool TryParseInt(string raw, out int value)
        => int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Three tests are tried in turn: trimmed text equal ignoring case, then numbers within 0.0001,
    /// then enum equivalence when enumType is given. For example, "2.50000" against 2.5 fails the
    /// text test but passes the numeric one. A blank current value or a null expected value is
    /// never a match.
    /// </summary>
    private static bool MatchesCommandValue(string currentValue, object expectedValue, Type enumType = null)
    {
        if (string.IsNullOrWhiteSpace(currentValue) || expectedValue is null)
            return false;

        // Formatting with the invariant culture keeps a double such as 2.5 as "2.5", so it can be
        // compared with device text.
        var expectedText = Convert.ToString(expectedValue, CultureInfo.InvariantCulture);
        if (string.IsNullOrWhiteSpace(expectedText))
            return false;

        if (string.Equals(currentValue.Trim(), expectedText.Trim(), StringComparison.OrdinalIgnoreCase))
            return true;

        if (TryParseDouble(currentValue, out var currentNumeric)
            && TryParseDouble(expectedText, out var expectedNumeric)
            && Math.Abs(currentNumeric - expectedNumeric) <= 0.0001)
            return true;

        // Without an enum type, values that fail the text and numeric tests are treated as
        // different.
        if (enumType is null)
            return false;

        return TryConvertToEnum(enumType, expectedValue, out var expectedEnum)
               && TryConvertToEnum(enumType, currentValue, out var currentEnum)
               && Equals(expectedEnum, currentEnum);
    }

    /// <summary>
    /// Conversion is tried from the strictest form to the loosest: the value already of the enum
    /// type, then a defined integer value, then a defined name, then a field name or Description
    /// text compared after separators are removed. For example, "7" on an enum without a member 7
    /// fails the integer and name steps, and it then matches only if a field's normalized name or
    /// description is "7".
    /// </summary>
    private static bool TryConvertToEnum(Type enumType, object value, out object enumValue)
    {
        enumValue = null;

        if (enumType == null || !enumType.IsEnum || value == null)
            return false;

        if (value.GetType() == enumType)
        {
            enumValue = value;
            return true;
        }

        var raw = Convert.ToString(value, CultureInfo.InvariantCulture);
        if (string.IsNullOrWhiteSpace(raw))
            return false;

        // An integer string is mapped by value first, so "1" means the member with value 1, not a
        // member whose name happens to be "1".
        if (TryParseInt(raw, out var rawInt))
        {
            var parsedFromInt = Enum.ToObject(enumType, rawInt);
            if (Enum.IsDefined(enumType, parsedFromInt))
            {
                enumValue = parsedFromInt;
                return true;
            }
        }

        // Enum.TryParse can also accept numbers or comma-joined names, so IsDefined keeps only
        // results that are a single declared member.
        if (Enum.TryParse(enumType, raw.Trim(), true, out var parsedByName))
        {
            if (Enum.IsDefined(enumType, parsedByName))
            {
                enumValue = parsedByName;
                return true;
            }
        }

        // Public static fields of an enum type are its members. Normalizing both sides lets
        // "Very-High" or "very high" match a member named VeryHigh, or a member whose Description
        // reads that way.
        var normalized = NormalizeCommandValue(raw);
        foreach (var field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            var fieldName = NormalizeCommandValue(field.Name);
            if (string.Equals(fieldName, normalized, StringComparison.OrdinalIgnoreCase))
            {
                enumValue = field.GetValue(null);
                return true;
            }

            var descriptionAttribute = field.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>();
            var descriptionName = NormalizeCommandValue(descriptionAttribute?.Description);
            if (string.Equals(descriptionName, normalized, StringComparison.OrdinalIgnoreCase))
            {
                enumValue = field.GetValue(null);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Spaces, underscores, dots and hyphens are removed, so "Auto_Set 2.0" becomes "AutoSet20".
    /// Null or blank input gives an empty string.
    /// </summary>
    private static string NormalizeCommandValue(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return string.Empty;

        return value
            .Replace(" ", string.Empty, StringComparison.Ordinal)
            .Replace("_", string.Empty, StringComparison.Ordinal)
            .Replace(".", string.Empty, StringComparison.Ordinal)
            .Replace("-", string.Empty, StringComparison.Ordinal)
            .Trim();
    }

    /// <summary>
    /// Shows the message as an error toast under the shared MultiMax title.
    /// </summary>
    private static void NotifyInvalidResponse(string message)
    {
        AppControl.SetToast(
            BRALEREX.ElneRa.Shared.Localization.Strings.common_multimax,
            message,
            InfoBarSeverity.Error
        );
    }

    /// <summary>
    /// Returns false without touching the device when the token is already cancelled or the
    /// settings fail validation. Otherwise it seeds the graph with sync off, starts the stream,
    /// runs zero-window recovery if startup flagged it, starts the loop and returns true.
    /// </summary>
    private async Task<bool> StartMultiMaxCommunication(CancellationToken ct)
    {
        if (ct.IsCancellationRequested)
            return false;

        // Clearing these flags lets RecoverInitialZeroMeasurementWindowAsync make one attempt per
        // start.
        _initialZeroWindowRecoveryAttempted = false;
        _startupZeroWindowDetected = false;

        if (!ValidateSettings())
            return false;

        if (viewModel is not null)
            ClearGraphState(viewModel);

        SetPropertySyncEnabled(false);
        try
        {
            EnsureStartupMaterialDefaults();
            await PrepareMeasurementForFastStartupAsync(ct);
            ApplyCurrentSensorOffsetLengthForGraph();
            SeedGraphWindow();
        }
        finally
        {
            // Sync is turned back on before the stream starts, unless the start was cancelled.
            if (!ct.IsCancellationRequested)
                SetPropertySyncEnabled(true);
        }

        await StartRfWaveStreamAsync(ct);

        // The auto-set version is read here, so that a manual auto-set that completes before
        // recovery takes its gates makes recovery skip its own auto-set.
        if (_startupZeroWindowDetected)
        {
            var autoSetVersion = Volatile.Read(ref _completedManualAutoSetVersion);
            await RecoverInitialZeroMeasurementWindowAsync(
                ct,
                autoSetVersion
            );
        }

        // The loop task is stored and not awaited; it runs until the token is cancelled or an
        // unexpected error ends it.
        _liveRefreshTask = RunLiveRefreshLoopAsync(ct);

        return true;
    }

    /// <summary>
    /// The window snapshot from CaptureAcceptedGraphWindow goes with each frame to
    /// RecalibrateGraphValues. Null or empty frames, and frames that arrive after cancellation, are
    /// dropped.
    /// </summary>
    private Task StartRfWaveStreamAsync(CancellationToken ct)
    {
        return MultiMax.StartContinuousWithContextAsync(
            MultiMaxCommand.RFWave,
            CaptureAcceptedGraphWindow,
            (res, graphWindow, continuousCt) =>
            {
                if (continuousCt.IsCancellationRequested || res == null || res.Length == 0)
                    return Task.CompletedTask;

                RecalibrateGraphValues(res, graphWindow, continuousCt);
                return Task.CompletedTask;
            },
            ct: ct
        );
    }

    /// <summary>
    /// Each MinValue deadline makes its step due on the first pass. Later passes space them out by
    /// the overlay interval and the retry delay, and every pass ends with
    /// LiveMeasurementRefreshInterval.
    /// </summary>
    private async Task RunLiveRefreshLoopAsync(CancellationToken ct)
    {
        var nextOverlayRefresh = DateTimeOffset.MinValue;
        var nextStartupHydrationAttempt = DateTimeOffset.MinValue;
        var nextGraphWindowRecoveryAttempt = DateTimeOffset.MinValue;
        var hydratedStartupValues = false;

        try
        {
            while (!ct.IsCancellationRequested)
            {
                var recoverZeroWindow = false;
                var autoSetVersionAtZeroDetection = 0L;

                // Re-read the hardware delay/range while the graph lacks a
                // confirmed measurement window.
                var needsMeasurementRecovery = _graphWindowState.NeedsHardwareRecovery(
                    MultiMax.ConnectionGeneration);
                // A failed read postpones the next recovery by StartupHydrationRetryDelay. After a
                // successful read the deadline does not move, so the check can run again on the
                // next pass if the window is still unconfirmed.
                if (needsMeasurementRecovery &&
                    DateTimeOffset.UtcNow >= nextGraphWindowRecoveryAttempt)
                {
                    // The window is marked as waiting for fresh data before the reread.
                    MarkGraphWindowAwaitingFreshData();
                    var measured = await RunLiveHardwareOperationAsync(
                        () => ReadMeasurementValuesAsync(
                            ct, restorePropertySync: true, notifyZeroWindow: false),
                        ct,
                        protectPropertySync: true);
                    if (measured != MeasurementValuesReadStatus.Success)
                        nextGraphWindowRecoveryAttempt = DateTimeOffset.UtcNow + StartupHydrationRetryDelay;
                }

                await RunLiveHardwareOperationAsync(() => RecalibrateMeasurement(ct), ct);

                if (DateTimeOffset.UtcNow >= nextOverlayRefresh)
                {
                    await RunLiveHardwareOperationAsync(() => RecalibrateHardwareTrigger(ct), ct);
                    nextOverlayRefresh = DateTimeOffset.UtcNow + LiveOverlayRefreshInterval;
                }

                if (!hydratedStartupValues && DateTimeOffset.UtcNow >= nextStartupHydrationAttempt)
                {
                    var hydrationResult = await HydrateStartupValuesAfterStreamStartAsync(ct);
                    // ZeroWindow counts as hydrated because recovery handles it separately.
                    // ZeroWindowMaterialFailed keeps hydration retrying but still triggers
                    // recovery, which acts only once per start because of
                    // _initialZeroWindowRecoveryAttempted.
                    hydratedStartupValues =
                        hydrationResult is StartupHydrationResult.Success or StartupHydrationResult.ZeroWindow;
                    recoverZeroWindow =
                        hydrationResult is StartupHydrationResult.ZeroWindow or StartupHydrationResult.ZeroWindowMaterialFailed;

                    if (!hydratedStartupValues)
                        nextStartupHydrationAttempt = DateTimeOffset.UtcNow + StartupHydrationRetryDelay;

                    if (recoverZeroWindow)
                        autoSetVersionAtZeroDetection = Volatile.Read(ref _completedManualAutoSetVersion);
                }

                if (recoverZeroWindow)
                {
                    await RecoverInitialZeroMeasurementWindowAsync(
                        ct,
                        autoSetVersionAtZeroDetection);
                }

                // When the token is cancelled, the delay throws OperationCanceledException, which
                // the first catch treats as a normal stop.
                await Task.Delay(LiveMeasurementRefreshInterval, ct);
            }
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            // Normal disconnect / settings restart cancellation.
        }
        catch
        {
            // Any other failure ends the loop for good and marks the measurement invalid; the loop
            // does not restart itself.
            MarkMeasurementInvalid(ct);
        }
    }

    /// <summary>
    /// Material values are read only when the measurement read was not Invalid, and both reads
    /// happen behind the property-sync barrier. Cancellation is rethrown, and any other failure
    /// becomes Failed.
    /// </summary>
    private async Task<StartupHydrationResult> HydrateStartupValuesAfterStreamStartAsync(CancellationToken ct)
    {
        try
        {
            return await RunLiveHardwareOperationAsync(async () =>
            {
                var measurementStatus = await ReadMeasurementValuesAsync(
                    ct,
                    restorePropertySync: true,
                    notifyZeroWindow: false);

                var materialRead = false;

                if (measurementStatus != MeasurementValuesReadStatus.Invalid)
                    materialRead = await GetMaterialValues(ct, restorePropertySync: true);

                return ResolveStartupHydrationResult(measurementStatus, materialRead);
            }, ct, protectPropertySync: true);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
            return StartupHydrationResult.Failed;
        }
    }

    /// <summary>
    /// ZeroWindow maps to ZeroWindow or ZeroWindowMaterialFailed depending on the material read.
    /// Success gives Success only with material values read, and every other combination gives
    /// Failed.
    /// </summary>
    internal static StartupHydrationResult ResolveStartupHydrationResult(
        MeasurementValuesReadStatus measurementStatus,
        bool materialValuesRead)
    {
        if (measurementStatus == MeasurementValuesReadStatus.ZeroWindow)
        {
            return materialValuesRead
                ? StartupHydrationResult.ZeroWindow
                : StartupHydrationResult.ZeroWindowMaterialFailed;
        }

        return measurementStatus == MeasurementValuesReadStatus.Success && materialValuesRead
            ? StartupHydrationResult.Success
            : StartupHydrationResult.Failed;
    }

    /// <summary>
    /// Adapts a plain task to the generic overload, which returns a null result.
    /// </summary>
    private async Task RunLiveHardwareOperationAsync(
        Func<Task> operation,
        CancellationToken token,
        bool protectPropertySync = false)
    {
        await RunLiveHardwareOperationAsync<object>(
            async () =>
            {
                await operation();
                return null;
            },
            token,
            protectPropertySync);
    }

    /// <summary>
    /// Serializes live hardware work. In protected mode, pending property syncs are flushed before
    /// each read, and the read is repeated whenever PromoteDeferredPropertySyncValues reports newly
    /// promoted values, so the returned result reflects them.
    /// </summary>
    private async Task<T> RunLiveHardwareOperationAsync<T>(
        Func<Task<T>> operation,
        CancellationToken token,
        bool protectPropertySync = false)
    {
        // The wait sits outside the try, so a cancelled wait never releases a gate it did not
        // acquire.
        await _liveHardwareReadGate.WaitAsync(token);
        var propertySyncReadBarrierActive = false;
        try
        {
            if (!protectPropertySync)
                return await operation();

            // Hold back property syncs while reading, flush pending ones first
            // and repeat the read while deferred values were promoted.
            BeginPropertySyncReadBarrier();
            propertySyncReadBarrierActive = true;
            T result;
            do
            {
                await FlushPropertySyncWhileHoldingHardwareGateAsync(token);
                result = await operation();
            } while (PromoteDeferredPropertySyncValues());

            return result;
        }
        finally
        {
            // The barrier ends before the gate is released, so no other operation runs while the
            // barrier is still active.
            if (propertySyncReadBarrierActive)
                EndPropertySyncReadBarrier(token);
            _liveHardwareReadGate.Release();
        }
    }

    /// <summary>
    /// The boolean flags record which steps were reached, so the finally block undoes only those:
    /// restarting the stream, releasing the gates, re-enabling sync and hiding the loading
    /// indicator.
    /// </summary>
    private async Task RecoverInitialZeroMeasurementWindowAsync(
        CancellationToken token,
        long autoSetVersionAtZeroDetection)
    {
        if (_initialZeroWindowRecoveryAttempted)
            return;

        // The flag is set before any await, so later calls return at once even if this attempt is
        // cancelled.
        _initialZeroWindowRecoveryAttempted = true;
        _initialZeroWindowRecoveryInProgress = true;
        var qualityAutoSetGateHeld = false;
        var liveHardwareReadGateHeld = false;
        var waveStreamStopped = false;
        var loadingShown = false;

        try
        {
            // The quality auto-set gate is taken before the read gate, and both stay held while
            // the stream is stopped and restarted.
            await _qualityAutoSetGate.WaitAsync(token);
            qualityAutoSetGateHeld = true;
            await _liveHardwareReadGate.WaitAsync(token);
            liveHardwareReadGateHeld = true;

            SetPropertySyncEnabled(false);
            await AppControl.ShowLoadingAsync();
            loadingShown = true;

            await MultiMax.StopContinuousAsync();
            waveStreamStopped = true;

            // Auto-set is skipped in Calibration mode. It is also skipped when a manual auto-set
            // finished after the zero window was detected, because that run already retuned the
            // probe and its result must not be overwritten.
            if (IsAutoSetAllowed(Mode) &&
                ShouldRunInitialRecoveryAutoSet(
                    autoSetVersionAtZeroDetection,
                    Volatile.Read(ref _completedManualAutoSetVersion)))
            {
                // Auto-set errors other than cancellation are swallowed, and the full readback
                // below still runs.
                var tuningSettings = GetCurrentTuningSettings();
                try
                {
                    await RunAutoSetAsync(
                        tuningSettings,
                        ShouldRunAdvancedAutoSet(AdvancedAutoSetEnabled, QualityControlEnabled),
                        token,
                        notifyZeroWindow: false);
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    throw;
                }
                catch
                {
                    // Keep the connection usable; the window check below
                    // reports a window that is still invalid.
                }
            }

            // A missing view model counts as delay and range of 0, so the invalid-window toast is
            // shown.
            var afterAutoSet = await FetchAllHardwareValuesAsync(token);
            var stillNeedsRecovery = afterAutoSet == MeasurementValuesReadStatus.ZeroWindow
                || NeedsInitialMeasurementWindowRecovery(viewModel?.Delay ?? 0, viewModel?.Range ?? 0);

            if (!stillNeedsRecovery)
                return;

            AppControl.SetToast(
                BRALEREX.ElneRa.Shared.Localization.Strings.common_multimax,
                BRALEREX.ElneRa.Shared.Localization.Strings.multimax_invalid_initial_measurement_window,
                InfoBarSeverity.Error);
        }
        finally
        {
            // The nested finally releases the gates and restores sync even if restarting the
            // stream throws.
            try
            {
                if (waveStreamStopped && !token.IsCancellationRequested)
                    await StartRfWaveStreamAsync(token);
            }
            finally
            {
                if (liveHardwareReadGateHeld)
                    _liveHardwareReadGate.Release();

                if (qualityAutoSetGateHeld)
                    _qualityAutoSetGate.Release();

                if (!token.IsCancellationRequested)
                    SetPropertySyncEnabled(true);

                _initialZeroWindowRecoveryInProgress = false;

                if (loadingShown)
                    AppControl.HideLoading();
            }
        }
    }

    /// <summary>
    /// Only the measurement status is returned, and the other readbacks are best effort. Each is
    /// called with restorePropertySync false, so sync stays off for the caller to restore.
    /// </summary>
    private async Task<MeasurementValuesReadStatus> FetchAllHardwareValuesAsync(CancellationToken token)
    {
        // Read the measurement window first; the other readbacks depend on
        // the fresh Delay/Range state.
        var measurementStatus = MeasurementValuesReadStatus.Invalid;
        try
        {
            measurementStatus = await ReadMeasurementValuesAsync(
                token,
                restorePropertySync: false,
                notifyZeroWindow: false);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
            // A temporary read fault should not stop the remaining readbacks.
        }
        await TryFetchHardwareValuesAsync(() => GetMaterialValues(token, restorePropertySync: false), token);
        await TryFetchHardwareValuesAsync(() => GetCalibrateValues(token, restorePropertySync: false), token);
        await TryFetchHardwareValuesAsync(() => GetGeometryValues(token, restorePropertySync: false), token);
        await TryFetchHardwareValuesAsync(() => GetAboutValues(token, restorePropertySync: false), token);
        await TryFetchHardwareValuesAsync(() => RefreshQualityWaveAsync(token), token);
        await TryFetchHardwareValuesAsync(() => RecalibrateHardwareTrigger(token), token);
        await TryFetchHardwareValuesAsync(() => RecalibrateMeasurement(token), token);
        return measurementStatus;
    }

    private static async Task TryFetchHardwareValuesAsync(Func<Task> fetch, CancellationToken token)
    {
        // Keep each optional hardware readback isolated. A single unsupported
        // command or transient serial exception should not prevent the later
        // readings from being restored.
        try
        {
            await fetch();
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
            // Optional readback data can be missing on some devices.
        }
    }

    /// <summary>
    /// The comparison is exact, so a delay of 0.0001 does not count as a zero window.
    /// </summary>
    internal static bool NeedsInitialMeasurementWindowRecovery(double delay, double range)
        => delay == 0 || range == 0;

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so a zero counts only for a value that was parsed; an
    /// unparsed 0 does not mark the window as zero.
    /// </summary>
    internal static bool HasKnownZeroMeasurementWindow(
        bool delayParsed,
        double delay,
        bool rangeParsed,
        double range)
        => delayParsed && delay == 0 || rangeParsed && range == 0;

    /// <summary>
    /// Equal versions mean no manual auto-set finished after detection. For example, detection at 3
    /// with current 4 skips the recovery auto-set.
    /// </summary>
    internal static bool ShouldRunInitialRecoveryAutoSet(
        long versionAtDetection,
        long currentVersion)
        => versionAtDetection == currentVersion;

    internal static bool ShouldRunAdvancedAutoSet(
        bool advancedAutoSetEnabled,
        bool qualityControlEnabled)
        => advancedAutoSetEnabled && qualityControlEnabled;

    internal static bool IsAutoSetAllowed(MultiMaxMode mode)
        => mode != MultiMaxMode.Calibration;

    /// <summary>
    /// Returns false when no graph window has been accepted or on any failure other than
    /// cancellation.
    /// </summary>
    private async Task<bool> RecalibrateHardwareTrigger(CancellationToken ct = default)
    {
        try
        {
            var graphWindow = CaptureAcceptedGraphWindow();
            if (graphWindow is null)
                return false;

            var overlay = await MultiMax.GetAsync<string>(ct, MultiMaxCommand.Overlay);

            return await ApplyHardwareTriggerAsync(overlay, graphWindow, ct);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
            return false;
        }
    }

    private async Task<bool> ApplyHardwareTriggerAsync(
        string overlay,
        GraphWindowSnapshot graphWindow,
        CancellationToken ct = default)
    {
        try
        {
            // A stale snapshot is rejected here and checked again on the UI thread, because the
            // window can change while the overlay is parsed.
            if (ct.IsCancellationRequested || viewModel is null || !IsCurrentGraphWindow(graphWindow))
                return false;

            if (!HasValidMeasurementWindow(graphWindow.DelayMm, graphWindow.RangeMm))
            {
                // With an invalid window, the trigger and ZeroX are cleared without waiting for
                // the UI thread, and the call reports false.
                DispatcherQueue.TryEnqueue(() =>
                {
                    if (ct.IsCancellationRequested || viewModel is null)
                        return;

                    viewModel.TriggerPoint = Array.Empty<ElneRaMath.Vector2Point>();
                    viewModel.ZeroX = -1;
                    UpdateQualityRulesResult(force: true);
                });
                return false;
            }

            var (triggerPoint, zeroX, overlayInfo) = BRALEREX.ElneRa.Shared.Helpers.MultiMaxHelpers.GetOverlayData(
                overlay,
                graphWindow.RangeMm,
                graphWindow.DelayMm);

            // Overlay text that yields no overlay info leaves the view model unchanged.
            if (!overlayInfo.HasValue)
                return false;

            // Keep quality evaluation bound to the graph frame captured
            // together with this overlay.
            var qualityRawGraphData = _latestRawGraphData;
            // RunContinuationsAsynchronously keeps the awaiting code from resuming inline inside
            // the UI-thread callback.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var enqueued = DispatcherQueue.TryEnqueue(() =>
            {
                if (ct.IsCancellationRequested || viewModel is null)
                {
                    completion.TrySetCanceled(ct);
                    return;
                }

                if (!IsCurrentGraphWindow(graphWindow))
                {
                    completion.TrySetResult(false);
                    return;
                }

                var (
                    overlayStart,
                    overlayStop,
                    overlayFlank,
                    overlayZeroX,
                    overlayThreshold
                ) = overlayInfo.Value;

                viewModel.OverlayThreshold = overlayThreshold;
                viewModel.OverlayZeroX = overlayZeroX;
                viewModel.OverlayStart = overlayStart;
                viewModel.OverlayStop = overlayStop;
                viewModel.OverlayFlank = overlayFlank;

                if (triggerPoint is not null)
                    viewModel.TriggerPoint = triggerPoint;
                else
                    viewModel.TriggerPoint = Array.Empty<ElneRaMath.Vector2Point>();

                if (zeroX.HasValue)
                    viewModel.ZeroX = zeroX.Value;
                else
                    viewModel.ZeroX = -1;

                // Only frames with 250 or 501 points are pushed as raw quality data.
                if (QualityControlEnabled && qualityRawGraphData.Length is 250 or 501)
                    viewModel.RawGraphData = qualityRawGraphData;

                UpdateQualityRulesResult(force: true);
                completion.TrySetResult(true);
            });

            // If the callback cannot be queued, the method returns false without waiting. A
            // cancellation set in the callback surfaces as OperationCanceledException and is
            // rethrown.
            return enqueued && await completion.Task.WaitAsync(ct);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
        }

        return false;
    }

    private static double CalculateDiffFromReferenceMm(double normalizedLengthMm, double referenceLengthMm)
    {
        return normalizedLengthMm - referenceLengthMm;
    }

    /// <summary>
    /// Converts the material sensor-offset nanoseconds into a length at the
    /// normalization temperature.
    /// </summary>
    internal static double CalculateSensorOffsetLengthMm(double tempCoef, double velocity, double sensorOffsetNs)
    {
        // A zero offset returns 0 without calling the length formula.
        if (sensorOffsetNs == 0)
            return 0D;

        // Passing NormalizeTargetTemp for both temperatures and 0 as the first length evaluates
        // the offset alone at the normalization temperature.
        return ElneRaMath.CalculateUltrasonicLengthMm(
            tempCoef,
            velocity,
            0D,
            sensorOffsetNs,
            NormalizeTargetTemp,
            NormalizeTargetTemp);
    }

    /// <summary>
    /// Example: length 50.30, reference 50.00, sensor offset 0.20 and baseline 0.05 give 50.10 -
    /// 50.00 - 0.05 = 0.05; a null baseline counts as 0.
    /// </summary>
    internal static double CalculateCalibrationDisplayDifferenceMm(
        double normalizedLengthWithoutSensorOffsetMm,
        double referenceLengthMm,
        double sensorOffsetLengthMm,
        double? confirmationBaselineOffsetMm = null)
    {
        // Remove the sensor-offset length before comparing against the
        // reference, then subtract the confirmation baseline.
        var displayBasisMm = normalizedLengthWithoutSensorOffsetMm - sensorOffsetLengthMm;
        return CalculateDiffFromReferenceMm(displayBasisMm, referenceLengthMm)
            - (confirmationBaselineOffsetMm ?? 0D);
    }

    /// <summary>
    /// The graph offset keeps its previous value when there is no view model, no SensorOffsetNs
    /// setting, or confirm-calibration mode is active.
    /// </summary>
    private void ApplyCurrentSensorOffsetLengthForGraph()
    {
        var sensorOffsetNs = Settings?.SensorOffsetNs;
        if (viewModel is null || !sensorOffsetNs.HasValue)
            return;

        if (!ShouldApplyCurrentSensorOffsetToGraph(Mode, ConfirmCalibrationMode))
            return;

        // Graph-only display offset derived from the loaded material settings.
        viewModel.SensorOffsetLengthMm = CalculateSensorOffsetLengthMm(
            viewModel.TempCoef,
            viewModel.Velocity,
            sensorOffsetNs.Value);
    }

    /// <summary>
    /// Returns false only in Calibration mode with confirm mode on.
    /// </summary>
    internal static bool ShouldApplyCurrentSensorOffsetToGraph(
        MultiMaxMode mode,
        bool confirmCalibrationMode)
        => mode != MultiMaxMode.Calibration || !confirmCalibrationMode;

    /// <summary>
    /// With a zero sensor offset, the calibration-mode offset is used when present. For example,
    /// (0, 0.12, 0.08) gives 0.08, (0, 0.12, null) gives 0.12 and (5, 0.12, 0.08) gives 0.12.
    /// </summary>
    internal static double ResolveConfirmCalibrationBaselineOffsetMm(
        double sensorOffsetNs,
        double diffFromReferenceMm,
        double? calibrationModeOffsetMm)
    {
        if (sensorOffsetNs == 0)
            return calibrationModeOffsetMm ?? diffFromReferenceMm;

        return diffFromReferenceMm;
    }
}
