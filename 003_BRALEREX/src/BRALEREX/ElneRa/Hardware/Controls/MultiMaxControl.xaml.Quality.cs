/*
 * Drives the quality auto-set steps of the MultiMax control: it picks a trigger polarity, writes
 * tuning settings to the instrument, reads them back and refreshes the overlay, wave and
 * measurement data. The view model fields are the shared record of the hardware settings:
 * GetCurrentTuningSettings reads them, and only a successful readback in
 * ReadQualityTuningSettingsAsync overwrites them. Each change follows the same order: write,
 * confirm by readback, wait QualityAutoSetSettleDelay, then refresh the hardware state. When a
 * switch or an auto-set cannot be confirmed, the restore paths write the earlier settings back and
 * report the result in a diagnostics string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.ViewModels;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl
{
    /// <summary>
    /// Switches polarity only after three agreeing checks: the alternate must be preferred on the
    /// current frame, again on a freshly refreshed frame, and then as actually measured after the
    /// switch. Every failure after the polarity write goes through RestorePolaritySelectionAsync,
    /// so the instrument is not left on an unconfirmed polarity.
    /// </summary>
    private async Task<PolaritySelectionResult> SelectBetterQualityPolarityAsync(
        QualityRatingDto currentQuality,
        CancellationToken token)
    {
        // In elongation mode polarity is never compared; the current rating is kept and reported
        // as successful.
        if (Mode == MultiMaxMode.Elongation)
        {
            return new PolaritySelectionResult(currentQuality, true, "PolarityComparison=ReferenceLocked");
        }

        // Without a rules panel, a rating or a finite overlay threshold there is nothing to
        // compare, so the current state is kept as a success with empty diagnostics.
        if (QualityRulesPanel == null ||
            currentQuality == null ||
            !double.IsFinite(viewModel.OverlayThreshold))
        {
            return new PolaritySelectionResult(currentQuality, true, string.Empty);
        }

        var activeThresholds = QualityRulesPanel.CreateGreenThresholds();
        QualityTuningSettings currentSettings = GetCurrentTuningSettings();
        // The alternate is the opposite of the current polarity: 1 gives negative and -1 gives
        // positive. An unparsed polarity, stored as 0, also gives negative.
        bool alternatePolarityIsPositive = currentSettings.Polarity < 0;
        // The alternate is rated with a mirrored overlay threshold; for example, 100 becomes 156.
        double alternateOverlayThreshold = 256D - viewModel.OverlayThreshold;
        QualityRatingDto firstFrameAlternateQuality =
            QualityRulesPanel.CalculateQualityRatingForPolarity(
                alternatePolarityIsPositive,
                alternateOverlayThreshold);

        // This first vote is kept, because the refresh below replaces the data it was based on.
        bool firstFramePrefersAlternate = ShouldPreferAlternatePolarity(
            currentQuality,
            firstFrameAlternateQuality,
            activeThresholds);
        // Without fresh overlay and wave data the comparison cannot be trusted, so it returns with
        // success false.
        if (!await RefreshQualityHardwareStateWithRetryAsync(includeMeasurement: false, token))
        {
            return new PolaritySelectionResult(
                currentQuality,
                false,
                "PolarityComparison=NoSynchronizedFrames");
        }
        currentQuality = RefreshQualityRating();

        AutoSetWaveformState currentWaveform = AutoSetWaveform.Analyze(
            ResolveRawGraphDataForCapture(),
            viewModel.Range);
        // A clipped or invalid wave defers the comparison; the success flag then mirrors whether
        // the wave was valid.
        if (!currentWaveform.IsValid || currentWaveform.HasClipping)
        {
            return new PolaritySelectionResult(
                currentQuality,
                currentWaveform.IsValid,
                "PolarityComparison=DeferredClipping");
        }

        // Recomputed because the refresh may have changed the overlay threshold since the first
        // frame.
        alternateOverlayThreshold = 256D - viewModel.OverlayThreshold;
        QualityRatingDto alternateQuality =
            QualityRulesPanel.CalculateQualityRatingForPolarity(
                alternatePolarityIsPositive,
                alternateOverlayThreshold);

        // Both frames must prefer the alternate; a single vote keeps the current polarity.
        if (!firstFramePrefersAlternate ||
            !ShouldPreferAlternatePolarity(currentQuality, alternateQuality, activeThresholds))
        {
            return new PolaritySelectionResult(currentQuality, true, string.Empty);
        }

        // These progress values are captured before the switch and are used only in the
        // diagnostics string.
        double currentProgress = ReferenceQualityCriteria.GetSignalProgress(currentQuality, activeThresholds);
        double alternateProgress = ReferenceQualityCriteria.GetSignalProgress(alternateQuality, activeThresholds);
        int requestedPolarity = alternatePolarityIsPositive ? 1 : -1;

        // Only polarity is written, so the check below can require every other setting to stay as
        // it was.
        await MultiMax.SetAsync(
            token,
            MultiMaxCommand.Polarity,
            requestedPolarity);

        bool wrote = await QualityCommunicationRetry.ExecuteAsync(
            () => GetMeasurementValues(token, restorePropertySync: false),
            token);

        // The polarity write is not confirmed, so the original polarity is written back.
        if (!wrote)
        {
            return await RestorePolaritySelectionAsync(
                currentSettings,
                "PolaritySwitch=InvalidSettings",
                token);
        }

        QualityTuningSettings switchedSettings = GetCurrentTuningSettings();
        // The readback must parse, leave delay, range, gain, gate and threshold unchanged, and
        // report the polarity that was requested.
        if (!MultiMaxPolarity.TryParse(viewModel.Polarity, out bool switchedPolarityIsPositive) ||
            !SettingsMatchExceptPolarity(currentSettings, switchedSettings) ||
            (switchedPolarityIsPositive ? 1 : -1) != requestedPolarity)
        {
            return await RestorePolaritySelectionAsync(
                currentSettings,
                "PolaritySwitch=SettingsMismatch",
                token);
        }

        // Lets the instrument settle before the new polarity's data is read.
        await Task.Delay(QualityAutoSetSettleDelay, token);

        bool hardwareRefreshed = await RefreshQualityHardwareStateWithRetryAsync(
            includeMeasurement: true,
            token);
        QualityRatingDto actualAlternateQuality = RefreshQualityRating();

        // The gate readback must stay within 0.05 mm of its value before the switch.
        bool gateWasApplied = Math.Abs(viewModel.Gate1 - currentSettings.GateMm) < 0.05;
        AutoSetWaveformState alternateWaveform = AutoSetWaveform.Analyze(
            ResolveRawGraphDataForCapture(),
            viewModel.Range);

        // The measured alternate must still beat the original rating, not just the prediction;
        // otherwise, or if the refresh, gate or wave check fails, the switch is undone.
        if (!hardwareRefreshed ||
            !gateWasApplied ||
            !alternateWaveform.IsValid ||
            alternateWaveform.HasClipping ||
            !ShouldPreferAlternatePolarity(currentQuality, actualAlternateQuality, activeThresholds))
        {
            return await RestorePolaritySelectionAsync(
                currentSettings,
                "PolaritySwitch=Rejected",
                token);
        }

        double actualProgress = ReferenceQualityCriteria.GetSignalProgress(actualAlternateQuality, activeThresholds);
        // Success returns the measured rating, with the old and new polarity and the three
        // progress values to three decimals.
        return new PolaritySelectionResult(
            actualAlternateQuality,
            true,
            $"PolaritySwitch={FormatPolarity(currentSettings.Polarity)}->" +
            $"{viewModel.Polarity},Current={currentProgress:0.###}," +
            $"Alternate={alternateProgress:0.###},Actual={actualProgress:0.###}");
    }

    /// <summary>
    /// Writes the original polarity back, reads all six settings back and requires an exact match
    /// with the original snapshot, then settles and refreshes. A failed step skips the later ones
    /// and yields a null rating with success false; the diagnostics get ";Restored" or
    /// ";RestoreFailed" appended.
    /// </summary>
    private async Task<PolaritySelectionResult> RestorePolaritySelectionAsync(
        QualityTuningSettings originalSettings,
        string diagnostics,
        CancellationToken token)
    {
        bool restored = await TryRestoreQualitySettingAsync(
            () => MultiMax.SetAsync(
                token,
                MultiMaxCommand.Polarity,
                originalSettings.Polarity),
            token);

        if (restored)
        {
            restored = await QualityCommunicationRetry.ExecuteAsync(
                () => ReadQualityTuningSettingsAsync(originalSettings, token),
                token);
        }

        QualityRatingDto restoredQuality = restored
            ? await RefreshRestoredQualityStateAsync(token)
            : null;
        bool refreshed = restored && restoredQuality != null;
        return new PolaritySelectionResult(
            refreshed ? restoredQuality : null,
            refreshed,
            diagnostics + (refreshed ? ";Restored" : ";RestoreFailed"));
    }

    /// <summary>
    /// Decides on placement first and uses signal progress only to break an exact tie. It returns
    /// false when either rating has no scores, when either placement is missing or not finite, or
    /// when the alternate's pre-trigger height is below its green threshold.
    /// </summary>
    internal static bool ShouldPreferAlternatePolarity(
        QualityRatingDto currentQuality,
        QualityRatingDto alternateQuality,
        IReadOnlyDictionary<string, double> activeThresholds)
    {
        if (currentQuality?.IndividualScores == null ||
            alternateQuality?.IndividualScores == null)
        {
            return false;
        }

        double currentPlacement = GetQualityScore(currentQuality, "TriggerPlacementInWaveWindow");
        double alternatePlacement = GetQualityScore(alternateQuality, "TriggerPlacementInWaveWindow");
        if (!double.IsFinite(currentPlacement) || !double.IsFinite(alternatePlacement))
        {
            return false;
        }

        if (ReferenceQualityCriteria.IsBelowGreenThreshold(
            alternateQuality,
            "PreTriggerWaveHeight",
            activeThresholds))
        {
            return false;
        }

        if (alternatePlacement > currentPlacement)
        {
            return true;
        }

        if (alternatePlacement < currentPlacement)
        {
            return false;
        }

        // On a tie the alternate must lead by a whole progress unit; for example, current 2.5 with
        // alternate 3.4 keeps the current polarity, while 3.5 switches.
        double alternateProgress = ReferenceQualityCriteria.GetSignalProgress(
            alternateQuality,
            activeThresholds);
        double currentProgress = ReferenceQualityCriteria.GetSignalProgress(
            currentQuality,
            activeThresholds);
        const double materialProgressMargin = 1D;
        return alternateProgress >= currentProgress + materialProgressMargin;
    }

    /// <summary>
    /// Keeps the view model's range and resolved polarity, so an adjustment only moves delay, gain,
    /// gate and threshold. Quantized readback is allowed because the instrument may round the
    /// written values.
    /// </summary>
    private async Task<QualityTuningApplyResult> ApplyQualityTuningAdjustmentAsync(
        ReferenceQualityTuningAdjustment adjustment,
        CancellationToken token)
    {
        return await ApplyQualityTuningSettingsAsync(
            new QualityTuningSettings(
                adjustment.DelayMm,
                viewModel.Range,
                adjustment.GainDb,
                adjustment.GateMm,
                adjustment.Threshold,
                ResolveHardwarePolarity(viewModel.Polarity)),
            token,
            allowQuantizedReadback: true);
    }

    /// <summary>
    /// Sends only the fields that differ from the view model by at least the match tolerance (0.05
    /// for delay, gain and gate, 0.001 for range, exact for threshold and polarity). For example, a
    /// gain of 20.03 against a current 20.0 sends nothing, and SettingsMatch then accepts the
    /// unchanged value.
    /// </summary>
    private async Task<QualityTuningApplyResult> ApplyQualityTuningSettingsAsync(
        QualityTuningSettings settings,
        CancellationToken token,
        bool allowQuantizedReadback = false)
    {
        QualityTuningSettings current = GetCurrentTuningSettings();
        List<CommandArgument> commands = [];

        if (Math.Abs(settings.DelayMm - current.DelayMm) >= 0.05)
        {
            commands.Add(new CommandArgument(
                MultiMaxCommand.Delay,
                settings.DelayMm.ToString(CultureInfo.InvariantCulture)));
        }

        if (Math.Abs(settings.RangeMm - current.RangeMm) >= 0.001)
        {
            commands.Add(new CommandArgument(
                MultiMaxCommand.Range,
                settings.RangeMm.ToString(CultureInfo.InvariantCulture)));
        }

        if (Math.Abs(settings.GainDb - current.GainDb) >= 0.05)
        {
            commands.Add(new CommandArgument(
                MultiMaxCommand.Gain,
                settings.GainDb.ToString(CultureInfo.InvariantCulture)));
        }

        if (Math.Abs(settings.GateMm - current.GateMm) >= 0.05)
        {
            commands.Add(new CommandArgument(
                MultiMaxCommand.Gate1,
                settings.GateMm.ToString(CultureInfo.InvariantCulture)));
        }

        if (settings.Threshold != current.Threshold)
        {
            commands.Add(new CommandArgument(
                MultiMaxCommand.Thresh1,
                settings.Threshold));
        }

        if (settings.Polarity != current.Polarity)
        {
            commands.Add(new CommandArgument(
                MultiMaxCommand.Polarity,
                settings.Polarity));
        }

        if (commands.Count > 0)
        {
            // A delay or range change moves the graph window, so the transition begins before the
            // write and the wave refresh can tell old frames from new ones.
            if (commands.Any(item =>
                item.Command is MultiMaxCommand.Delay or MultiMaxCommand.Range))
            {
                BeginGraphWindowTransition(hardwareSynchronizationRequired: true);
            }

            await MultiMax.SetMultipleAsync(token, commands.ToArray());
        }

        // The readback runs even when no command was sent, so the view model is re-synchronized
        // either way. Passing the pre-write snapshot switches the comparison to
        // SettingsMatchAfterWrite.
        bool settingsConfirmed = await QualityCommunicationRetry.ExecuteAsync(
            () => ReadQualityTuningSettingsAsync(
                settings,
                token,
                allowQuantizedReadback ? current : null),
            token);
        // Reports both the expected values and the values actually read back.
        if (!settingsConfirmed)
        {
            QualityTuningSettings actual = GetCurrentTuningSettings();
            return new QualityTuningApplyResult(
                false,
                $"SettingsReadback(Expected={FormatQualityTuningSettings(settings)}," +
                $"Actual={FormatQualityTuningSettings(actual)})");
        }

        await Task.Delay(QualityAutoSetSettleDelay, token);

        bool refreshed = await RefreshQualityHardwareStateWithRetryAsync(
            includeMeasurement: true,
            token);
        return new QualityTuningApplyResult(
            refreshed,
            refreshed ? string.Empty : "QualityState");
    }

    /// <summary>
    /// Every attempt requests the overlay and the wave even if the overlay fails, and the
    /// measurement only when includeMeasurement is true. An attempt succeeds only if every
    /// requested step returns fresh data.
    /// </summary>
    private async Task<bool> RefreshQualityHardwareStateWithRetryAsync(
        bool includeMeasurement,
        CancellationToken token)
    {
        return await QualityCommunicationRetry.ExecuteAsync(async () =>
        {
            bool hasFreshOverlay = await RecalibrateHardwareTrigger(token);
            bool hasFreshWave = await RefreshQualityWaveAsync(token);
            bool hasFreshMeasurement = !includeMeasurement ||
                                      await RecalibrateMeasurement(token);

            return hasFreshOverlay && hasFreshWave && hasFreshMeasurement;
        }, token);
    }

    private async Task<bool> ReadQualityTuningSettingsAsync(
        QualityTuningSettings expected,
        CancellationToken token,
        QualityTuningSettings? settingsBeforeWrite = null)
    {
        // The six values come back in request order, so indices 0 to 5 map to delay, range, gain,
        // gate, threshold and polarity.
        string[] values = await MultiMax.GetMultipleAsync(
            token,
            new CommandArgument(MultiMaxCommand.Delay),
            new CommandArgument(MultiMaxCommand.Range),
            new CommandArgument(MultiMaxCommand.Gain),
            new CommandArgument(MultiMaxCommand.Gate1),
            new CommandArgument(MultiMaxCommand.Thresh1),
            new CommandArgument(MultiMaxCommand.Polarity));

        // Any missing or unparsable value, a delay or range that is not positive, or a non-finite
        // gain or gate fails the read without touching the view model. A zero gate passes here,
        // although IsRestorableQualityTuningSettings rejects it.
        if (!HasCompleteResponses(values, 6) ||
            !TryParseDouble(GetAt(values, 0), out double delay) ||
            !TryParseDouble(GetAt(values, 1), out double range) ||
            !TryParseDouble(GetAt(values, 2), out double gain) ||
            !TryParseDouble(GetAt(values, 3), out double gate) ||
            !TryParseInt(GetAt(values, 4), out int threshold) ||
            !MultiMaxPolarity.TryParse(GetAt(values, 5), out bool polarityIsPositive) ||
            !IsPositiveFinite(delay) ||
            !IsPositiveFinite(range) ||
            !IsFinite(gain) ||
            !IsFinite(gate))
        {
            return false;
        }

        viewModel.Delay = delay;
        viewModel.Range = range;
        viewModel.Gain = gain;
        viewModel.Gate1 = gate;
        viewModel.Thresh1 = threshold;
        viewModel.Polarity = FormatPolarity(polarityIsPositive ? 1 : -1);
        // No newer edit is pending: the wave readback that follows relies on this window.
        SynchronizeGraphWindowFromHardware(
            delay,
            range,
            newerEditPending: false);

        // The comparison uses the values just stored, so a parsed polarity normalizes to 1 or -1.
        QualityTuningSettings actual = GetCurrentTuningSettings();
        return settingsBeforeWrite.HasValue
            ? SettingsMatchAfterWrite(expected, actual, settingsBeforeWrite.Value)
            : SettingsMatch(expected, actual);
    }

    /// <summary>
    /// Captures the accepted graph window before the request and drops the frame if that window
    /// changed while waiting. The frame is then converted with the captured delay and range, not
    /// the current ones.
    /// </summary>
    private async Task<bool> RefreshQualityWaveAsync(CancellationToken token)
    {
        GraphWindowSnapshot graphWindow = CaptureAcceptedGraphWindow();
        if (graphWindow == null)
        {
            return false;
        }

        byte[] graphBytes = await MultiMax.GetBytesAsync(token, MultiMaxCommand.RFWave);

        // Only a full 501-byte wave frame is accepted.
        if (graphBytes is not { Length: 501 } ||
            viewModel == null ||
            !IsCurrentGraphWindow(graphWindow))
        {
            return false;
        }

        ElneRaMath.Vector2Point[] graphData = ElneRaMath.CalculateWaveForm(
            MultiMaxHelpers.ConvertGraphBytesToWaveV2(graphBytes),
            graphWindow.DelayMm,
            graphWindow.RangeMm,
            0D);

        // The raw bytes are stored before the sensor offset is applied and the graph is published,
        // and the window is marked live only after that.
        _latestRawGraphData = graphBytes;
        viewModel.RawGraphData = graphBytes;
        ApplyCurrentSensorOffsetLengthForGraph();
        viewModel.GraphData = graphData;
        MarkGraphWindowLive(graphWindow);

        UpdateQualityRulesResult(true);
        return true;
    }

    /// <summary>
    /// Writes the settings back one command at a time and then requires a fresh measurement whose
    /// settings match exactly. A snapshot that fails the restorable check is not written at all.
    /// </summary>
    private async Task<bool> RestoreQualityTuningSettingsAsync(
        QualityTuningSettings settings,
        CancellationToken token)
    {
        if (!IsRestorableQualityTuningSettings(settings))
        {
            return false;
        }

        BeginGraphWindowTransition(hardwareSynchronizationRequired: true);
        bool completed = true;

        // The non-short-circuit & makes every setting get its write attempt even after an earlier
        // one fails; the result stays false.
        completed = completed & await TryRestoreQualitySettingAsync(
            () => MultiMax.SetAsync(
                token,
                MultiMaxCommand.Delay,
                settings.DelayMm),
            token);

        completed = completed & await TryRestoreQualitySettingAsync(
            () => MultiMax.SetAsync(
                token,
                MultiMaxCommand.Range,
                settings.RangeMm),
            token);

        completed = completed & await TryRestoreQualitySettingAsync(
            () => MultiMax.SetAsync(
                token,
                MultiMaxCommand.Gain,
                settings.GainDb),
            token);

        completed = completed & await TryRestoreQualitySettingAsync(
            () => MultiMax.SetAsync(
                token,
                MultiMaxCommand.Gate1,
                settings.GateMm),
            token);

        completed = completed & await TryRestoreQualitySettingAsync(
            () => MultiMax.SetAsync(
                token,
                MultiMaxCommand.Thresh1,
                settings.Threshold),
            token);

        completed = completed & await TryRestoreQualitySettingAsync(
            () => MultiMax.SetAsync(
                token,
                MultiMaxCommand.Polarity,
                settings.Polarity),
            token);

        return completed & await QualityCommunicationRetry.ExecuteAsync(async () =>
        {
            bool hasMeasurement = await GetMeasurementValues(token, restorePropertySync: false);
            return hasMeasurement &&
                   SettingsMatch(settings, GetCurrentTuningSettings());
        }, token);
    }

    /// <summary>
    /// Always reports a failed auto-set with the original failure. It adds the restored rating when
    /// the rollback succeeded, or null otherwise, and notes in the diagnostics whether the rollback
    /// ran, was skipped or failed.
    /// </summary>
    private async Task<QualityAutoSetOutcome> BackOutQualityAutoSetAsync(
        QualityTuningSettings settingsBeforeAutoSet,
        ReferenceQualityTuningFailure failure,
        string diagnostics,
        CancellationToken token)
    {
        if (!IsRestorableQualityTuningSettings(settingsBeforeAutoSet))
        {
            return new QualityAutoSetOutcome(
                false,
                failure,
                null,
                diagnostics + ";BackOut=SkippedInvalidSnapshot",
                IsBestEffort: false);
        }

        bool restored = await RestoreQualityTuningSettingsAsync(
            settingsBeforeAutoSet,
            token);
        QualityRatingDto quality = restored
            ? await RefreshRestoredQualityStateAsync(token)
            : null;

        return new QualityAutoSetOutcome(
            false,
            failure,
            quality,
            diagnostics + ";BackOut=" + (
                restored
                    ? "PreAutoSetSettings"
                    : "Failed"),
            IsBestEffort: false);
    }

    /// <summary>
    /// Returns null when the refresh after the settle delay fails, so callers can treat null as an
    /// unconfirmed state.
    /// </summary>
    private async Task<QualityRatingDto> RefreshRestoredQualityStateAsync(CancellationToken token)
    {
        await Task.Delay(QualityAutoSetSettleDelay, token);
        bool refreshed = await RefreshQualityHardwareStateWithRetryAsync(
            includeMeasurement: true,
            token);
        return refreshed ? RefreshQualityRating() : null;
    }

    /// <summary>
    /// Wraps a write that returns nothing as a bool, true once it completes, so the retry helper
    /// can report success or failure.
    /// </summary>
    private static async Task<bool> TryRestoreQualitySettingAsync(
        Func<Task> restore,
        CancellationToken token)
    {
        return await QualityCommunicationRetry.ExecuteAsync(async () =>
        {
            await restore();
            return true;
        }, token);
    }

    private QualityTuningSettings GetCurrentTuningSettings()
    {
        // An unparsable polarity becomes 0, which never matches 1 or -1 and fails the restorable
        // check.
        int polarity = MultiMaxPolarity.TryParse(viewModel.Polarity, out bool isPositive)
            ? (isPositive ? 1 : -1)
            : 0;

        return new QualityTuningSettings(
            viewModel.Delay,
            viewModel.Range,
            viewModel.Gain,
            viewModel.Gate1,
            viewModel.Thresh1,
            polarity);
    }

    private static bool IsRestorableQualityTuningSettings(QualityTuningSettings settings)
    {
        return IsRestorableQualityTuningSettings(
            settings.DelayMm,
            settings.RangeMm,
            settings.GainDb,
            settings.GateMm,
            settings.Threshold,
            settings.Polarity);
    }

    /// <summary>
    /// Delay, range and gate must be positive and finite, gain only finite, threshold above zero,
    /// and polarity exactly 1 or -1; for example, gate 0 or polarity 0 rejects the snapshot.
    /// </summary>
    internal static bool IsRestorableQualityTuningSettings(
        double delay,
        double range,
        double gain,
        double gate,
        int threshold,
        int polarity)
    {
        return IsPositiveFinite(delay) &&
               IsPositiveFinite(range) &&
               IsFinite(gain) &&
               IsPositiveFinite(gate) &&
               threshold > 0 &&
               polarity is -1 or 1;
    }

    /// <summary>
    /// Uses the same tolerances as ApplyQualityTuningSettingsAsync, so a field that was not resent
    /// because it was within tolerance still matches.
    /// </summary>
    private static bool SettingsMatch(
        QualityTuningSettings left,
        QualityTuningSettings right)
    {
        return Math.Abs(left.DelayMm - right.DelayMm) < 0.05 &&
               Math.Abs(left.RangeMm - right.RangeMm) < 0.001 &&
               Math.Abs(left.GainDb - right.GainDb) < 0.05 &&
               Math.Abs(left.GateMm - right.GateMm) < 0.05 &&
               left.Threshold == right.Threshold &&
               left.Polarity == right.Polarity;
    }

    /// <summary>
    /// Delay and gain are checked with rounding taken into account; range, gate, threshold and
    /// polarity must match as strictly as in SettingsMatch.
    /// </summary>
    internal static bool SettingsMatchAfterWrite(
        QualityTuningSettings expected,
        QualityTuningSettings actual,
        QualityTuningSettings settingsBeforeWrite)
    {
        return SettingMatchesAfterWrite(
                   expected.DelayMm,
                   actual.DelayMm,
                   settingsBeforeWrite.DelayMm) &&
               Math.Abs(expected.RangeMm - actual.RangeMm) < 0.001 &&
               SettingMatchesAfterWrite(
                   expected.GainDb,
                   actual.GainDb,
                   settingsBeforeWrite.GainDb) &&
               Math.Abs(expected.GateMm - actual.GateMm) < 0.05 &&
               expected.Threshold == actual.Threshold &&
               expected.Polarity == actual.Polarity;
    }

    /// <summary>
    /// A changed value must land within QualityTuningReadbackTolerance of the target and also have
    /// moved at least 0.05 from its old value. For example, 10.0 to 10.3 fails if the instrument
    /// still reports 10.0. An unchanged value only needs to be within 0.05.
    /// </summary>
    private static bool SettingMatchesAfterWrite(
        double expected,
        double actual,
        double beforeWrite)
    {
        bool changed = Math.Abs(expected - beforeWrite) >= 0.05;
        double tolerance = changed ? QualityTuningReadbackTolerance : 0.05;
        return Math.Abs(expected - actual) < tolerance &&
               (!changed || Math.Abs(actual - beforeWrite) >= 0.05);
    }

    /// <summary>
    /// Produces compact text such as "D:12.5,R:50,G:20,Gate:8,T:40,P:1".
    /// </summary>
    private static string FormatQualityTuningSettings(QualityTuningSettings settings)
    {
        return
            $"D:{settings.DelayMm:0.###},R:{settings.RangeMm:0.###}," +
            $"G:{settings.GainDb:0.###},Gate:{settings.GateMm:0.###}," +
            $"T:{settings.Threshold},P:{settings.Polarity}";
    }

    /// <summary>
    /// Used after a polarity-only write to prove that nothing else moved.
    /// </summary>
    private static bool SettingsMatchExceptPolarity(
        QualityTuningSettings left,
        QualityTuningSettings right)
    {
        return Math.Abs(left.DelayMm - right.DelayMm) < 0.05 &&
               Math.Abs(left.RangeMm - right.RangeMm) < 0.001 &&
               Math.Abs(left.GainDb - right.GainDb) < 0.05 &&
               Math.Abs(left.GateMm - right.GateMm) < 0.05 &&
               left.Threshold == right.Threshold;
    }

    /// <summary>
    /// Falls back from the view model text to a configured polarity of 1 or -1, and then to -1.
    /// </summary>
    private int ResolveHardwarePolarity(string polarity)
    {
        if (MultiMaxPolarity.TryParse(polarity, out bool isPositive))
        {
            return isPositive ? 1 : -1;
        }

        if (Settings?.Polarity is -1 or 1)
        {
            return Settings.Polarity.Value;
        }

        return -1;
    }

    /// <summary>
    /// Builds one diagnostics line per adjustment; a missing score shows as NaN. Clipping and peak
    /// come from a fresh analysis of the current raw graph data.
    /// </summary>
    private string FormatQualityTuningDiagnostic(
        int adjustmentNumber,
        QualityTuningSettings settings,
        QualityRatingDto quality)
    {
        double placement = GetQualityScore(quality, "TriggerPlacementInWaveWindow");
        double trigger = GetQualityScore(quality, "TriggerWaveHeight");
        double pre = GetQualityScore(quality, "PreTriggerWaveHeight");
        double delta = GetQualityScore(quality, "PreTriggerWaveHeightDelta");
        double centering = GetQualityScore(
            quality,
            "TriggerSpaceCentering");
        double flattening = GetQualityScore(
            quality,
            "PeakFlattening");

        // Placement and centering are left out in elongation mode, because polarity
        // comparison is locked there.
        string placementDiagnostics = Mode == MultiMaxMode.Elongation
            ? string.Empty
            : $",Placement={placement:0.###}";
        string triggerCenterDiagnostics = Mode == MultiMaxMode.Elongation
            ? string.Empty
            : $",Center={centering:0.###},Flat={flattening:0.###}";
        AutoSetWaveformState actualWaveform = AutoSetWaveform.Analyze(
            ResolveRawGraphDataForCapture(),
            viewModel.Range);

        return
            $"A{adjustmentNumber}:P={viewModel.Polarity},D={settings.DelayMm:0.###}," +
            $"R={settings.RangeMm:0.###},G={settings.GainDb:0.###}," +
            $"Gate={settings.GateMm:0.###},T={settings.Threshold}," +
            $"OS={viewModel.OverlayStart:0.###},OT={viewModel.OverlayThreshold:0.###}," +
            $"Collective={quality?.Value:0.###}{placementDiagnostics}," +
            $"Trigger={trigger:0.###},Pre={pre:0.###},Delta={delta:0.###}" +
            $"{triggerCenterDiagnostics}," +
            $"Clipped={actualWaveform.ClippedSampleCount}," +
            $"Peak={actualWaveform.PeakAmplitude:0.###}";
    }

    /// <summary>
    /// NaN marks a missing rating or key, and callers test it with double.IsFinite.
    /// </summary>
    private static double GetQualityScore(QualityRatingDto quality, string key)
    {
        return quality?.IndividualScores != null &&
               quality.IndividualScores.TryGetValue(key, out double score)
            ? score
            : double.NaN;
    }
}
