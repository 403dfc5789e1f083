/*
 * Event handlers and state helpers for the MultiMax control: they reset measurement state, switch
 * the settings panels, run device reads, drive the two-step calibration and update the history
 * reference. A click in the navigation list hides every panel and shows the chosen one. For
 * Calibrate, Material, Geometry and About it also starts a read through AsyncVoid. AsyncVoid takes
 * _liveHardwareReadGate, opens a property-sync read barrier and flushes pending syncs before it
 * reads, then undoes those steps in reverse order. The quality and temperature overlays share
 * OverlayContentOpen, so each open or close of a section also sets that flag.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl
{
    // resets graph, capture and overlay state for the active view model
    private void ClearGraphState(MultiMaxHardwareViewModel currentViewModel)
    {
        // Overlay positions are cleared to NaN rather than zero, so a cleared marker can be told
        // apart from one at position 0.
        currentViewModel.MeasurementIsValid = false;
        currentViewModel.GraphData = Array.Empty<ElneRaMath.Vector2Point>();
        currentViewModel.TriggerPoint = Array.Empty<ElneRaMath.Vector2Point>();
        currentViewModel.RawGraphData = Array.Empty<byte>();
        currentViewModel.GraphBase64 = string.Empty;
        currentViewModel.CalculatedLength = 0;
        currentViewModel.MeasuredTimeInNS = 0;
        currentViewModel.CalculatedLengthTemp = 0;
        currentViewModel.CalculatedPretensionForce = 0;
        currentViewModel.SensorOffsetLengthMm = 0;
        currentViewModel.OverlayStart = double.NaN;
        currentViewModel.OverlayStop = double.NaN;
        currentViewModel.OverlayFlank = double.NaN;
        currentViewModel.OverlayThreshold = double.NaN;
        currentViewModel.OverlayZeroX = double.NaN;

        // DateTimeOffset.MinValue lies before any real time, so the next refresh check after a
        // reset finds the refresh already due.
        _latestRawGraphData = Array.Empty<byte>();
        _nextGraphRefreshAt = DateTimeOffset.MinValue;
        ResetGraphWindow();
        ResetTemperatureTileTrend();

        // ZeroX is cleared to -1, while OverlayZeroX above is cleared to NaN, so each field has
        // its own empty value. The captured calibration baseline offset is dropped together with
        // the graph.
        currentViewModel.ZeroX = -1;
        capturedConfirmCalibrationBaselineOffsetMm = null;

        currentViewModel.Message = string.Empty;
        // The pending low-quality capture is dropped together with its dialog flags. Every dialog,
        // overlay and compare flag is switched off, so the cleared view shows none of them.
        _pendingLowQualityCapture = null;
        LowQualityDialogOpen = false;
        LowQualityNoteMissing = false;
        LowQualityCaptureCanContinue = false;
        CurrentBoltDialogOpen = false;
        OverlayContentOpen = false;
        QualityContentOpen = false;
        CompareMode = false;

        // Clearing origin lets the next history selection record the then-current Reference as its
        // new origin, because HistoryCompare_SelectionChanged assigns origin only when it is null.
        origin = null;
        ConfirmCalibrationMode = false;

        // These text elements mirror state for UI automation. Each one is null-checked before its
        // text is written.
        if (QualityCurrentStateForAutomation is not null)
        {
            QualityCurrentStateForAutomation.Text = "Unavailable";
        }

        if (QualityAutoSetStateForAutomation is not null)
        {
            QualityAutoSetStateForAutomation.Text = "Idle";
        }

        if (MeasurementSettingsStateForAutomation is not null)
        {
            MeasurementSettingsStateForAutomation.Text = "Unavailable";
        }

        TemperatureContentLoaded = false;
    }

    private void ResetVisitState()
    {
        // Gives the same panel visibility as choosing Measurement in NavLinksList_ItemClick.
        // Setting SelectedIndex in code does not raise ItemClick, so no read is started here.
        if (splitView is not null)
        {
            splitView.IsPaneOpen = false;
        }

        if (NavLinksList is not null)
        {
            NavLinksList.SelectedIndex = 0;
        }

        if (Measurement is not null)
        {
            Measurement.Visibility = Visibility.Visible;
        }

        if (MeasurementActions is not null)
        {
            MeasurementActions.Visibility = Visibility.Visible;
        }

        if (Calibrate is not null)
        {
            Calibrate.Visibility = Visibility.Collapsed;
        }

        if (Material is not null)
        {
            Material.Visibility = Visibility.Collapsed;
        }

        if (Geometry is not null)
        {
            Geometry.Visibility = Visibility.Collapsed;
        }

        if (About is not null)
        {
            About.Visibility = Visibility.Collapsed;
        }

        if (Temperature is not null)
        {
            Temperature.Visibility = Visibility.Collapsed;
        }
    }

    // cancels the comport service serial port read
    private async Task CancelControlCommunicationAsync()
    {
        // Cancel only signals the token and does not wait for the reader to stop, so the fixed 500
        // ms delay gives it time to finish. With a null _ctsControl, only the delay runs. Once the
        // token is cancelled, a later AsyncVoid call takes the same token and its gate wait
        // throws, and that exception is swallowed without a toast.
        _ctsControl?.Cancel();

        await Task.Delay(500);
    }

    // NavLinksList selection shows the matching settings panel. When settings opens,
    // it also reloads the mirrored settings values with their current editor ranges
    // so the numeric boxes match what the device currently holds.
    private void NavLinksList_ItemClick(object sender, ItemClickEventArgs e)
    {
        // An item that is not a StackPanel returns before anything is hidden, so the visible panel
        // stays as it was.
        if (e.ClickedItem is not StackPanel navItem)
        {
            return;
        }

        if (Measurement is not null)
        {
            Measurement.Visibility = Visibility.Collapsed;
        }

        if (Calibrate is not null)
        {
            Calibrate.Visibility = Visibility.Collapsed;
        }

        if (Material is not null)
        {
            Material.Visibility = Visibility.Collapsed;
        }

        if (Geometry is not null)
        {
            Geometry.Visibility = Visibility.Collapsed;
        }

        if (About is not null)
        {
            About.Visibility = Visibility.Collapsed;
        }

        if (Temperature is not null)
        {
            Temperature.Visibility = Visibility.Collapsed;
        }

        if (MeasurementActions is not null)
        {
            MeasurementActions.Visibility = Visibility.Collapsed;
        }

        // Hide all panels, then show only the clicked one

        switch (navItem.Name.Replace("SP_", ""))
        {
            case "Measurement":
                if (Measurement is not null)
                {
                    Measurement.Visibility = Visibility.Visible;
                }

                if (MeasurementActions is not null)
                {
                    MeasurementActions.Visibility = Visibility.Visible;
                }

                break;

            case "Calibrate":
                if (Calibrate is not null)
                {
                    Calibrate.Visibility = Visibility.Visible;
                }

                // Each settings read goes through AsyncVoid, so it shares the hardware gate with
                // other reads. Measurement and Temperature start no read.
                AsyncVoid((ct) => GetCalibrateValues(ct, true));
                break;

            case "Material":
                if (Material is not null)
                {
                    Material.Visibility = Visibility.Visible;
                }

                AsyncVoid((ct) => GetMaterialValues(ct, true));
                break;

            case "Geometry":
                if (Geometry is not null)
                {
                    Geometry.Visibility = Visibility.Visible;
                }

                AsyncVoid((ct) => GetGeometryValues(ct, true));
                break;

            case "About":
                if (About is not null)
                {
                    About.Visibility = Visibility.Visible;
                }

                AsyncVoid((ct) => GetAboutValues(ct, true));
                break;

            case "Temperature":
                if (Temperature is not null)
                {
                    Temperature.Visibility = Visibility.Visible;
                }

                break;
        }
    }

    private async void AsyncVoid(Func<CancellationToken, Task> task)
    {
        // The token is read once at the start. If the control token source is cancelled or
        // replaced later, this run keeps the token it started with.
        var token = _ctsControl?.Token ?? CancellationToken.None;
        // These flags track which steps succeeded, so finally undoes only those. If WaitAsync is
        // cancelled, gateHeld stays false and Release is skipped, which keeps the semaphore count
        // from rising above what was taken.
        var gateHeld = false;
        var propertySyncReadBarrierActive = false;

        try
        {
            await _liveHardwareReadGate.WaitAsync(token);
            gateHeld = true;
            // The barrier opens and pending property syncs are flushed before the read, all while
            // the gate is held. The read therefore starts after earlier writes have been sent.
            BeginPropertySyncReadBarrier();
            propertySyncReadBarrierActive = true;
            await FlushPropertySyncWhileHoldingHardwareGateAsync(token);

            await task(token);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
        }
        catch (Exception ex)
        {
            // An OperationCanceledException whose own token is not cancelled does not match the
            // filter above. It lands here and is shown as a toast.
            AppControl.SetToast(Strings.common_multimax, ex.Message, InfoBarSeverity.Error);
        }
        finally
        {
            // Steps are undone in reverse order: the barrier ends before the gate is released, so
            // no other read can start while the barrier is still active.
            if (propertySyncReadBarrierActive)
            {
                EndPropertySyncReadBarrier(token);
            }

            if (gateHeld)
            {
                _liveHardwareReadGate.Release();
            }
        }
    }

    /// <summary>
    /// Holds the Reference binding to MultiMaxReferenceViewModel.
    ///
    /// HistorySelector replaces this value with the selected history entry.
    /// </summary>
    public MultiMaxReferenceViewModel? Reference
    {
        get => (MultiMaxReferenceViewModel?)GetValue(ReferenceProperty);
        set => SetValue(ReferenceProperty, value);
    }

    /// <summary>
    /// Shared page mode for measurement, compare, and live full view pages.
    /// </summary>
    public MultiMaxMode Mode
    {
        get => (MultiMaxMode)GetValue(ModeProperty);
        set => SetValue(ModeProperty, value);
    }

    private void UpdateGraphColorMode()
    {
        if (MeasurementGraph is not null)
        {
            // Elongation mode draws the main series in the alternate highlight, so it can be told
            // apart from the reference.
            MeasurementGraph.UseAltHighlightForMainSeries = Mode == MultiMaxMode.Elongation;
        }
    }

    private void UpdateCurrentBoltTileVisibility()
    {
        // The current bolt tile shows only in Elongation mode and only when there is a bolt.
        ShowCurrentBoltTile = Mode == MultiMaxMode.Elongation && CurrentBolt != null;
    }

    /// <summary>
    /// Confirm calibration stage.
    /// </summary>
    public bool ConfirmCalibrationMode
    {
        get => (bool)GetValue(ConfirmCalibrationModeProperty);
        set => SetValue(ConfirmCalibrationModeProperty, value);
    }

    /// <summary>
    /// Enters the confirm calibration stage unless a capture is running
    /// or a fresh graph window is still awaited.
    /// </summary>
    private void CalibrateButton_Click(object sender, RoutedEventArgs e)
    {
        if (_captureInProgress || AwaitingFreshGraphWindow)
        {
            return;
        }

        ConfirmCalibrationMode = true;
    }

    /// <summary>
    /// Confirm step of the two step flow: leaves the confirm calibration stage
    /// and runs the capture.
    /// </summary>
    private void ConfirmCalibrationButton_Click(object sender, RoutedEventArgs e)
    {
        if (_captureInProgress || AwaitingFreshGraphWindow)
        {
            // a capture is still running or its graph window has not arrived yet
            return;
        }

        // The confirm stage is left before the capture starts, so CaptureButton_Click runs with
        // ConfirmCalibrationMode already false. The same sender and event arguments are passed on.
        ConfirmCalibrationMode = false;

        CaptureButton_Click(sender, e);
    }

    /// <summary>
    /// Leaves confirm calibration without measuring, so a no hit capture or a test
    /// shot does not stay stuck in the measurement stage.
    /// </summary>
    private void AbortCalibrationButton_Click(object sender, RoutedEventArgs e)
    {
        // Only a running capture blocks the abort. Unlike the confirm handler, an awaited graph
        // window does not, so the user can abort while waiting for one.
        if (_captureInProgress)
        {
            // a running capture keeps the confirm stage until it finishes
            return;
        }

        ConfirmCalibrationMode = false;
    }

    /// <summary>
    /// Cancels a running capture and navigates back.
    /// </summary>
    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        // The capture is cancelled before navigating back, so it is signalled before the page is
        // left.
        CancelCapture();
        AppControl.GoBack();
    }

    private void CancelCapture()
    {
        // A null source does nothing. Cancel on a disposed source throws ObjectDisposedException,
        // which is swallowed here, so a late cancel has no effect.
        try
        {
            _captureCts?.Cancel();
        }
        catch (ObjectDisposedException)
        {
        }
    }

    private void ToggleCompareMode_Click(object sender, RoutedEventArgs e)
    {
        CompareMode = !CompareMode;
    }

    /// <summary>
    /// Wires the HistorySelector ComboBox: the selected saved history entry
    /// becomes the Reference.
    ///
    /// The first Reference is remembered in origin, and its history list is
    /// carried over to the selected entry.
    /// </summary>
    private void HistoryCompare_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender is ComboBox boltCombo && boltCombo.SelectedItem is MultiMaxReferenceViewModel reference)
        {
            // Example: Reference is A and B is picked, so origin becomes A, B takes A's history
            // and Reference becomes B. When C is picked next, origin stays A and C also takes A's
            // history. Picking an entry with the same Id as the current one changes nothing.
            if (Reference.Id != reference.Id)
            {
                origin ??= Reference;

                reference.History = origin.History;

                Reference = reference;
            }
        }
    }

    public bool QualityContentOpen
    {
        get => (bool)GetValue(QualityContentOpenProperty);
        set => SetValue(QualityContentOpenProperty, value);
    }

    public bool TemperatureContentLoaded
    {
        get => (bool)GetValue(TemperatureContentLoadedProperty);
        set => SetValue(TemperatureContentLoadedProperty, value);
    }

    public bool TemperatureContentOpen
    {
        get => (bool)GetValue(TemperatureContentOpenProperty);
        set => SetValue(TemperatureContentOpenProperty, value);
    }

    public bool OverlayContentOpen
    {
        get => (bool)GetValue(OverlayContentOpenProperty);
        set => SetValue(OverlayContentOpenProperty, value);
    }

    public bool QualityControlEnabled
    {
        get => (bool)GetValue(QualityControlEnabledProperty);
        set => SetValue(QualityControlEnabledProperty, value);
    }

    public TileDisplayTheme QualityScoreTheme
    {
        get => (TileDisplayTheme)GetValue(QualityScoreThemeProperty);
        set => SetValue(QualityScoreThemeProperty, value);
    }

    public string QualityScoreImage
    {
        get => (string)GetValue(QualityScoreImageProperty);
        set => SetValue(QualityScoreImageProperty, value);
    }

    public string TemperatureTileTitle
    {
        get => (string)GetValue(TemperatureTileTitleProperty);
        set => SetValue(TemperatureTileTitleProperty, value);
    }

    public string TemperatureTileImage
    {
        get => (string)GetValue(TemperatureTileImageProperty);
        set => SetValue(TemperatureTileImageProperty, value);
    }

    public TileDisplayTheme TemperatureTileTheme
    {
        get => (TileDisplayTheme)GetValue(TemperatureTileThemeProperty);
        set => SetValue(TemperatureTileThemeProperty, value);
    }

    public int TemperatureReadingCountForAutomation
    {
        get => (int)GetValue(TemperatureReadingCountForAutomationProperty);
        // The private setter means only this class updates the reading count shown to automation.
        private set => SetValue(TemperatureReadingCountForAutomationProperty, value);
    }

    public bool LowQualityDialogOpen
    {
        get => (bool)GetValue(LowQualityDialogOpenProperty);
        set => SetValue(LowQualityDialogOpenProperty, value);
    }

    public bool LowQualityNoteMissing
    {
        get => (bool)GetValue(LowQualityNoteMissingProperty);
        set => SetValue(LowQualityNoteMissingProperty, value);
    }

    public bool LowQualityCaptureCanContinue
    {
        get => (bool)GetValue(LowQualityCaptureCanContinueProperty);
        set => SetValue(LowQualityCaptureCanContinueProperty, value);
    }

    private void QualityContentOpenToggle_Click(object sender, RoutedEventArgs e)
    {
        // With quality control disabled, the click is ignored and both flags stay as they are.
        if (!QualityControlEnabled)
        {
            return;
        }

        // The new state comes from QualityContentOpen, not from the overlay flag. Example: after
        // OverlayContentClose_Click, QualityContentOpen is still true, so the next toggle sets
        // both flags false and a second click is needed to open again.
        var open = !QualityContentOpen;
        QualityContentOpen = open;
        OverlayContentOpen = open;
    }

    private void TemperatureContentOpenToggle_Click(object sender, RoutedEventArgs e)
    {
        // Unlike the quality toggle, this one has no enabled check. It takes its new state from
        // TemperatureContentOpen in the same way.
        var open = !TemperatureContentOpen;
        TemperatureContentOpen = open;
        OverlayContentOpen = open;
    }

    private void OverlayContentClose_Click(object sender, RoutedEventArgs e)
    {
        // Only the shared overlay flag is cleared. QualityContentOpen and TemperatureContentOpen
        // keep their values.
        OverlayContentOpen = false;
    }

    private void OpenQualityContentForAutomation_Click(object sender, RoutedEventArgs e)
    {
        if (!QualityControlEnabled)
        {
            return;
        }

        // Both flags are set to true rather than toggled, so repeated automation calls leave the
        // overlay open.
        QualityContentOpen = true;
        OverlayContentOpen = true;
    }

    private void CloseQualityContentForAutomation_Click(object sender, RoutedEventArgs e)
    {
        // Like the other close handlers, this clears only the shared overlay flag.
        OverlayContentOpen = false;
    }

    private void OpenTemperatureContentForAutomation_Click(object sender, RoutedEventArgs e)
    {
        TemperatureContentOpen = true;
        OverlayContentOpen = true;
    }

    private void CloseTemperatureContentForAutomation_Click(object sender, RoutedEventArgs e)
    {
        OverlayContentOpen = false;
    }

    private void CurrentBoltDisplay_Click(object sender, RoutedEventArgs e)
    {
        // The dialog opens only when there is a current bolt. Otherwise the click does nothing.
        if (CurrentBolt is not null)
        {
            CurrentBoltDialogOpen = true;
        }
    }

    private void CurrentBoltDialogClose_Click(object sender, RoutedEventArgs e)
    {
        CurrentBoltDialogOpen = false;
    }
}
