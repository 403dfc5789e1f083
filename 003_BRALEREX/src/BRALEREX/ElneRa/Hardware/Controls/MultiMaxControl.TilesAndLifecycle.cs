/*
 * Runs the MultiMax control's quality score tile, its temperature tile with trend and history
 * graphs, the automation text that mirrors quality state, the sizing of the advanced-view nav
 * pane, and the control's load and unload lifecycle. Temperature readings flow into the queue
 * `_temperatureTrendSamples`, whose oldest entry is the baseline for the trend glyph and theme.
 * Host history can rebuild that queue and both graphs. Loaded first waits for any release still
 * running, then wires the view model and starts communication under a fresh `_ctsControl`.
 * Unloaded and `ReleaseResourcesAsync` share one release task, so overlapping calls run a single
 * teardown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Hardware.Extensions;
using BRALEREX.ElneRa.Client.Windows.Hardware;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Diagnostics;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using DependencyPropertyChangedEventArgs = Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl : global::Microsoft.UI.Xaml.Controls.UserControl
{
    /// <summary>
    /// Writes the auto-set result for automation as one pipe-joined string: the state, then
    /// `Failure=` and `Diagnostics=` entries, then the collective score and one entry per
    /// default-threshold property. It does nothing when `QualityAutoSetStateForAutomation` is null.
    /// </summary>
    private void UpdateQualityAutoSetAutomationState(
        string state,
        QualityRatingDto? quality,
        ReferenceQualityTuningFailure failure,
        string diagnostics)
    {
        if (QualityAutoSetStateForAutomation is null)
            return;

        var automationValues = new List<string>
        {
            state,
            $"Failure={failure}",
            $"Diagnostics={diagnostics}"
        };
        automationValues.AddRange(FormatQualityAutomationStateValues(quality));

        QualityAutoSetStateForAutomation.Text = string.Join('|', automationValues);
    }

    private string FormatQualityAutomationState(
        string state,
        QualityRatingDto? quality)
    {
        // Same layout as the auto-set string but without the failure and diagnostics entries, so
        // the state is always the first pipe-separated field.
        return string.Join('|', new[] { state }.Concat(FormatQualityAutomationStateValues(quality)));
    }

    /// <summary>
    /// The reported property names come from the keys of `GetDefaultQualityThresholds`, not from
    /// the rating. The entry count is therefore fixed, and a null rating, a null score map or an
    /// absent key gives `NaN` for that property.
    /// </summary>
    private IEnumerable<string> FormatQualityAutomationStateValues(QualityRatingDto? quality)
    {
        var values = new List<string>
        {
            $"CollectiveQuality={FormatAutomationScore(quality?.Value)}"
        };

        foreach (var propertyName in GetDefaultQualityThresholds().Keys)
        {
            var score = quality?.IndividualScores != null &&
                        quality.IndividualScores.TryGetValue(propertyName, out var propertyScore)
                ? propertyScore
                : double.NaN;
            values.Add($"{propertyName}={FormatAutomationScore(score)}");
        }

        return values;
    }

    private static string FormatAutomationScore(double? score)
    {
        // Null, NaN and infinity all print as `NaN`. Finite values use invariant culture with at
        // most four decimals and trailing zeros dropped, e.g. 0.87654 gives "0.8765" and 3.0 gives
        // "3".
        return score.HasValue && !double.IsFinite(score.Value)
            ? "NaN"
            : score?.ToString("0.####", CultureInfo.InvariantCulture) ?? "NaN";
    }

    private void UpdateQualityControlEnabled()
    {
        // Quality control applies only in Reference, Calibration and Elongation modes. The forced
        // update refreshes the tile and automation text right after the mode changes.
        QualityControlEnabled = modesWithQualityControl.Contains(Mode);
        UpdateQualityRulesResult(force: true);
    }

    /// <summary>
    /// Three outcomes follow. When quality control is off, the tile is reset. When the panel is
    /// missing, only the automation text is refreshed. Otherwise the panel recomputes and the tile
    /// copies its summary score.
    /// </summary>
    private void UpdateQualityRulesResult(bool force = false)
    {
        if (!QualityControlEnabled)
        {
            ResetQualityScoreTileState();
            UpdateCurrentQualityAutomationState();
            return;
        }

        if (QualityRulesPanel is null)
        {
            UpdateCurrentQualityAutomationState();
            return;
        }

        QualityRulesPanel.UpdateQualityResult(force);
        UpdateQualityScoreTileState(QualityRulesPanel.SummaryScore);
        UpdateCurrentQualityAutomationState();
    }

    private void QualityRulesPanel_Loaded(object sender, RoutedEventArgs e)
    {
        if (sender is not QualityRulesControl qualityRulesControl)
            return;

        // Removing before adding keeps exactly one subscription if Loaded fires again for the same
        // panel instance.
        qualityRulesControl.SummaryScore.PropertyChanged -= QualitySummaryScore_PropertyChanged;
        qualityRulesControl.SummaryScore.PropertyChanged += QualitySummaryScore_PropertyChanged;
        UpdateQualityScoreTileState(qualityRulesControl.SummaryScore);
        UpdateQualityRulesResult(force: true);
    }

    private void QualityRulesPanel_Unloaded(object sender, RoutedEventArgs e)
    {
        if (sender is QualityRulesControl qualityRulesControl)
        {
            // Detaching here stops a panel that is out of the tree from updating this control's
            // tile.
            qualityRulesControl.SummaryScore.PropertyChanged -= QualitySummaryScore_PropertyChanged;
        }

        // While quality control is still enabled, the last theme and image are kept rather than
        // blanked.
        if (!QualityControlEnabled)
        {
            ResetQualityScoreTileState();
        }
    }

    private void QualitySummaryScore_PropertyChanged(
        object? sender,
        PropertyChangedEventArgs e)
    {
        if (sender is not QualityScoreTileViewModel summaryScore)
            return;

        // A null or empty property name means all properties changed. Among named properties, only
        // Theme and Image affect the tile.
        if (string.IsNullOrEmpty(e.PropertyName) ||
            e.PropertyName == nameof(QualityScoreTileViewModel.Theme) ||
            e.PropertyName == nameof(QualityScoreTileViewModel.Image))
        {
            UpdateQualityScoreTileState(summaryScore);
        }
    }

    private void UpdateQualityScoreTileState(QualityScoreTileViewModel? summaryScore)
    {
        // A null view model, theme or image falls back to the same Neutral and "-" state as
        // `ResetQualityScoreTileState`.
        ApplyQualityScoreTileState(summaryScore?.Theme ?? TileDisplayTheme.Neutral, summaryScore?.Image ?? "-");
    }

    private void ResetQualityScoreTileState()
    {
        ApplyQualityScoreTileState(TileDisplayTheme.Neutral, "-");
    }

    private void ApplyQualityScoreTileState(TileDisplayTheme theme, string image)
    {
        // The values are stored on the control even when `QualityScoreToggle` is null, and are
        // pushed to the toggle only when it exists.
        QualityScoreTheme = theme;
        QualityScoreImage = image;

        if (QualityScoreToggle is not null)
        {
            QualityScoreToggle.Theme = theme;
            QualityScoreToggle.Image = image;
        }
    }

    private void UpdateCurrentQualityAutomationState()
    {
        if (QualityCurrentStateForAutomation is null)
            return;

        // The prefix is "Unavailable" when quality control is off, the panel is missing or it
        // returns no rating. Otherwise it is "Good" only when every rule meets expectations, and
        // "Bad" when any rule does not.
        var quality = QualityControlEnabled ? QualityRulesPanel?.CreateQualityRating() : null;
        var statePrefix = quality is null
            ? "Unavailable"
            : QualityRulesPanel?.AllRulesMeetExpectations == true ? "Good" : "Bad";
        QualityCurrentStateForAutomation.Text = FormatQualityAutomationState(statePrefix, quality);
    }

    private void UpdateTemperatureTileState(double temp)
    {
        // The title is set before the finiteness check, so a NaN or infinite reading is still
        // shown through `NumberDisplayFormat` while the trend is reset.
        TemperatureTileTitle = $"{NumberDisplayFormat.Format(temp, 1)} °C";

        if (double.IsNaN(temp) || double.IsInfinity(temp))
        {
            ResetTemperatureTileTrend();
            return;
        }

        // Recording comes before evaluation, so the current reading is already in the queue when
        // the oldest sample is compared against it.
        RecordTemperatureTrendSample(temp);
        RecordTemperatureGraphSample(temp);
        ApplyTemperatureTrendStateFromSamples(temp);
    }

    private void RecordTemperatureGraphSample(double temp)
    {
        TemperatureAdvancedHistoryDisplay?.RecordValue(temp);
        TemperatureHistoryDisplay?.RecordValue(temp);
    }

    private void HydrateTemperatureHistoryFromHost()
    {
        // Empty host history leaves the graphs, the queue and the title untouched. Otherwise both
        // graphs are replaced with the host samples and the trend queue is rebuilt from them.
        var history = MultiMax.GetTemperatureHistory();
        if (history.Length == 0)
            return;

        var samples = history.Select(sample => (sample.RecordedAt, sample.Value)).ToArray();
        TemperatureAdvancedHistoryDisplay?.SetHistory(samples);
        TemperatureHistoryDisplay?.SetHistory(samples);
        HydrateTemperatureTileState(history);
    }

    private void HydrateTemperatureTileState(MultiMaxTemperatureSample[] history)
    {
        // The queue is cleared even when no sample survives the filter. In that case the title and
        // view model keep their previous values.
        _temperatureTrendSamples.Clear();

        var now = DateTimeOffset.UtcNow;
        // Samples are sorted by time because the trend logic treats the queue head as the oldest
        // sample, both for `Peek` and for window trimming.
        foreach (var sample in history.OrderBy(sample => sample.RecordedAt))
        {
            // Non-finite values and samples older than `TemperatureTrendHistoryWindow` relative to
            // the current time are left out of the trend baseline.
            if (double.IsNaN(sample.Value) || double.IsInfinity(sample.Value) ||
                now - sample.RecordedAt > TemperatureTrendHistoryWindow)
            {
                continue;
            }

            _temperatureTrendSamples.Enqueue((sample.RecordedAt, sample.Value));
        }

        if (_temperatureTrendSamples.Count == 0)
            return;

        var latest = _temperatureTrendSamples.Last();
        TemperatureTileTitle = $"{NumberDisplayFormat.Format(latest.Value, 1)} °C";

        if (viewModel is not null)
        {
            // The latest hydrated value is assigned to the view model's Temp, then `ForceChange`
            // is called for that property.
            viewModel.Temp = latest.Value;
            viewModel.ForceChange(() => viewModel.Temp);
        }

        ApplyTemperatureTrendStateFromSamples(latest.Value);
    }

    private void ApplyTemperatureTrendStateFromSamples(double temp)
    {
        // With no baseline there is no trend, so the neutral glyph and Main theme are shown.
        if (_temperatureTrendSamples.Count == 0)
        {
            ApplyTemperatureTrendState("\uE72A", TileDisplayTheme.Main);
            return;
        }

        // Delta is the current reading minus the oldest sample in the window. With a baseline of
        // 20.0 °C and a reading of 19.6 °C, delta is -0.4, which is at or below -0.3 and takes the
        // falling branch. A reading of 20.1 °C gives 0.1, which falls through to Main unless the
        // rising threshold constant is 0.1 or less.
        var delta = temp - _temperatureTrendSamples.Peek().Value;
        if (delta >= TemperatureTrendThresholdCelsius)
        {
            ApplyTemperatureTrendState("\uE74A", TileDisplayTheme.Error);
            return;
        }

        // The falling side uses a literal -0.3 here, while the rising side uses
        // `TemperatureTrendThresholdCelsius`.
        if (delta <= -0.3)
        {
            ApplyTemperatureTrendState("\uE74B", TileDisplayTheme.Error);
            return;
        }

        ApplyTemperatureTrendState("\uE72A", TileDisplayTheme.Main);
    }

    private void RecordTemperatureTrendSample(double temp)
    {
        // A reading within `CommandValueTolerance` of zero is dropped only while the queue is
        // empty, so it never becomes the first baseline. Once samples exist, near-zero readings
        // are recorded like any other.
        if (_temperatureTrendSamples.Count == 0 && Math.Abs(temp) < CommandValueTolerance)
        {
            return;
        }

        RecordTemperatureTrendSample(DateTimeOffset.UtcNow, temp);
    }

    private void RecordTemperatureTrendSample(DateTimeOffset recordedAt, double temp)
    {
        // The new sample goes in first. Because of the `Count > 1` guard, trimming can never empty
        // the queue.
        _temperatureTrendSamples.Enqueue((recordedAt, temp));

        // Trimming is measured from the new sample's timestamp, not from the current time. Entries
        // leave from the head while the head is older than the window relative to that timestamp.
        while (_temperatureTrendSamples.Count > 1 &&
               recordedAt - _temperatureTrendSamples.Peek().RecordedAt > TemperatureTrendHistoryWindow)
        {
            _temperatureTrendSamples.Dequeue();
        }
    }

    private void ApplyTemperatureTrendState(string image, TileDisplayTheme theme)
    {
        TemperatureTileImage = image;
        TemperatureTileTheme = theme;
    }

    private void ResetTemperatureTileTrend()
    {
        // Clearing drops the baseline, so the next finite reading starts a new trend window.
        _temperatureTrendSamples.Clear();
        ApplyTemperatureTrendState("\uE72A", TileDisplayTheme.Main);
    }

    private void EnsureTemperatureOverlayLoaded()
    {
        try
        {
            // The flag is set before `FindName` realizes the deferred `TemperatureOverlayContent`,
            // so realization is attempted only once. History is hydrated again on every call.
            if (!TemperatureContentLoaded)
            {
                TemperatureContentLoaded = true;
                FindName(nameof(TemperatureOverlayContent));
            }

            HydrateTemperatureHistoryFromHost();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Every control reads temperature history from the one shared host instance.
    /// </summary>
    private static MultiMaxSerialHostService MultiMax => MultiMaxSerialHostService.Instance;

    private readonly GraphWindowState _graphWindowState = new();
    private int _awaitingFreshGraphWindow = 1;
    private long _lastQueuedGraphWindowRevision = -1;
    private long _lastRestoredConnectionGeneration = -1;
    private byte[] _latestRawGraphData = Array.Empty<byte>();
    private DateTimeOffset _nextGraphRefreshAt = DateTimeOffset.MinValue;
    /// <summary>
    /// Lets only one `ReleaseResourcesCoreAsync` body run at a time.
    /// </summary>
    private readonly SemaphoreSlim _releaseResourcesGate = new(1, 1);
    private readonly SemaphoreSlim _qualityAutoSetGate = new(1, 1);
    /// <summary>
    /// `WaitForHardwareReadOperationsAsync` takes and immediately returns this gate, to wait until
    /// the current holder finishes.
    /// </summary>
    private readonly SemaphoreSlim _liveHardwareReadGate = new(1, 1);
    private readonly object _propertySyncQueueSync = new();
    private readonly OrderedDictionary<MultiMaxCommand, object?> _pendingPropertySyncValues = new();
    private readonly OrderedDictionary<MultiMaxCommand, object?> _deferredPropertySyncValues = new();
    private readonly object _releaseResourcesTaskSync = new();
    private Task _propertySyncTask = Task.CompletedTask;
    /// <summary>
    /// The tokens are kept so each callback can be unregistered from the exact view it was
    /// registered on.
    /// </summary>
    private readonly List<(MultiMaxAdvancedViewControl View, long Token)> _navPaneVisibilityCallbacks = new();
    private readonly IReadOnlyList<MultiMaxMode> modesWithQualityControl =
    [
        MultiMaxMode.Reference,
        MultiMaxMode.Calibration,
        MultiMaxMode.Elongation
    ];
    /// <summary>
    /// The head holds the oldest sample and the tail the newest. Both recording and hydration keep
    /// this order.
    /// </summary>
    private readonly Queue<(DateTimeOffset RecordedAt, double Value)> _temperatureTrendSamples = new();

    private readonly LiveInstanceTracker.LiveInstanceToken _liveToken = LiveInstanceTracker.Track("MultiMaxControl");

    public MultiMaxControl()
    {
        InitializeComponent();
        // Each control gets its own defaults; a default in the property metadata would be one
        // object shared by every control.
        Settings = new MultiMaxSettingsViewModel();
        Reference = new MultiMaxReferenceViewModel();
        // The DataContext can still be null at construction time. Loaded and
        // `InitializeDebuggingState` look it up again when the field is null.
        viewModel = DataContext as MultiMaxHardwareViewModel;
        UpdateGraphColorMode();
        Loaded += MultiMaxControl_Loaded;
        Unloaded += MultiMaxControl_Unloaded;
    }

    /// <summary>
    /// True only when a user is loaded and that user is an admin.
    /// </summary>
    public bool CanAdjustQualityRangesAndWeights => TenantContext.Instance.IsUserLoaded && TenantContext.Instance.CurrentUser?.IsAdmin == true;

    private void RegisterNavPaneVisibilityCallbacks()
    {
        // When a non-zero number of callbacks matches the current view count, they are treated as
        // already registered and only the pane length is recomputed. This check compares counts,
        // not view identities.
        if (_navPaneVisibilityCallbacks.Count == GetAdvancedViews().Length && _navPaneVisibilityCallbacks.Count != 0)
        {
            UpdateNavPaneLength();
            return;
        }

        // Any earlier registrations are removed before re-registering, so a view never has two
        // callbacks.
        UnregisterNavPaneVisibilityCallbacks();

        foreach (var view in GetAdvancedViews())
        {
            var token = view.RegisterPropertyChangedCallback(
                MultiMaxAdvancedViewControl.HasAnyChildrenProperty,
                (_, _) => UpdateNavPaneLength());
            _navPaneVisibilityCallbacks.Add((view, token));
        }

        UpdateNavPaneLength();
    }

    private void UnregisterNavPaneVisibilityCallbacks()
    {
        foreach (var (view, token) in _navPaneVisibilityCallbacks)
        {
            view.UnregisterPropertyChangedCallback(
                MultiMaxAdvancedViewControl.HasAnyChildrenProperty,
                token);
        }

        _navPaneVisibilityCallbacks.Clear();
    }

    private MultiMaxAdvancedViewControl[] GetAdvancedViews()
    {
        // Views that are not yet realized are null and are filtered out. The array may therefore
        // hold fewer than six views.
        return new[]
        {
            MeasurementAdvancedView,
            TemperatureAdvancedView,
            CalibrateAdvancedView,
            MaterialAdvancedView,
            GeometryAdvancedView,
            AboutAdvancedView
        }.Where(view => view is not null).ToArray()!;
    }

    private void UpdateNavPaneLength()
    {
        var visibleViewCount = GetAdvancedViews().Count(view => view.HasAnyChildren);
        // The compact pane collapses to zero width when at most one advanced view has children.
        // For example, with only the measurement view populated, the count is 1 and the length
        // becomes 0.
        splitView.CompactPaneLength = visibleViewCount <= 1 ? 0 : NavPaneCompactLength;
    }

    public MultiMaxSettingsViewModel Settings
    {
        get => (MultiMaxSettingsViewModel)GetValue(SettingsProperty);
        set => SetValue(SettingsProperty, value);
    }

    private static void OnCompareModeChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        var control = (MultiMaxControl)d;

        // Only the switch to false acts: Reference is restored to `origin` when one exists.
        // Turning compare mode on changes nothing here.
        if ((bool)e.NewValue == false && control.origin is not null)
        {
            control.Reference = control.origin;
        }
    }

    public bool CompareMode
    {
        get => (bool)GetValue(CompareModeProperty);
        set => SetValue(CompareModeProperty, value);
    }

    public BoltConstraintsDto HardwareCollectionConstraints
    {
        get => (BoltConstraintsDto)GetValue(HardwareCollectionConstraintsProperty);
        set => SetValue(HardwareCollectionConstraintsProperty, value);
    }

    public BoltReadDto CurrentBolt
    {
        get => (BoltReadDto)GetValue(CurrentBoltProperty);
        set => SetValue(CurrentBoltProperty, value);
    }

    public bool ShowCurrentBoltTile
    {
        get => (bool)GetValue(ShowCurrentBoltTileProperty);
        set => SetValue(ShowCurrentBoltTileProperty, value);
    }

    public bool CurrentBoltDialogOpen
    {
        get => (bool)GetValue(CurrentBoltDialogOpenProperty);
        set => SetValue(CurrentBoltDialogOpenProperty, value);
    }

    public ICommand CaptureCommand
    {
        get => (ICommand)GetValue(CaptureCommandProperty);
        set => SetValue(CaptureCommandProperty, value);
    }

    public bool DebugModeEnabled
    {
        get => (bool)GetValue(DebugModeEnabledProperty);
        set => SetValue(DebugModeEnabledProperty, value);
    }

    public bool AdvancedAutoSetEnabled
    {
        get => (bool)GetValue(AdvancedAutoSetEnabledProperty);
        set => SetValue(AdvancedAutoSetEnabledProperty, value);
    }

    private async void MultiMaxControl_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // Waiting for a pending release first stops a fast unload-then-load from wiring the
            // new session while the old teardown is still running.
            await WaitForPendingReleaseResourcesAsync();

            if (viewModel is null)
            {
                viewModel = DataContext as MultiMaxHardwareViewModel;
            }

            if (viewModel is null)
            {
                AppControl.SetToast(
                    Strings.common_multimax,
                    Strings.multimax_view_model_not_initialized,
                    InfoBarSeverity.Error);
                return;
            }

            // Bindings are refreshed after the view model is resolved, because the constructor may
            // have run without one.
            Bindings.Update();
            RegisterNavPaneVisibilityCallbacks();

            // In debug mode, debug data is loaded and hardware communication is never started.
            if (DebugModeEnabled)
            {
                InitializeDebuggingState();
                return;
            }

            if (!DebugModeEnabled)
            {
                // Any earlier communication is cancelled before the new `_ctsControl` is created.
                // The re-subscription below leaves exactly one handler.
                await CancelControlCommunicationAsync();
                viewModel.PropertyChanged -= MultiMaxViewModel_PropertyChanged;
                viewModel.PropertyChanged += MultiMaxViewModel_PropertyChanged;
                // Host history is loaded before communication starts, so the first live reading is
                // compared against an existing baseline.
                HydrateTemperatureHistoryFromHost();
                _ctsControl = new CancellationTokenSource();
                var controlToken = _ctsControl.Token;
                await AppControl.ShowLoadingAsync();
                // Cancellation is swallowed only when this session's own token was cancelled. Any
                // other error reaches the outer catch and is shown as a toast, and the loading
                // indicator is hidden in every case.
                try
                {
                    await StartMultiMaxCommunication(controlToken);
                }
                catch (OperationCanceledException) when (controlToken.IsCancellationRequested)
                {
                    // The control can be torn down while communication is being stopped.
                }
                finally
                {
                    AppControl.HideLoading();
                }
            }
        }
        catch (Exception ex)
        {
            AppControl.SetToast(Strings.common_error, ex.Message, InfoBarSeverity.Error);
        }
    }

    private void InitializeDebuggingState()
    {
        if (viewModel is null)
        {
            viewModel = DataContext as MultiMaxHardwareViewModel;
        }

        if (viewModel is null)
            return;

        // The handler is detached and graph refresh is disabled while the debug data is applied.
        // This stops the property changes made by `SetDebuggingData` from being handled halfway
        // through setup. Both are restored at the end.
        _debugGraphRefreshEnabled = false;
        viewModel.PropertyChanged -= MultiMaxViewModel_PropertyChanged;
        viewModel.SetDebuggingData();
        ApplyCurrentSensorOffsetLengthForGraph();
        viewModel.UpdateDebuggingGraphData();
        MarkDebugGraphWindowLive();
        SetDebuggingReferenceData();
        UpdateQualityRulesResult(force: true);
        viewModel.PropertyChanged += MultiMaxViewModel_PropertyChanged;
        _debugGraphRefreshEnabled = true;
    }

    private void RefreshDebuggingReferenceData()
    {
        if (DebugModeEnabled)
        {
            SetDebuggingReferenceData();
        }
    }

    private static bool IsDebugGraphProperty(string? propertyName)
    {
        // Returns true only for these six exact names. A null name gives false.
        return propertyName is "Polarity"
            or "Delay"
            or "Range"
            or "Gain"
            or "Gate1"
            or "Thresh1";
    }

    /// <summary>
    /// Keeps the existing history across the rebuild. Graph and trigger data are cleared for every
    /// mode other than Elongation and Calibration.
    /// </summary>
    private void SetDebuggingReferenceData()
    {
        // The history is read before Reference is replaced, and then copied onto the new debugging
        // data when it was not null.
        var currentHistory = Reference?.History;
        Reference = MultimaxHardwareViewModelExtensions.CreateDebuggingReferenceData();

        if (Mode is not (MultiMaxMode.Elongation or MultiMaxMode.Calibration))
        {
            Reference.Graph = [];
            Reference.Trigger = [];
        }

        if (currentHistory is not null)
        {
            Reference.History = currentHistory;
        }
    }

    private async Task WaitForHardwareReadOperationsAsync()
    {
        // Acquiring and at once releasing waits for any current holder to finish, without holding
        // the gate afterwards.
        await _liveHardwareReadGate.WaitAsync();
        _liveHardwareReadGate.Release();
    }

    /// <summary>
    /// A null task returns at once. Every exception, cancellation included, is discarded, so
    /// callers only wait for the task to complete.
    /// </summary>
    private static async Task IgnoreControlTaskAsync(Task? task)
    {
        if (task is null)
            return;

        try
        {
            await task;
        }
        catch (OperationCanceledException)
        {
            // Control teardown can race with the polling task observing cancellation.
        }
        catch
        {
        }
    }

    /// <summary>
    /// The exception is caught inside this `async void` handler so that a failed release is not
    /// raised on the UI thread.
    /// </summary>
    private async void MultiMaxControl_Unloaded(object sender, RoutedEventArgs e)
    {
        try
        {
            await ReleaseResourcesAsync();
        }
        catch
        {
            // Unloaded cleanup is best-effort; navigation and app exit should not be blocked by task cancellation races.
        }
    }

    public async Task ReleaseResourcesAsync()
    {
        Task release;
        // Under the lock, a caller arriving while a release is running shares that task. A fresh
        // release starts only when none exists or the last one has completed.
        lock (_releaseResourcesTaskSync)
        {
            if (_releaseResourcesTask is null || _releaseResourcesTask.IsCompleted)
            {
                _releaseResourcesTask = ReleaseResourcesCoreAsync();
            }

            release = _releaseResourcesTask;
        }

        await release;
    }

    /// <summary>
    /// A failed or cancelled earlier release does not stop the next load, because its outcome is
    /// ignored.
    /// </summary>
    private async Task WaitForPendingReleaseResourcesAsync()
    {
        Task? release;
        lock (_releaseResourcesTaskSync)
        {
            release = _releaseResourcesTask;
        }

        await IgnoreControlTaskAsync(release);
    }

    private async Task ReleaseResourcesCoreAsync()
    {
        // Capture and the control token are cancelled before taking the gate, so a running
        // communication loop can see cancellation while teardown waits for the gate.
        CancelCapture();
        _ctsControl?.Cancel();
        await _releaseResourcesGate.WaitAsync();

        // The view model is captured so that a new one assigned by a later Loaded is neither
        // unsubscribed nor cleared by this teardown.
        var currentViewModel = viewModel;
        try
        {
            _debugGraphRefreshEnabled = false;
            if (currentViewModel is not null)
            {
                currentViewModel.PropertyChanged -= MultiMaxViewModel_PropertyChanged;
            }
            UnregisterNavPaneVisibilityCallbacks();
            try
            {
                await CancelControlCommunicationAsync();
            }
            finally
            {
                MeasurementGraph?.ReleaseResources();
            }
        }
        finally
        {
            // The nested finally blocks ensure that graph clearing, visit reset, clearing the view
            // model field and releasing the gate each run, even when an earlier step throws.
            try
            {
                if (currentViewModel is not null)
                {
                    ClearGraphState(currentViewModel);
                }
            }
            finally
            {
                try
                {
                    ResetVisitState();
                }
                finally
                {
                    // The field is cleared only if no other view model was assigned while teardown
                    // was running.
                    if (ReferenceEquals(viewModel, currentViewModel))
                    {
                        viewModel = null;
                    }
                    _releaseResourcesGate.Release();
                }
            }
        }
    }
}
