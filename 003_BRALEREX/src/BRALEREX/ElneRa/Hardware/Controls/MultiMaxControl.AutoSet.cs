/*
 * Runs the panel's AUTO SET: a click starts at most one run, sends the gauge's hardware AUTOSET
 * command and reads the result back, and optionally runs an advanced pass that widens the range
 * and searches delay, gain, gate, threshold and polarity for a better quality rating. The click
 * handler owns the shared state for the whole run: the quality AUTO SET gate, the live hardware
 * read gate, the property-sync switch, the loading overlay and the wave stream. Each of these is
 * undone in its finally block. RunAutoSetAsync wraps RunAutoSetCoreAsync and, when an advanced run
 * fails and a later read reports a zero-signal window, falls back once to a hardware-only AUTOSET.
 * A failed fallback puts back the settings captured before the run. OptimizeQualityAsync loops
 * over observe, plan and apply steps, then restores the best candidate the search saw and checks
 * it again. Every path returns a QualityAutoSetOutcome that the handler turns into an automation
 * state and a toast.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Threading;
using Hardware.Extensions;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Hardware.Quality;

namespace BRALEREX.ElneRa.Hardware.Controls
{
    /// <summary>
    /// MultiMax hardware control panel
    /// </summary>
    public sealed partial class MultiMaxControl : UserControl
    {
        /// <summary>
        /// Entry point for a manual AUTO SET. Because it is async void, it handles its own
        /// exceptions. Once the quality gate is taken, every exit, including the debug-mode
        /// returns, runs the finally block that releases it.
        /// </summary>
        private async void RecalculateButton_Click(object sender, RoutedEventArgs e)
        {
            // The same title is used for every toast in this run, including error toasts raised
            // from the catch and finally blocks.
            var _toastTitle = Strings.common_multimax;

            // These checks run before the gate is taken, so an early return here has nothing to
            // release.
            if (_captureInProgress || !IsAutoSetAllowed(Mode))
                return;

            // Reject a second click during the serialized control flight instead of
            // queueing a debounce delay and a race with automatically applied sliders.
            if (!await _qualityAutoSetGate.WaitAsync(0))
                return;

            // With no control source, CancellationToken.None is used. The run then cannot be
            // cancelled, the cancellation catch never matches, and the finally block always
            // restarts the stream and re-enables sync.
            var token = _ctsControl?.Token ?? CancellationToken.None;
            // Decided once, so every later branch, back-out decision and diagnostic string agrees
            // even if the underlying properties change during the awaits.
            bool runAdvancedAutoSet = ShouldRunAdvancedAutoSet(AdvancedAutoSetEnabled, QualityControlEnabled);

            // These flags record what the try block has actually acquired or changed, so the catch
            // and finally blocks undo only those things.
            bool liveHardwareReadGateHeld = false;
            bool waveStreamStopped = false;
            QualityTuningSettings settingsBeforeAutoSet = default;
            bool settingsSnapshotCaptured = false;
            bool autoSetNeedsOutcome = false;

            try
            {
                // Property sync stays off for the whole run. Only the finally block turns it back
                // on, and only when the run was not cancelled.
                SetPropertySyncEnabled(false);

                // The catch block checks for this "Running" text to find out whether a final
                // automation state was ever written.
                if (QualityControlEnabled && QualityAutoSetStateForAutomation != null)
                    QualityAutoSetStateForAutomation.Text = "Running";

                AppControl.SetToast(_toastTitle, Strings.multimax_autosetting, InfoBarSeverity.Informational);
                await AppControl.ShowLoadingAsync();

                // Debug mode sends no hardware command. The basic path reports success at once,
                // and the advanced path only re-evaluates the rules on the current graph data. The
                // read-gate and stream flags are still false here, so the finally block releases
                // only the quality gate and the overlay.
                if (DebugModeEnabled)
                {
                    if (!runAdvancedAutoSet)
                    {
                        UpdateQualityAutoSetAutomationState(
                            "BasicSuccess",
                            null,
                            ReferenceQualityTuningFailure.None,
                            "AdvancedAutoSet=False;DebugMode");
                        AppControl.SetToast(
                            _toastTitle,
                            Strings.multimax_autosetting_complete,
                            InfoBarSeverity.Success);
                        return;
                    }

                    viewModel?.UpdateDebuggingGraphData();
                    UpdateQualityRulesResult(true);

                    // Counts as success only when the rules panel exists and reports that all
                    // rules are met. A null panel gives GiveUp.
                    var debugSuccess = QualityRulesPanel?.AllRulesMeetExpectations == true;
                    UpdateQualityAutoSetAutomationState(
                        debugSuccess ? "Success" : "GiveUp",
                        QualityRulesPanel?.CreateQualityRating(),
                        ReferenceQualityTuningFailure.NoUsefulAdjustment,
                        "AdvancedAutoSet=True;DebugMode");
                    AppControl.SetToast(
                        _toastTitle,
                        debugSuccess
                            ? Strings.multimax_quality_autosetting_complete
                            : Strings.multimax_quality_autosetting_give_up,
                        debugSuccess ? InfoBarSeverity.Success : InfoBarSeverity.Warning);
                    return;
                }

                // If live level polling started after the loading overlay became
                // visible, wait only for that in-flight poll.
                await _liveHardwareReadGate.WaitAsync(token);
                // The flag is set only after the wait completes. If WaitAsync throws or is
                // cancelled, the finally block does not release a gate it never took.
                liveHardwareReadGateHeld = true;

                if (runAdvancedAutoSet)
                {
                    // Only the advanced path stops the continuous stream. The flag is set after
                    // the stop returns, so the finally block restarts only a stream this run
                    // actually stopped.
                    await MultiMax.StopContinuousAsync();
                    waveStreamStopped = true;
                }

                // This snapshot is the back-out target. It can be used for restoring only if
                // IsRestorableQualityTuningSettings accepts it, and the catch block checks that
                // before an emergency restore.
                settingsBeforeAutoSet = GetCurrentTuningSettings();
                settingsSnapshotCaptured = IsRestorableQualityTuningSettings(settingsBeforeAutoSet);
                // True while an advanced run has started but produced no outcome yet. In that
                // window an exception means the hardware may be left in a half-tuned state.
                autoSetNeedsOutcome = runAdvancedAutoSet;

                var autoSetOutcome = await RunAutoSetAsync(
                    settingsBeforeAutoSet,
                    runAdvancedAutoSet,
                    token);
                // Counts completed manual runs atomically. It is not incremented when
                // RunAutoSetAsync throws.
                Interlocked.Increment(ref _completedManualAutoSetVersion);
                // Cleared before reporting, so an exception thrown while reporting does not
                // trigger a back-out of a run that already finished.
                autoSetNeedsOutcome = false;
                // Prefixes the run's own diagnostics. For example, an advanced run that kept its
                // range gives a string starting
                // "AdvancedAutoSet=True;AutoSet=Success;RangeRetained=…".
                var autoSetDiagnostics =
                    $"AdvancedAutoSet={runAdvancedAutoSet};{autoSetOutcome.Diagnostics}";

                if (!runAdvancedAutoSet)
                {
                    // The basic path reports no quality rating, so the second argument is null.
                    UpdateQualityAutoSetAutomationState(
                        autoSetOutcome.Success ? "BasicSuccess" : "GiveUp",
                        null,
                        autoSetOutcome.Failure,
                        autoSetDiagnostics);
                    AppControl.SetToast(
                        _toastTitle,
                        autoSetOutcome.Success
                            ? Strings.multimax_autosetting_complete
                            : Strings.multimax_quality_autosetting_give_up,
                        autoSetOutcome.Success
                            ? InfoBarSeverity.Success
                            : InfoBarSeverity.Warning);
                    return;
                }

                UpdateQualityAutoSetAutomationState(
                    autoSetOutcome.Success ? "Success" : "GiveUp",
                    autoSetOutcome.Quality,
                    autoSetOutcome.Failure,
                    autoSetDiagnostics);

                // A best-effort success shows its own message. For example, Success=true with
                // IsBestEffort=true shows the best-effort text with Warning severity, and only a
                // full success gets Success severity.
                var toastMessage = autoSetOutcome.IsBestEffort
                    ? Strings.multimax_quality_autosetting_best_effort
                    : Strings.multimax_quality_autosetting_complete;

                AppControl.SetToast(
                    _toastTitle,
                    autoSetOutcome.Success
                        ? toastMessage
                        : Strings.multimax_quality_autosetting_give_up,
                    autoSetOutcome.Success && !autoSetOutcome.IsBestEffort
                        ? InfoBarSeverity.Success
                        : InfoBarSeverity.Warning);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                // Cancelled (e.g. page unloaded) - nothing to do
            }
            catch (Exception ex)
            {
                // An emergency restore happens only when the advanced run was still in progress,
                // the snapshot was restorable, and advanced mode was chosen. It uses the same
                // token, so a cancellation during the restore throws into the inner catch.
                if (autoSetNeedsOutcome && settingsSnapshotCaptured && runAdvancedAutoSet)
                {
                    try
                    {
                        var emergencyRestore = await BackOutQualityAutoSetAsync(
                            settingsBeforeAutoSet,
                            ReferenceQualityTuningFailure.InvalidWaveform,
                            $"Exception={ex.GetType().Name}",
                            token);
                        // Reports the back-out's own quality and failure, with its diagnostics
                        // prefixed by the advanced flag.
                        UpdateQualityAutoSetAutomationState(
                            "GiveUp",
                            emergencyRestore.Quality,
                            emergencyRestore.Failure,
                            $"AdvancedAutoSet=True;{emergencyRestore.Diagnostics}");
                    }
                    catch (Exception restoreException)
                    {
                        // The restore itself threw. Both exception type names are reported so the
                        // two failures can be told apart.
                        UpdateQualityAutoSetAutomationState(
                            "GiveUp",
                            null,
                            ReferenceQualityTuningFailure.InvalidWaveform,
                            $"AdvancedAutoSet=True;Exception={ex.GetType().Name};BackOutException={restoreException.GetType().Name}");
                    }
                }
                // Writes a GiveUp state only if the automation text still reads "Running", for
                // example after a basic-mode failure or a failure before the snapshot was taken.
                if (QualityAutoSetStateForAutomation?.Text == "Running")
                    UpdateQualityAutoSetAutomationState(
                        "GiveUp",
                        null,
                        ReferenceQualityTuningFailure.InvalidWaveform,
                        $"AdvancedAutoSet={runAdvancedAutoSet};Exception={ex.GetType().Name}");
                // The error toast shows the raw exception message and replaces any earlier toast
                // from this run.
                AppControl.SetToast(_toastTitle, ex.Message, InfoBarSeverity.Error);
            }
            finally
            {
                // Restart errors are shown as a toast rather than rethrown, so the gate releases
                // and overlay hiding below still run.
                if (waveStreamStopped && !token.IsCancellationRequested)
                {
                    try
                    {
                        await StartRfWaveStreamAsync(token);
                    }
                    catch (Exception ex)
                    {
                        AppControl.SetToast(_toastTitle, ex.Message, InfoBarSeverity.Error);
                    }
                }

                if (liveHardwareReadGateHeld)
                {
                    _liveHardwareReadGate.Release();
                }

                // Re-enable live capture only after the full AUTO SET restoration
                // attempt.
                if (!token.IsCancellationRequested)
                    SetPropertySyncEnabled(true);

                // The quality gate is released last, so a new click cannot start before the
                // overlay is hidden and the read gate is free.
                AppControl.HideLoading();
                _qualityAutoSetGate.Release();
            }
        }

        /// <summary>
        /// Wraps the core run and adds the zero-window fallback. notifyZeroWindow defaults to true,
        /// and the fallback passes false so the nested run does not notify again.
        /// </summary>
        private async Task<QualityAutoSetOutcome> RunAutoSetAsync(
            QualityTuningSettings settingsBeforeAutoSet,
            bool runAdvancedAutoSet,
            CancellationToken token,
            bool notifyZeroWindow = true)
        {
            var outcome = await RunAutoSetCoreAsync(
                settingsBeforeAutoSet,
                runAdvancedAutoSet,
                token,
                notifyZeroWindow);

            // Starts as Invalid, so the fallback check cannot pass unless a terminal read actually
            // happens and returns ZeroWindow.
            MeasurementValuesReadStatus terminalMeasurementStatus = MeasurementValuesReadStatus.Invalid;

            // The terminal read happens only after a failed advanced run. It decides whether the
            // gauge is now seeing no signal at all.
            if (runAdvancedAutoSet && !outcome.Success)
            {
                try
                {
                    terminalMeasurementStatus = await ReadMeasurementValuesAsync(
                        token,
                        restorePropertySync: false,
                        notifyZeroWindow: false);
                }
                catch (Exception readException) when (!token.IsCancellationRequested)
                {
                    // A read failure that is not caused by cancellation skips the fallback. The
                    // outcome is returned unchanged except for the appended exception type name.
                    // Cancellation-caused exceptions propagate.
                    return outcome with
                    {
                        Diagnostics = outcome.Diagnostics + ";TerminalMeasurementReadException=" + readException.GetType().Name
                    };
                }
            }

            if (ShouldRunHardwareAutoSetFallback(
                runAdvancedAutoSet,
                outcome.Success,
                terminalMeasurementStatus))
            {
                // The fallback calls RunAutoSetAsync with runAdvancedAutoSet false. The fallback
                // check then returns false inside that call, so the recursion is at most one level
                // deep.
                return await RunHardwareAutoSetFallbackAsync(
                    settingsBeforeAutoSet,
                    outcome,
                    token);
            }

            return outcome;
        }

        /// <summary>
        /// The gauge's own AUTOSET, read back; the advanced run then widens the range again where
        /// AUTOSET narrowed it and tunes the quality from there. A range that cannot be widened puts
        /// the settings from before AUTO SET back.
        /// </summary>
        private async Task<QualityAutoSetOutcome> RunAutoSetCoreAsync(
            QualityTuningSettings settingsBeforeAutoSet,
            bool runAdvancedAutoSet,
            CancellationToken token,
            bool notifyZeroWindow)
        {
            // AUTOSET moves delay, range and gain behind the graph, so the window counts again only
            // once the hardware has reported it.
            BeginGraphWindowTransition(hardwareSynchronizationRequired: true);
            // Sends the gauge's own AUTOSET command. The readback below then brings delay, range
            // and gain into the view model.
            await MultiMax.SetAsync(token, MultiMaxCommand.AutoSet);
            // restorePropertySync is false because the click handler, not this read, decides when
            // sync comes back.
            var status = await ReadMeasurementValuesAsync(
                token,
                restorePropertySync: false,
                notifyZeroWindow: notifyZeroWindow);
            // Any non-success read fails the run with InvalidWaveform. For example, a ZeroWindow
            // status gives the diagnostic "AutoSet=ZeroWindow".
            if (status != MeasurementValuesReadStatus.Success)
            {
                return new QualityAutoSetOutcome(
                    false,
                    ReferenceQualityTuningFailure.InvalidWaveform,
                    null,
                    "AutoSet=" + status);
            }

            if (!runAdvancedAutoSet)
            {
                return new QualityAutoSetOutcome(
                    true,
                    ReferenceQualityTuningFailure.None,
                    null,
                    "AutoSet=Success");
            }

            // The target is worked out from the range the user had before AUTO SET, not the one
            // AUTOSET chose.
            var range = await EnsureAdvancedAutoSetRangeAsync(settingsBeforeAutoSet.RangeMm, token);
            if (!range.Success)
            {
                // A range that cannot be prepared backs out to the pre-run settings, keeping
                // "AutoSet=Success;" in front of the range diagnostic.
                return await BackOutQualityAutoSetAsync(
                    settingsBeforeAutoSet,
                    ReferenceQualityTuningFailure.InvalidWaveform,
                    "AutoSet=Success;" + range.Diagnostics,
                    token);
            }

            var outcome = await OptimizeQualityAsync(token);
            // Joins the three stages' diagnostics, for example "AutoSet=Success;RangeRetained=…;"
            // followed by the optimizer's entries.
            return outcome with
            {
                Diagnostics = $"AutoSet=Success;{range.Diagnostics};{outcome.Diagnostics}"
            };
        }

        /// <summary>
        /// A pure static decision with no hidden state. Only the combination advanced enabled,
        /// advanced failed and status ZeroWindow returns true. For example, an advanced failure
        /// whose terminal read gives Invalid does not fall back.
        /// </summary>
        internal static bool ShouldRunHardwareAutoSetFallback(
            bool advancedAutoSetEnabled,
            bool advancedAutoSetSucceeded,
            MeasurementValuesReadStatus terminalMeasurementStatus)
        {
            // A confirmed zero-signal window after a failed advanced search gets one
            // terminal hardware AUTOSET fallback.
            return advancedAutoSetEnabled &&
                   !advancedAutoSetSucceeded &&
                   terminalMeasurementStatus == MeasurementValuesReadStatus.ZeroWindow;
        }

        private async Task<QualityAutoSetOutcome> RunHardwareAutoSetFallbackAsync(
            QualityTuningSettings settingsBeforeAutoSet,
            QualityAutoSetOutcome advancedOutcome,
            CancellationToken token)
        {
            // Runs the hardware-only path through RunAutoSetAsync, which also reads the
            // measurement back.
            var hardwareOutcome = await RunAutoSetAsync(
                settingsBeforeAutoSet,
                runAdvancedAutoSet: false,
                token,
                notifyZeroWindow: false);
            // For example, "…;HardwareAutoSetFallback=Success;AutoSet=Success" is appended after
            // the advanced diagnostics.
            var diagnostics = advancedOutcome.Diagnostics +
                ";HardwareAutoSetFallback=" +
                (hardwareOutcome.Success ? "Success" : "Failed") +
                ";" +
                hardwareOutcome.Diagnostics;

            if (hardwareOutcome.Success)
            {
                // The returned record keeps the advanced outcome's unsuccessful flag and failure,
                // so the handler still reports GiveUp. The hardware AUTOSET settings stay in place
                // rather than being backed out. Quality is cleared because the advanced rating no
                // longer describes the hardware state.
                return advancedOutcome with
                {
                    Quality = null,
                    Diagnostics = diagnostics
                };
            }

            // When the hardware fallback also fails, the pre-run settings are restored and the
            // advanced run's failure reason is reported.
            return await BackOutQualityAutoSetAsync(
                settingsBeforeAutoSet,
                advancedOutcome.Failure,
                diagnostics,
                token);
        }

        /// <summary>
        /// Widens a narrow hardware range to the advanced AUTO SET target range before
        /// the measurement, and reads back the range the hardware applied.
        /// </summary>
        private async Task<RangePreparationResult> EnsureAdvancedAutoSetRangeAsync(
            double rangeBeforeAutoSet,
            CancellationToken token)
        {
            // The target is computed from the current range and the pre-run range.
            var targetRange = AdvancedAutoSetRange.Resolve(viewModel.Range, rangeBeforeAutoSet);
            // NaN, infinity, zero and negative targets all fail here before anything is written to
            // the hardware.
            if (!IsPositiveFinite(targetRange))
                return new RangePreparationResult(false, "RangeTarget=Invalid");

            // A range already at or above the target is kept with no hardware write. For example,
            // a current range of 100 and a target of 80 give "RangeRetained=100".
            if (viewModel.Range >= targetRange)
                return new RangePreparationResult(true, $"RangeRetained={viewModel.Range:0.###}");

            // The graph window transition starts before the write, so the window is not treated as
            // valid until the hardware has reported the new range.
            BeginGraphWindowTransition(hardwareSynchronizationRequired: true);
            await MultiMax.SetAsync(
                token,
                MultiMaxCommand.Range,
                targetRange.ToString(CultureInfo.InvariantCulture));

            // The applied range is read back instead of assuming the requested value was applied.
            var rangeProperty = await MultiMax.GetAsync<string>(token, MultiMaxCommand.Range);
            if (!TryParseDouble(rangeProperty, out var appliedRange) || !IsPositiveFinite(appliedRange))
                return new RangePreparationResult(false, $"RangeRequested={targetRange:0.###},RangeReadback=Invalid");

            // The view model and graph window take the value the hardware reported, even if it is
            // smaller than requested.
            viewModel.Range = appliedRange;
            SynchronizeGraphWindowFromHardware(viewModel.Delay, appliedRange, false);

            // Succeeds only if the hardware reached the target. For example, a request of 80 read
            // back as 60 gives false and "RangeRequested=80,RangeReadback=60", which makes the
            // caller back out.
            return new RangePreparationResult(
                appliedRange >= targetRange,
                $"RangeRequested={targetRange:0.###},RangeReadback={appliedRange:0.###}");
        }

        private async Task<QualityAutoSetOutcome> OptimizeQualityAsync(CancellationToken token)
        {
            // Waits a fixed settle time after AUTOSET before the first rating. Cancelling the
            // token ends the wait by throwing.
            await Task.Delay(QualityAutoSetSettleDelay, token);
            var hasHardwareState = await RefreshQualityHardwareStateWithRetryAsync(
                includeMeasurement: true, token);
            var quality = RefreshQualityRating();
            // Without synchronized hardware state, no tuning is tried. The planner's verdict on
            // the current rating decides only whether the failure is WeakSignal or
            // InvalidWaveform.
            if (!hasHardwareState)
            {
                var noStateFailure = ReferenceQualityAutoTuner.Plan(CreateQualityTuningInput(quality)).Failure ==
                    ReferenceQualityTuningFailure.WeakSignal
                    ? ReferenceQualityTuningFailure.WeakSignal
                    : ReferenceQualityTuningFailure.InvalidWaveform;
                return new QualityAutoSetOutcome(
                    false,
                    noStateFailure,
                    quality,
                    "No synchronized quality state after hardware AUTOSET",
                    false);
            }
            // Used as the restore target if the search never records a best candidate.
            var initialSettings = GetCurrentTuningSettings();
            var search = new ReferenceQualityTuningSearch();
            var activeThresholds = QualityRulesPanel?.CreateGreenThresholds() ?? GetDefaultQualityThresholds();

            // Polarity is compared once, as soon as a valid non-clipping waveform is seen.
            var polarityCompared = false;
            // Each break below sets this before leaving the loop. The loop is left only by break
            // or return.
            var failure = ReferenceQualityTuningFailure.NoUsefulAdjustment;
            var diagnostics = new System.Collections.Generic.List<string>();
            var adjustmentNumber = 0;

            // The loop ends only when a check fails, the planner stops or proposes no change, an
            // adjustment fails, or the targets are met.
            while (true)
            {
                // Thresholds are read again on every pass, so the latest panel thresholds are
                // used.
                activeThresholds = QualityRulesPanel?.CreateGreenThresholds() ?? GetDefaultQualityThresholds();
                var waveform = AutoSetWaveform.Analyze(ResolveRawGraphDataForCapture(), viewModel.Range);
                // An invalid waveform ends the search. So does a missing rating on a waveform that
                // does not clip. A clipping waveform with no rating carries on to the planner.
                if (!waveform.IsValid || (quality is null && !waveform.HasClipping))
                {
                    failure = ReferenceQualityTuningFailure.InvalidWaveform;
                    break;
                }

                // Polarity is compared only on a non-clipping waveform. The waveform is analyzed
                // again afterwards because the comparison may have changed the hardware state.
                if (!polarityCompared && !waveform.HasClipping)
                {
                    var polarityResult = await SelectBetterQualityPolarityAsync(quality, token);
                    diagnostics.Add(polarityResult.Diagnostics);
                    if (!polarityResult.CanContinue)
                    {
                        failure = ReferenceQualityTuningFailure.InvalidWaveform;
                        break;
                    }

                    quality = polarityResult.Quality;
                    waveform = AutoSetWaveform.Analyze(ResolveRawGraphDataForCapture(), viewModel.Range);
                    // Counts as compared only if the new waveform is valid and does not clip.
                    // Otherwise the comparison is tried again on a later pass.
                    polarityCompared = waveform.IsValid && !waveform.HasClipping;
                }

                var placementConfirmed = false;
                // Checked before placement with placement assumed confirmed. Success at the end of
                // this pass needs both this check and the real-placement check to hold.
                var targetsInitiallyMet = ReferenceQualityTuningSearch.MeetsTargets(
                    CreateQualityTuningInput(quality),
                    placementConfirmed: true,
                    allowDeltaBestEffort: false);
                // In Elongation mode placement is always treated as green, so placement is
                // confirmed whenever the waveform does not clip.
                if (!waveform.HasClipping && IsTriggerPlacementGreen(quality, activeThresholds))
                {
                    // A null result means the hardware state could not be synchronized, which ends
                    // the search as InvalidWaveform.
                    var placementQuality = await ConfirmTriggerPlacementAsync(token);
                    if (placementQuality is null)
                    {
                        failure = ReferenceQualityTuningFailure.InvalidWaveform;
                        break;
                    }

                    quality = placementQuality;
                    var placementWaveform = AutoSetWaveform.Analyze(ResolveRawGraphDataForCapture(), viewModel.Range);
                    // Placement counts only if the re-analyzed waveform is valid, does not clip,
                    // and is still green under the current thresholds.
                    placementConfirmed = placementWaveform.IsValid && !placementWaveform.HasClipping &&
                        IsTriggerPlacementGreen(quality, activeThresholds);
                    // For example, "C0:Placement=1" records that placement was confirmed on the
                    // first pass.
                    diagnostics.Add($"C{adjustmentNumber}:Placement={(placementConfirmed ? 1 : 0)}");
                }

                var currentInput = CreateQualityTuningInput(quality);
                // Each observation is recorded, so search.Best can later pick the best state seen,
                // not just the last one.
                search.Observe(currentInput, placementConfirmed);
                diagnostics.Add(FormatQualityTuningDiagnostic(
                    adjustmentNumber,
                    GetCurrentTuningSettings(),
                    quality));

                if (targetsInitiallyMet && ReferenceQualityTuningSearch.MeetsTargets(
                    currentInput,
                    placementConfirmed,
                    allowDeltaBestEffort: false))
                {
                    // Early success returns straight away. The current settings are the confirmed
                    // ones, so no restore is needed.
                    return new QualityAutoSetOutcome(
                        true,
                        ReferenceQualityTuningFailure.None,
                        quality,
                        string.Join(';', diagnostics),
                        false);
                }

                // The planned step is logged before it is applied, so a failed apply still shows
                // what was attempted.
                var adjustment = search.PlanNext(currentInput);
                diagnostics.Add(
                    $"P{adjustmentNumber}:D={adjustment.DelayMm:0.###},G={adjustment.GainDb:0.###},Gate={adjustment.GateMm:0.###},T={adjustment.Threshold},F={adjustment.Failure}");
                // Stops when the planner either cannot continue or proposes no change, and keeps
                // the planner's own failure reason.
                if (!adjustment.CanContinue || !adjustment.HasChanges)
                {
                    failure = adjustment.Failure;
                    break;
                }

                // An apply failure is treated as InvalidWaveform and leads into the best-state
                // restore below.
                var applyResult = await ApplyQualityTuningAdjustmentAsync(adjustment, token);
                if (!applyResult.Success)
                {
                    diagnostics.Add($"Apply{adjustmentNumber}={applyResult.Failure}");
                    failure = ReferenceQualityTuningFailure.InvalidWaveform;
                    break;
                }

                // The rating is refreshed after each apply, and the next pass analyzes the new
                // waveform.
                quality = RefreshQualityRating();
                adjustmentNumber++;
            }

            var bestCandidate = search.Best;
            // Builds the restore target from the best candidate's inputs, with polarity converted
            // to the hardware form. Without a candidate it uses the settings from right after
            // AUTOSET.
            var bestSettings = bestCandidate is null
                ? initialSettings
                : new QualityTuningSettings(
                    bestCandidate.Input.DelayMm,
                    bestCandidate.Input.RangeMm,
                    bestCandidate.Input.GainDb,
                    bestCandidate.Input.GateMm,
                    bestCandidate.Input.Threshold,
                    ResolveHardwarePolarity(bestCandidate.Input.Polarity));
            var bestHasConfirmedPlacement = bestCandidate?.PlacementConfirmed == true;
            // Restores when the search ended on an invalid waveform, even if the settings already
            // match, or when the current settings differ from the best ones.
            if (failure == ReferenceQualityTuningFailure.InvalidWaveform ||
                !SettingsMatch(bestSettings, GetCurrentTuningSettings()))
            {
                QualityTuningApplyResult? primaryRestore = null;
                try
                {
                    // Exceptions here that are not caused by cancellation are only logged, so the
                    // secondary restore below still gets a chance.
                    primaryRestore = await ApplyQualityTuningSettingsAsync(bestSettings, token, false);
                }
                catch (Exception restoreException) when (!token.IsCancellationRequested)
                {
                    diagnostics.Add("BestAdvancedStatePrimaryRestoreException=" +
                        restoreException.GetType().Name);
                }

                if (primaryRestore is null || !primaryRestore.Value.Success)
                {
                    diagnostics.Add("BestAdvancedStatePrimaryRestoreFailed=1");
                    // A second restore attempt. If it also fails, the run returns with no quality
                    // because the hardware state is unknown.
                    if (!await RestoreQualityTuningSettingsAsync(bestSettings, token))
                    {
                        diagnostics.Add("BestAdvancedStateRestoreFailed=1");
                        return new QualityAutoSetOutcome(
                            false,
                            ReferenceQualityTuningFailure.InvalidWaveform,
                            null,
                            string.Join(';', diagnostics),
                            false);
                    }
                }
            }

            // A null rating after the restore means the restored state could not be confirmed, so
            // the run fails as InvalidWaveform.
            var bestQuality = await RefreshRestoredQualityStateAsync(token);
            if (bestQuality is null)
            {
                return new QualityAutoSetOutcome(
                    false,
                    ReferenceQualityTuningFailure.InvalidWaveform,
                    null,
                    string.Join(';', diagnostics),
                    false);
            }

            var restoredWaveform = AutoSetWaveform.Analyze(ResolveRawGraphDataForCapture(), viewModel.Range);
            // Unlike the in-loop check, this allows best effort on the pre-trigger wave height
            // delta.
            var restoredTargetsInitiallyMet = ReferenceQualityTuningSearch.MeetsTargets(
                CreateQualityTuningInput(bestQuality),
                placementConfirmed: bestHasConfirmedPlacement,
                allowDeltaBestEffort: true);

            // Use the restored waveform for the final clipping decision: the last
            // rejected probe may have changed gain, while the restored state may
            // no longer clip.
            if (bestHasConfirmedPlacement)
            {
                var bestWaveform = restoredWaveform;
                if (bestWaveform.IsValid && !bestWaveform.HasClipping)
                {
                    var placementQuality = await ConfirmTriggerPlacementAsync(token);
                    // A null or non-green placement ends the run as TriggerPlacementUnreachable.
                    // It reports the placement rating, or the restored rating if there is none.
                    if (placementQuality is null || !IsTriggerPlacementGreen(placementQuality, activeThresholds))
                    {
                        return new QualityAutoSetOutcome(
                            false,
                            ReferenceQualityTuningFailure.TriggerPlacementUnreachable,
                            placementQuality ?? bestQuality,
                            string.Join(';', diagnostics),
                            false);
                    }

                    bestQuality = placementQuality;
                }
            }

            var bestInput = CreateQualityTuningInput(bestQuality);
            if (restoredTargetsInitiallyMet && ReferenceQualityTuningSearch.MeetsTargets(
                bestInput,
                bestHasConfirmedPlacement && restoredWaveform.IsValid && !restoredWaveform.HasClipping,
                allowDeltaBestEffort: true))
            {
                // Best effort means the relaxed check passed but the strict one, without the delta
                // allowance, did not. The handler then shows the best-effort message with Warning
                // severity.
                var pretrigBestEffort =
                    !ReferenceQualityTuningSearch.MeetsTargets(
                        bestInput,
                        bestHasConfirmedPlacement,
                        allowDeltaBestEffort: false);
                diagnostics.Add(pretrigBestEffort
                    ? "BestEffort=PreTriggerWaveHeightDelta"
                    : "BestAdvancedStateConfirmed=1");
                return new QualityAutoSetOutcome(
                    true,
                    ReferenceQualityTuningFailure.None,
                    bestQuality,
                    string.Join(';', diagnostics),
                    IsBestEffort: pretrigBestEffort);
            }

            // The best state stays on the hardware, but the run reports failure with the loop's
            // last failure reason and the restored rating.
            diagnostics.Add("BestAdvancedStatePreserved=1");
            return new QualityAutoSetOutcome(
                false,
                failure,
                bestQuality,
                string.Join(';', diagnostics),
                false);
        }

        /// <summary>
        /// Refreshes hardware state without a new measurement. Returns null when that state cannot
        /// be synchronized, otherwise a fresh rating, which may itself be null without a rules
        /// panel.
        /// </summary>
        private async Task<BRALEREX.ElneRa.Http.TaggedHardware.QualityRatingDto> ConfirmTriggerPlacementAsync(
            CancellationToken token)
        {
            if (!await RefreshQualityHardwareStateWithRetryAsync(
                includeMeasurement: false,
                token))
            {
                return null;
            }

            return RefreshQualityRating();
        }

        private IReadOnlyDictionary<string, double> GetDefaultQualityThresholds()
        {
            // Elongation mode uses the elongation thresholds; every other mode uses the reference
            // thresholds.
            return Mode == MultiMaxMode.Elongation
                ? ElongationQualityCriteria.GreenThresholds
                : ReferenceQualityCriteria.GreenThresholds;
        }

        /// <summary>
        /// Elongation mode always counts placement as green. Other modes check the reference
        /// criteria against the given thresholds.
        /// </summary>
        private bool IsTriggerPlacementGreen(
            BRALEREX.ElneRa.Http.TaggedHardware.QualityRatingDto quality,
            IReadOnlyDictionary<string, double> activeThresholds)
        {
            return Mode == MultiMaxMode.Elongation ||
                ReferenceQualityCriteria.IsTriggerPlacementGreen(quality, activeThresholds);
        }

        /// <summary>
        /// Takes a snapshot of the current raw graph and view-model settings together with the
        /// rating. Thresholds come from the rules panel, or from the mode defaults when there is no
        /// panel.
        /// </summary>
        private ReferenceQualityTuningInput CreateQualityTuningInput(BRALEREX.ElneRa.Http.TaggedHardware.QualityRatingDto quality)
        {
            return new ReferenceQualityTuningInput(
                ResolveRawGraphDataForCapture(),
                viewModel.Delay,
                viewModel.Range,
                viewModel.Gain,
                viewModel.Gate1,
                viewModel.Thresh1,
                viewModel.Polarity,
                viewModel.OverlayStart,
                viewModel.OverlayThreshold,
                quality,
                QualityRulesPanel?.CreateGreenThresholds() ?? GetDefaultQualityThresholds(),
                Mode);
        }

        private BRALEREX.ElneRa.Http.TaggedHardware.QualityRatingDto RefreshQualityRating()
        {
            // Refresh the MultiMax oscilloscope buffer before rating inspection graphs.
            var rawData = ResolveRawGraphDataForCapture();
            // Only buffers of length 250 or 501 are copied into the view model. Any other length
            // leaves RawGraphData as it was before the rules are re-evaluated.
            if (rawData.Length == 250 ||
                rawData.Length == 501)
            {
                viewModel.RawGraphData = rawData;
            }

            // Forces the rules to be evaluated again so the rating below reflects the current
            // buffer.
            UpdateQualityRulesResult(force: true);

            // Returns null when no rules panel is present. Callers treat a null rating as no
            // usable quality state.
            return QualityRulesPanel?.CreateQualityRating();
        }
    }
}
