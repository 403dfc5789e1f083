/*
 * Manages the graph window (the delay and range the device measures over) and reads settings back
 * from the MultiMax device into the view model. Window changes flag the control as awaiting fresh
 * data and mark the measurement invalid. Snapshots from _graphWindowState are checked against
 * MultiMax.ConnectionGeneration, so a window from an earlier connection is treated as stale. The
 * read methods turn property sync off, fetch several commands in one GetMultipleAsync call, parse
 * and check the answers in request order, and apply them through ApplyHardwareReadbackValues,
 * which skips any command listed in its deferred values. Sync is turned back on in each finally
 * block.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Dispatching;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Components.Controls;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl : UserControl {
    /// <summary>
    /// Starts a window edit in _graphWindowState and clears raw graph data in both the view model
    /// and _latestRawGraphData, so no trace from the old window is left. It also drops any pending
    /// low-quality capture and closes its dialog. MarkGraphWindowAwaitingFreshData does the same
    /// without beginning an edit or clearing the graph data.
    /// </summary>
    private void BeginGraphWindowTransition(bool hardwareSynchronizationRequired = false) {
        _graphWindowState.BeginEdit(hardwareSynchronizationRequired);
        // The flag is written with Volatile.Write so the new value is visible to other threads. It
        // stays 1 until MarkGraphWindowLive or MarkDebugGraphWindowLive writes 0.
        Volatile.Write(ref _awaitingFreshGraphWindow, 1);
        if (viewModel is not null) {
            viewModel.MeasurementIsValid = false;
            viewModel.RawGraphData = [];
        }
        _latestRawGraphData = [];
        _pendingLowQualityCapture = null;
        LowQualityDialogOpen = false;
        UpdateLowQualityNoteState();
    }

    private void MarkGraphWindowAwaitingFreshData() {
        Volatile.Write(ref _awaitingFreshGraphWindow, 1);
        if (viewModel is not null) {
            viewModel.MeasurementIsValid = false;
        }
        _pendingLowQualityCapture = null;
        LowQualityDialogOpen = false;
        UpdateLowQualityNoteState();
    }

    /// <summary>
    /// If the accepted snapshot is null, its null ConnectionGeneration does not equal the current
    /// long, so the method also returns null. A snapshot taken on an earlier connection gives null
    /// too, even though the state still holds it.
    /// </summary>
    private GraphWindowSnapshot? CaptureAcceptedGraphWindow() {
        GraphWindowSnapshot? snapshot = _graphWindowState.CaptureAccepted();
        return snapshot?.ConnectionGeneration != MultiMax.ConnectionGeneration
            ? null
            : snapshot;
    }

    /// <summary>
    /// A null snapshot fails here, because comparing null with a long gives false.
    /// _graphWindowState.IsCurrent is therefore only asked about snapshots from the live
    /// connection.
    /// </summary>
    private bool IsCurrentGraphWindow(GraphWindowSnapshot? snapshot) {
        return snapshot?.ConnectionGeneration == MultiMax.ConnectionGeneration
            && _graphWindowState.IsCurrent(snapshot);
    }

    /// <summary>
    /// The state object compares the device's delay and range with the window being edited and
    /// reports through emptyRequired whether the shown window must be emptied. Nothing changes
    /// unless it confirms a window and asks for that. Unlike BeginGraphWindowTransition, raw graph
    /// data is kept here; only the awaiting flag, validity and viewport change.
    /// </summary>
    private void SynchronizeGraphWindowFromHardware(double delay, double range, bool newerEditPending) {
        GraphWindowSnapshot? confirmed = _graphWindowState.SynchronizeHardware(
            delay,
            range,
            MultiMax.ConnectionGeneration,
            newerEditPending,
            out bool emptyRequired);
        if (confirmed is null || !emptyRequired) return;

        Volatile.Write(ref _awaitingFreshGraphWindow, 1);
        if (viewModel is not null) {
            viewModel.MeasurementIsValid = false;
        }
        UpdateGraphViewport();
    }

    private void MarkGraphWindowLive(GraphWindowSnapshot? snapshot) {
        // A late result for an older window or connection returns here, so it can never clear the
        // awaiting flag set for a newer edit.
        if (!IsCurrentGraphWindow(snapshot)) return;

        Volatile.Write(ref _awaitingFreshGraphWindow, 0);
        UpdateLowQualityNoteState();
    }

    /// <summary>
    /// Skips the snapshot and connection check, so the window goes live unconditionally; the
    /// viewport is refreshed as well.
    /// </summary>
    private void MarkDebugGraphWindowLive() {
        Volatile.Write(ref _awaitingFreshGraphWindow, 0);
        UpdateGraphViewport();
        UpdateLowQualityNoteState();
    }

    /// <summary>
    /// Resets the state object, sets the awaiting flag, and stores -1 as the last queued revision.
    /// MeasurementGraph may be null, in which case only the state and the flags change.
    /// </summary>
    private void ResetGraphWindow() {
        _graphWindowState.Reset();
        Volatile.Write(ref _awaitingFreshGraphWindow, 1);
        Interlocked.Exchange(ref _lastQueuedGraphWindowRevision, -1);
        if (MeasurementGraph is not null) {
            MeasurementGraph.XAxisMinLimit = double.NaN;
            MeasurementGraph.XAxisMaxLimit = double.NaN;
        }
    }

    /// <summary>
    /// The checks return at the first failure, so at most one toast is shown. Reference mode passes
    /// through both switches: it needs Reference, Settings and a nonzero SensorOffsetNs. Delay and
    /// Width are checked only when present; a missing value passes. Example: Elongation with
    /// Settings null skips the first switch and fails on SensorOffsetNs.
    /// </summary>
    private bool ValidateSettings() {
        switch (Mode) {
            case MultiMaxMode.Reference:
            case MultiMaxMode.Calibration:
                if (Reference is null) {
                    this.NotifyInvalidProperty(nameof(Reference));
                    return false;
                }

                if (Settings is null) {
                    this.NotifyInvalidProperty(nameof(Settings));
                    return false;
                }
                break;
        }

        switch (Mode) {
            case MultiMaxMode.Elongation:
            case MultiMaxMode.Reference:
                // The null pattern also matches when Settings itself is null, because the
                // null-conditional yields null.
                if (Settings?.SensorOffsetNs is null or 0) {
                    this.NotifyInvalidProperty(nameof(Settings.SensorOffsetNs));
                    return false;
                }
                break;
        }

        if (Settings?.Delay.HasValue == true && !IsPositiveFinite(Settings.Delay!.Value)) {
            this.NotifyInvalidProperty(nameof(Settings.Delay));
            return false;
        }

        if (Settings?.Width.HasValue == true && !IsPositiveFinite(Settings.Width!.Value)) {
            this.NotifyInvalidProperty(nameof(Settings.Width));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Every call shown uses the default, which picks the missing-property message. The text is
    /// formatted with the current mode's enum name and the property name.
    /// </summary>
    private void NotifyInvalidProperty(string propertyName, bool shouldBePresent = true) {
        if (shouldBePresent) {
            AppControl.SetToast(Strings.common_multimax, string.Format(Strings.multimax_property_missing, Enum.GetName(Mode), propertyName), InfoBarSeverity.Informational);
        } else {
            AppControl.SetToast(Strings.common_multimax, string.Format(Strings.multimax_property_unsupported, Enum.GetName(Mode), propertyName), InfoBarSeverity.Informational);
        }
    }

    /// <summary>
    /// Without Settings, the device's values are only read. With Settings, they are pushed to the
    /// gauge first, copied into the view model, and the device is read only when that still leaves
    /// no positive, finite delay and range. In both reads the zero-window toast is suppressed; the
    /// outcome is kept in _startupZeroWindowDetected instead.
    /// </summary>
    private async Task PrepareMeasurementForFastStartupAsync(CancellationToken ct) {
        if (Settings is null) {
            MeasurementValuesReadStatus startupReadStatus = await ReadMeasurementValuesAsync(
                ct,
                false,
                notifyZeroWindow: false);
            _startupZeroWindowDetected = startupReadStatus == MeasurementValuesReadStatus.ZeroWindow;
            return;
        }

        await MultiMax.EnsureConnectedAsync(null, ct);
        long connectionGeneration = MultiMax.ConnectionGeneration;
        // True only when settings were already restored on this same connection generation; a
        // reconnect gives a new generation and so false.
        bool skipMatchingValues = connectionGeneration == _lastRestoredConnectionGeneration;
        await ApplySettingsToGaugeAsync(ct, skipMatchingValues);
        // Recorded only after the apply returns. If it throws or is cancelled, the old generation
        // stays and nothing is skipped on the next attempt.
        _lastRestoredConnectionGeneration = connectionGeneration;
        ApplySettingsToViewModel();
        if (!HasUsableGraphWindow()) {
            MeasurementValuesReadStatus startupReadStatus = await ReadMeasurementValuesAsync(
                ct,
                false,
                notifyZeroWindow: false);
            _startupZeroWindowDetected = startupReadStatus == MeasurementValuesReadStatus.ZeroWindow;
        }
    }

    /// <summary>
    ///     Applies the settings from the Settings data object to the View Model that this panel uses.
    /// </summary>
    private void ApplySettingsToViewModel() {
        if (Settings is null || viewModel is null) return;

        if (Settings.Polarity.HasValue) {
            viewModel.Polarity = FormatPolarity(Settings.Polarity.Value);
        }

        // A zero, negative, NaN or infinite Width or Delay is ignored and the view model keeps its
        // value. The other settings are copied whenever present.
        if (Settings.Width.HasValue && IsPositiveFinite(Settings.Width.Value)) {
            viewModel.Range = Settings.Width.Value;
        }

        if (Settings.Delay.HasValue && IsPositiveFinite(Settings.Delay.Value)) {
            viewModel.Delay = Settings.Delay.Value;
        }

        if (Settings.Gain.HasValue) {
            viewModel.Gain = Settings.Gain.Value;
        }

        if (Settings.Gate.HasValue) {
            viewModel.Gate1 = Settings.Gate.Value;
        }

        if (Settings.Threshold.HasValue) {
            viewModel.Thresh1 = Settings.Threshold.Value;
        }

        if (Settings.ApxLength.HasValue) {
            viewModel.ApproxLen = Settings.ApxLength.Value;
        }

        UpdateMeasurementSettingsAutomationState();
    }

    private void UpdateMeasurementSettingsAutomationState() {
        // Runs only when the automation text element exists, the ELNERA_AUTOMATION_SMOKE variable
        // equals "1" exactly, and a view model is present.
        if (MeasurementSettingsStateForAutomation is null ||
            System.Environment.GetEnvironmentVariable("ELNERA_AUTOMATION_SMOKE") != "1" ||
            viewModel is null) {
            return;
        }

        // Writes semicolon-separated Key=Value pairs with invariant culture and round-trip "R"
        // formatting, so a delay of 12.5 appears as "Delay=12.5". A null Settings value renders as
        // an empty string after the equals sign.
        MeasurementSettingsStateForAutomation.Text = FormattableString.Invariant(
            $"Delay={viewModel.Delay:R};Range={viewModel.Range:R};Gain={viewModel.Gain:R};Gate={viewModel.Gate1:R};Threshold={viewModel.Thresh1};Polarity={viewModel.Polarity};SensorOffsetNs={Settings?.SensorOffsetNs:R};ReferenceDelay={Settings?.Delay:R};ReferenceRange={Settings?.Width:R};ReferenceGain={Settings?.Gain:R};ReferenceGate={Settings?.Gate:R};ReferenceThreshold={Settings?.Threshold};ReferencePolarity={Settings?.Polarity}");
    }

    /// <summary>
    /// A defined value prints as its enum member name; any other integer prints as invariant digits
    /// instead of throwing.
    /// </summary>
    private static string FormatPolarity(int polarity) =>
        Enum.IsDefined(typeof(Hardware.Interfaces.Polarity), polarity)
            ? ((Hardware.Interfaces.Polarity)polarity).ToString()
            : polarity.ToString(CultureInfo.InvariantCulture);

    private bool HasUsableGraphWindow() =>
        viewModel is not null && HasValidMeasurementWindow(viewModel.Delay, viewModel.Range);

    /// <summary>
    /// Rejects NaN and both infinities; zero and negative values pass.
    /// </summary>
    private static bool IsFinite(double value) {
        return !double.IsNaN(value) && !double.IsInfinity(value);
    }

    /// <summary>
    /// Zero is excluded, so a window with delay 0 or range 0 is never valid.
    /// </summary>
    private static bool IsPositiveFinite(double value) {
        return IsFinite(value) && value > 0;
    }

    private static bool HasValidMeasurementWindow(double delay, double range) =>
        IsPositiveFinite(delay) && IsPositiveFinite(range);

    /// <summary>
    /// Units and material are always overwritten. Velocity and stress are replaced when they are
    /// not positive finite. TempCoef is replaced only when it is zero or not finite, so a negative
    /// coefficient is kept; this matches AreMaterialValuesSupported.
    /// </summary>
    private void EnsureStartupMaterialDefaults() {
        if (viewModel is null) return;

        viewModel.Units = StartupUnits;
        viewModel.Material = StartupMaterial;
        if (viewModel.Velocity <= 0 || double.IsNaN(viewModel.Velocity) || double.IsInfinity(viewModel.Velocity)) {
            viewModel.Velocity = StartupMaterialVelocity;
        }
        if (viewModel.Stress <= 0 || double.IsNaN(viewModel.Stress) || double.IsInfinity(viewModel.Stress)) {
            viewModel.Stress = StartupMaterialStress;
        }
        if (viewModel.TempCoef == 0 || double.IsNaN(viewModel.TempCoef) || double.IsInfinity(viewModel.TempCoef)) {
            viewModel.TempCoef = StartupMaterialTempCoef;
        }
    }

    /// <summary>
    /// Returns false without a toast when fewer than five answers arrive, and with a toast on a
    /// parse failure or unsupported values. Property sync is re-enabled in finally only when
    /// restorePropertySync is set and the token is not cancelled.
    /// </summary>
    private async Task<bool> GetMaterialValues(
        CancellationToken ct = default,
        bool restorePropertySync = true) {
        SetPropertySyncEnabled(false);
        try {
            string[] responses = await MultiMax.GetMultipleAsync(ct,
                new CommandArgument(MultiMaxCommand.Units),
                new CommandArgument(MultiMaxCommand.Material),
                new CommandArgument(MultiMaxCommand.Velocity),
                new CommandArgument(MultiMaxCommand.Stress),
                new CommandArgument(MultiMaxCommand.TempCoef)
            );
            // Checked right after the await so a cancelled read applies nothing. The exception
            // then reaches finally with the token cancelled, so sync stays off.
            ct.ThrowIfCancellationRequested();

            if (!HasCompleteResponses(responses, 5)) {
                return false;
            }

            // Indexes follow the request order: 2 is velocity, 3 stress, 4 temperature
            // coefficient. Units and material at 0 and 1 are used as raw strings.
            if (!TryParseDouble(GetAt(responses, 2), out double velocity) ||
                !TryParseDouble(GetAt(responses, 3), out double stress) ||
                !TryParseDouble(GetAt(responses, 4), out double tempCoef)) {
                NotifyInvalidResponse(Strings.multimax_invalid_material_values);
                return false;
            }
            if (!AreMaterialValuesSupported(velocity, stress, tempCoef)) {
                NotifyInvalidResponse(Strings.multimax_unsupported_material_values);
                return false;
            }

            // A command present in deferredValues is left untouched, so that value is not
            // overwritten by this readback.
            ApplyHardwareReadbackValues(deferredValues => {
                if (!deferredValues.ContainsKey(MultiMaxCommand.Units)) {
                    viewModel.Units = GetAt(responses, 0);
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Material)) {
                    viewModel.Material = GetAt(responses, 1);
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Velocity)) {
                    viewModel.Velocity = velocity;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Stress)) {
                    viewModel.Stress = stress;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.TempCoef)) {
                    viewModel.TempCoef = tempCoef;
                }
            });
            return true;
        } finally {
            if (restorePropertySync && !ct.IsCancellationRequested) {
                SetPropertySyncEnabled(true);
            }
        }
    }

    /// <summary>
    /// Velocity and stress must be positive and finite; tempCoef only finite and nonzero. For
    /// example, (5900, 200, -11.5) passes, while (5900, 0, 11) fails on stress.
    /// </summary>
    internal static bool AreMaterialValuesSupported(double velocity, double stress, double tempCoef) =>
        IsPositiveFinite(velocity) &&
        IsPositiveFinite(stress) &&
        IsFinite(tempCoef) &&
        tempCoef != 0;

    /// <summary>
    /// ZeroWindow and Invalid both become false here, and the zero-window toast stays enabled.
    /// </summary>
    private async Task<bool> GetMeasurementValues(
        CancellationToken ct = default,
        bool restorePropertySync = true) =>
        await ReadMeasurementValuesAsync(ct, restorePropertySync) == MeasurementValuesReadStatus.Success;

    /// <summary>
    /// Checks run in a fixed order: a known zero window first, then delay and range parsing, the
    /// count of eight answers, polarity, the other numbers, finiteness, and finally a positive
    /// delay and range. Every failure calls MarkMeasurementInvalid(ct) and returns Invalid, except
    /// the zero-window case, which returns ZeroWindow. A short answer list fails without a toast.
    /// </summary>
    private async Task<MeasurementValuesReadStatus> ReadMeasurementValuesAsync(
        CancellationToken ct = default,
        bool restorePropertySync = true,
        bool notifyZeroWindow = true) {
        SetPropertySyncEnabled(false);
        try {
            string[] responses = await MultiMax.GetMultipleAsync(ct,
                new CommandArgument(MultiMaxCommand.Delay),
                new CommandArgument(MultiMaxCommand.Range),
                new CommandArgument(MultiMaxCommand.ApproxLen),
                new CommandArgument(MultiMaxCommand.Polarity),
                new CommandArgument(MultiMaxCommand.Gate1),
                new CommandArgument(MultiMaxCommand.Thresh1),
                new CommandArgument(MultiMaxCommand.Temp),
                new CommandArgument(MultiMaxCommand.Gain)
            );
            ct.ThrowIfCancellationRequested();

            bool delayParseSucceeded = TryParseDouble(GetAt(responses, 0), out double delay);
            bool rangeParseSucceeded = TryParseDouble(GetAt(responses, 1), out double range);
            // Tested before the completeness check, so a zero window is still reported when other
            // answers are missing. When delay parsed as exactly 0, the settings message is shown;
            // any other hit shows the range message.
            if (HasKnownZeroMeasurementWindow(delayParseSucceeded, delay, rangeParseSucceeded, range)) {
                if (notifyZeroWindow) {
                    NotifyInvalidResponse(delayParseSucceeded && delay == 0
                        ? Strings.multimax_invalid_measurement_settings
                        : Strings.multimax_invalid_range);
                }
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.ZeroWindow;
            }

            if (!delayParseSucceeded || !rangeParseSucceeded) {
                NotifyInvalidResponse(Strings.multimax_invalid_measurement_settings);
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.Invalid;
            }

            if (!HasCompleteResponses(responses, 8)) {
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.Invalid;
            }

            // Polarity is reduced to positive or not and later stored as FormatPolarity(1) or
            // FormatPolarity(-1).
            if (!Quality.MultiMaxPolarity.TryParse(GetAt(responses, 3), out bool positivePolarity)) {
                NotifyInvalidResponse(Strings.multimax_invalid_measurement_settings);
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.Invalid;
            }

            if (!TryParseDouble(GetAt(responses, 2), out double approxLen) ||
                !TryParseDouble(GetAt(responses, 4), out double gate1) ||
                !TryParseInt(GetAt(responses, 5), out int thresh1) ||
                !TryParseDouble(GetAt(responses, 6), out double temp) ||
                !TryParseDouble(GetAt(responses, 7), out double gain)) {
                NotifyInvalidResponse(Strings.multimax_invalid_measurement_settings);
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.Invalid;
            }

            if (!IsFinite(approxLen) ||
                !IsFinite(gate1) ||
                !IsFinite(temp) ||
                !IsFinite(gain)) {
                NotifyInvalidResponse(Strings.multimax_invalid_measurement_settings);
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.Invalid;
            }

            // Parsed but negative or zero values reach here. For example, a delay of -5 gives the
            // settings message, and a range of -5 gives the range message below.
            if (!IsPositiveFinite(delay)) {
                NotifyInvalidResponse(Strings.multimax_invalid_measurement_settings);
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.Invalid;
            }

            if (!IsPositiveFinite(range)) {
                NotifyInvalidResponse(Strings.multimax_invalid_range);
                MarkMeasurementInvalid(ct);
                return MeasurementValuesReadStatus.Invalid;
            }

            ApplyHardwareReadbackValues(deferredValues => {
                // Counts an edit as newer if delay or range is deferred in this readback or still
                // queued in _pendingPropertySyncValues. The state object then does not treat the
                // device window as overriding that edit.
                bool newerWindowEditPending =
                    deferredValues.ContainsKey(MultiMaxCommand.Delay) ||
                    deferredValues.ContainsKey(MultiMaxCommand.Range) ||
                    _pendingPropertySyncValues.ContainsKey(MultiMaxCommand.Delay) ||
                    _pendingPropertySyncValues.ContainsKey(MultiMaxCommand.Range);

                if (!deferredValues.ContainsKey(MultiMaxCommand.Delay)) {
                    viewModel.Delay = delay;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Range)) {
                    viewModel.Range = range;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.ApproxLen)) {
                    viewModel.ApproxLen = approxLen;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Polarity)) {
                    viewModel.Polarity = FormatPolarity(positivePolarity ? 1 : -1);
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Gate1)) {
                    viewModel.Gate1 = gate1;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Thresh1)) {
                    viewModel.Thresh1 = thresh1;
                }
                // Temperature has no deferral check and is applied on every successful read.
                ApplyTemperatureReading(temp);
                if (!deferredValues.ContainsKey(MultiMaxCommand.Gain)) {
                    viewModel.Gain = gain;
                }
                // Receives the device's delay and range even when the view model kept a deferred
                // value for either.
                SynchronizeGraphWindowFromHardware(delay, range, newerWindowEditPending);
            });
            // Runs after the readback so the automation text shows the newly applied values.
            UpdateMeasurementSettingsAutomationState();
            return MeasurementValuesReadStatus.Success;
        } finally {
            if (restorePropertySync && !ct.IsCancellationRequested) {
                SetPropertySyncEnabled(true);
            }
        }
    }

    /// <summary>
    /// Returns silently when fewer than four answers arrive; parse failures show a toast and leave
    /// the view model unchanged.
    /// </summary>
    private async Task GetCalibrateValues(
        CancellationToken ct = default,
        bool restorePropertySync = true) {
        SetPropertySyncEnabled(false);
        try {
            string[] responses = await MultiMax.GetMultipleAsync(ct,
                new CommandArgument(MultiMaxCommand.CalMode),
                new CommandArgument(MultiMaxCommand.CalZero),
                new CommandArgument(MultiMaxCommand.Callen),
                new CommandArgument(MultiMaxCommand.CalVelo)
            );
            ct.ThrowIfCancellationRequested();

            if (!HasCompleteResponses(responses, 4)) {
                return;
            }

            string calMode = GetAt(responses, 0);
            double calZero = 0;
            // In FIXED mode (case-insensitive) the && stops before parsing, so calZero stays 0 and
            // is written as 0 whatever the device sent.
            if (!string.Equals(calMode, "FIXED", StringComparison.OrdinalIgnoreCase) &&
                !TryParseDouble(GetAt(responses, 1), out calZero)) {
                NotifyInvalidResponse(Strings.multimax_invalid_calibration_values);
                return;
            }
            if (!TryParseDouble(GetAt(responses, 2), out double callen) ||
                !TryParseDouble(GetAt(responses, 3), out double calVelo)) {
                NotifyInvalidResponse(Strings.multimax_invalid_calibration_values);
                return;
            }

            ApplyHardwareReadbackValues(deferredValues => {
                if (!deferredValues.ContainsKey(MultiMaxCommand.CalMode)) {
                    viewModel.CalMode = calMode;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.CalZero)) {
                    viewModel.CalZero = calZero;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.Callen)) {
                    viewModel.Callen = callen;
                }
                if (!deferredValues.ContainsKey(MultiMaxCommand.CalVelo)) {
                    viewModel.CalVelo = calVelo;
                }
            });
        } finally {
            // The same rule as the other reads: sync is restored only when asked for and the token
            // is not cancelled.
            if (restorePropertySync && !ct.IsCancellationRequested) {
                SetPropertySyncEnabled(true);
            }
        }
    }
}
