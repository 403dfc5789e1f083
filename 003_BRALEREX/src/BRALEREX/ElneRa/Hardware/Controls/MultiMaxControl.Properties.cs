/*
 * Declares the control's bindable state as WinUI dependency properties, along with fixed timing
 * intervals and small result records used by the rest of the class. Several change callbacks keep
 * the panel flags consistent with each other. Opening the quality or temperature content closes
 * the other one and opens the overlay. Closing the overlay closes both, and turning quality
 * control off closes its panel and dialog and drops any held capture. Because callbacks assign
 * other properties on the same instance, one assignment can run several callbacks in turn.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl : UserControl
{
    /// <summary>
    /// Holds the settings view model; it starts out null, so readers must allow for no settings
    /// being bound yet.
    /// </summary>
    public static readonly DependencyProperty SettingsProperty =
        DependencyProperty.Register(
            nameof(Settings),
            typeof(MultiMaxSettingsViewModel),
            typeof(MultiMaxControl),
            new PropertyMetadata(null)
        );

    /// <summary>
    /// Defaults to false; every change of value is passed to OnCompareModeChanged.
    /// </summary>
    public static readonly DependencyProperty CompareModeProperty =
        DependencyProperty.Register(
            nameof(CompareMode),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false, OnCompareModeChanged)
        );

    public static readonly DependencyProperty HardwareCollectionConstraintsProperty =
        DependencyProperty.Register(
            nameof(HardwareCollectionConstraints),
            typeof(BoltConstraintsDto),
            typeof(MultiMaxControl),
            new PropertyMetadata(null)
        );

    /// <summary>
    /// Each change recomputes the current-bolt tile's visibility. When the bolt is cleared to null,
    /// the dialog flag is also reset so the dialog is not left open for a bolt that is no longer
    /// set.
    /// </summary>
    public static readonly DependencyProperty CurrentBoltProperty =
        DependencyProperty.Register(
            nameof(CurrentBolt),
            typeof(BoltReadDto),
            typeof(MultiMaxControl),
            new PropertyMetadata(null, (s, _) =>
            {
                MultiMaxControl control = (MultiMaxControl)s;
                control.UpdateCurrentBoltTileVisibility();

                if (control.CurrentBolt is null)
                {
                    control.CurrentBoltDialogOpen = false;
                }
            })
        );

    public static readonly DependencyProperty ShowCurrentBoltTileProperty =
        DependencyProperty.Register(
            nameof(ShowCurrentBoltTile),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false)
        );

    public static readonly DependencyProperty CurrentBoltDialogOpenProperty =
        DependencyProperty.Register(
            nameof(CurrentBoltDialogOpen),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false)
        );

    /// <summary>
    /// Command bound from outside for capturing; it is null until a binding or caller assigns it.
    /// </summary>
    public static readonly DependencyProperty CaptureCommandProperty =
        DependencyProperty.Register(
            nameof(CaptureCommand),
            typeof(System.Windows.Input.ICommand),
            typeof(MultiMaxControl),
            new PropertyMetadata(null)
        );

    /// <summary>
    /// Only the switch to true does work here; switching back to false runs nothing. Loading state
    /// is reset both before and after the debugging state is initialized and communication is
    /// cancelled, so the cancel call and the setup start and finish with loading cleared.
    /// </summary>
    public static readonly DependencyProperty DebugModeEnabledProperty =
        DependencyProperty.Register(
            nameof(DebugModeEnabledProperty),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false, (s, __) =>
            {
                MultiMaxControl control = (MultiMaxControl)s;
                if (control.DebugModeEnabled)
                {
                    AppControl.ResetLoading();

                    control.InitializeDebuggingState();
                    control.CancelControlCommunicationAsync();

                    AppControl.ResetLoading();
                }
            })
        );

    /// <summary>
    /// Starts enabled, unlike the other boolean flags here, which default to false.
    /// </summary>
    public static readonly DependencyProperty AdvancedAutoSetEnabledProperty =
        DependencyProperty.Register(
            nameof(AdvancedAutoSetEnabled),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(true)
        );



    public static readonly DependencyProperty ReferenceProperty =
        DependencyProperty.Register(
            nameof(Reference),
            typeof(MultiMaxReferenceViewModel),
            typeof(MultiMaxControl),
            new PropertyMetadata(null)
        );

    /// <summary>
    /// Defaults to Detached. Every mode change runs the same four updates in this order: debugging
    /// reference data, graph colour mode, bolt tile visibility, then whether quality control is
    /// enabled.
    /// </summary>
    public static readonly DependencyProperty ModeProperty =
        DependencyProperty.Register(
            nameof(Mode),
            typeof(MultiMaxMode),
            typeof(MultiMaxControl),
            new PropertyMetadata(MultiMaxMode.Detached, (s, __) =>
            {
                MultiMaxControl control = (MultiMaxControl)s;

                control.RefreshDebuggingReferenceData();
                control.UpdateGraphColorMode();
                control.UpdateCurrentBoltTileVisibility();
                control.UpdateQualityControlEnabled();
            })
        );

    public static readonly DependencyProperty ConfirmCalibrationModeProperty =
        DependencyProperty.Register(
            nameof(ConfirmCalibrationMode),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false)
        );

    /// <summary>
    /// Only opening is handled. If quality control is disabled, the flag is set straight back to
    /// false; that nested call does nothing because its new value is false. Otherwise the
    /// temperature content closes and the overlay opens. Neither nested call loops back, since the
    /// temperature callback ignores false and the overlay callback ignores true.
    /// </summary>
    public static readonly DependencyProperty QualityContentOpenProperty =
        DependencyProperty.Register(
            nameof(QualityContentOpen),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false, (s, e) =>
            {
                if ((bool)e.NewValue)
                {
                    MultiMaxControl control = (MultiMaxControl)s;
                    if (!control.QualityControlEnabled)
                    {
                        control.QualityContentOpen = false;
                        return;
                    }

                    control.TemperatureContentOpen = false;
                    control.OverlayContentOpen = true;
                }
            })
        );

    /// <summary>
    /// On opening, the temperature overlay is loaded first, then the quality content is closed and
    /// the overlay shown. Closing the quality content triggers no further work, because its
    /// callback acts only on true.
    /// </summary>
    public static readonly DependencyProperty TemperatureContentOpenProperty =
        DependencyProperty.Register(
            nameof(TemperatureContentOpen),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false, (s, e) =>
            {
                if ((bool)e.NewValue)
                {
                    MultiMaxControl control = (MultiMaxControl)s;
                    control.EnsureTemperatureOverlayLoaded();
                    control.QualityContentOpen = false;
                    control.OverlayContentOpen = true;
                }
            })
        );

    /// <summary>
    /// Default false; it is a separate flag from TemperatureContentOpen.
    /// </summary>
    public static readonly DependencyProperty TemperatureContentLoadedProperty =
        DependencyProperty.Register(
            nameof(TemperatureContentLoaded),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false)
        );

    /// <summary>
    /// Only closing is handled. It sets both content flags to false, and both of their callbacks
    /// ignore false, so the cascade stops after one level.
    /// </summary>
    public static readonly DependencyProperty OverlayContentOpenProperty =
        DependencyProperty.Register(
            nameof(OverlayContentOpen),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false, (s, e) =>
            {
                if (!(bool)e.NewValue)
                {
                    MultiMaxControl control = (MultiMaxControl)s;
                    control.QualityContentOpen = false;
                    control.TemperatureContentOpen = false;
                }
            })
        );
    /// <summary>
    /// Defaults to true, and turning it back on does nothing. Turning it off closes the quality
    /// panel and the low-quality dialog and discards the held capture. This keeps a stale capture
    /// from surviving after quality checks no longer apply.
    /// </summary>
    public static readonly DependencyProperty QualityControlEnabledProperty =
        DependencyProperty.Register(
            nameof(QualityControlEnabled),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(true, (s, e) =>
            {
                if ((bool)e.NewValue)
                {
                    return;
                }

                MultiMaxControl control = (MultiMaxControl)s;
                control.QualityContentOpen = false;
                control.LowQualityDialogOpen = false;
                control._pendingLowQualityCapture = null;
            })
        );
    /// <summary>
    /// Starts in the Error theme with "-" as its text, until other code assigns a score.
    /// </summary>
    public static readonly DependencyProperty QualityScoreThemeProperty =
        DependencyProperty.Register(
            nameof(QualityScoreTheme),
            typeof(TileDisplayTheme),
            typeof(MultiMaxControl),
            new PropertyMetadata(TileDisplayTheme.Error)
        );
    public static readonly DependencyProperty QualityScoreImageProperty =
        DependencyProperty.Register(
            nameof(QualityScoreImage),
            typeof(string),
            typeof(MultiMaxControl),
            new PropertyMetadata("-")
        );
    /// <summary>
    /// Temperature tile defaults: title "- °C", a glyph code for the image, and the Main theme.
    /// </summary>
    public static readonly DependencyProperty TemperatureTileTitleProperty =
        DependencyProperty.Register(
            nameof(TemperatureTileTitle),
            typeof(string),
            typeof(MultiMaxControl),
            new PropertyMetadata("- °C")
        );
    public static readonly DependencyProperty TemperatureTileImageProperty =
        DependencyProperty.Register(
            nameof(TemperatureTileImage),
            typeof(string),
            typeof(MultiMaxControl),
            new PropertyMetadata("\uE72A")
        );
    public static readonly DependencyProperty TemperatureTileThemeProperty =
        DependencyProperty.Register(
            nameof(TemperatureTileTheme),
            typeof(TileDisplayTheme),
            typeof(MultiMaxControl),
            new PropertyMetadata(TileDisplayTheme.Main)
        );

    /// <summary>
    /// Integer count that starts at 0.
    /// </summary>
    public static readonly DependencyProperty TemperatureReadingCountForAutomationProperty =
        DependencyProperty.Register(
            nameof(TemperatureReadingCountForAutomation),
            typeof(int),
            typeof(MultiMaxControl),
            new PropertyMetadata(0)
        );

    /// <summary>
    /// The three low-quality dialog flags all start false.
    /// </summary>
    public static readonly DependencyProperty LowQualityDialogOpenProperty =
        DependencyProperty.Register(
            nameof(LowQualityDialogOpen),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false)
        );

    public static readonly DependencyProperty LowQualityNoteMissingProperty =
        DependencyProperty.Register(
            nameof(LowQualityNoteMissing),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false)
        );

    public static readonly DependencyProperty LowQualityCaptureCanContinueProperty =
        DependencyProperty.Register(
            nameof(LowQualityCaptureCanContinue),
            typeof(bool),
            typeof(MultiMaxControl),
            new PropertyMetadata(false)
        );

    /// <summary>
    /// Fixed intervals: live measurement at 100 ms, graph at 150 ms, overlay at 300 ms. There is
    /// also a 100 ms settle delay after quality auto-set, a 5 minute temperature trend window, a
    /// 250 ms property sync retry and a 1 s startup hydration retry.
    /// </summary>
    private static readonly TimeSpan LiveMeasurementRefreshInterval = TimeSpan.FromMilliseconds(100);
    private static readonly TimeSpan LiveGraphRefreshInterval = TimeSpan.FromMilliseconds(150);
    private static readonly TimeSpan LiveOverlayRefreshInterval = TimeSpan.FromMilliseconds(300);
    private static readonly TimeSpan QualityAutoSetSettleDelay = TimeSpan.FromMilliseconds(100);
    private static readonly TimeSpan TemperatureTrendHistoryWindow = TimeSpan.FromMinutes(5);
    private static readonly TimeSpan PropertySyncRetryDelay = TimeSpan.FromMilliseconds(250);
    private static readonly TimeSpan StartupHydrationRetryDelay = TimeSpan.FromSeconds(1);
    /// <summary>
    /// Capture held while the low-quality dialog decides its fate. It is set to null when quality
    /// control is disabled.
    /// </summary>
    private CaptureMeasurement? _pendingLowQualityCapture;
    /// <summary>
    /// Six tuning values grouped as one immutable value; as a record struct, two instances with
    /// equal fields compare equal.
    /// </summary>
    internal readonly record struct QualityTuningSettings(
        double DelayMm,
        double RangeMm,
        double GainDb,
        double GateMm,
        int Threshold,
        int Polarity);
    /// <summary>
    /// Result of applying tuning: a success flag plus failure text, which may be null.
    /// </summary>
    private readonly record struct QualityTuningApplyResult(
        bool Success,
        string? Failure);
    /// <summary>
    /// Result of a quality auto-set run. IsBestEffort defaults to false, so creators that omit it
    /// report an ordinary outcome.
    /// </summary>
    private sealed record QualityAutoSetOutcome(
        bool Success,
        ReferenceQualityTuningFailure Failure,
        QualityRatingDto? Quality,
        string? Diagnostics,
        bool IsBestEffort = false);
    private sealed partial record PolaritySelectionResult(
        QualityRatingDto? Quality,
        bool CanContinue,
        string Diagnostics);
}
