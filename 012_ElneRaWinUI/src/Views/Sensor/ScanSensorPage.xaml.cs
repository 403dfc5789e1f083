/*
 * Starts scanning automatically once the page is loaded and its view model has initialized, and
 * checks again whenever the scan-confirmed or auto-continue flags change, deferring each start
 * through the dispatcher queue.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Views.Sensor;

public sealed partial class ScanSensorPage : BasePageClass
{
    /// <summary>
    /// True while a dispatcher callback is pending, so bursts of property changes queue only one
    /// run; it is false if enqueueing failed, which lets a later call retry.
    /// </summary>
    private bool _autoContinueQueued;

    public ScanSensorPage()
    {
        InitializeComponent();

        Loaded += ScanSensorPage_Loaded;
        ViewModel.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(ScanSensorViewModel.SensorScanConfirmed) ||
                e.PropertyName == nameof(ScanSensorViewModel.AutoContinueAfterScan))
            {
                QueueAutoContinue();
            }
        };
    }

    private async void ScanSensorPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
        QueueAutoContinue();
    }

    private void QueueAutoContinue()
    {
        if (!IsLoaded || !ViewModel.AutoContinueAfterScan || _autoContinueQueued)
            return;

        _autoContinueQueued = this.DispatcherQueue.TryEnqueue(() =>
        {
            // Cleared before the checks so later changes can queue again even when this run exits
            // early.
            _autoContinueQueued = false;
            if (!this.IsLoaded || !ViewModel.AutoContinueAfterScan)
                return;

            // The page may have left the current flow step before the callback runs.
            if (FlowManager.Instance.CurrentStep?.Page == this && ViewModel.StartScanningCommand.CanExecute(null))
            {
                ViewModel.StartScanningCommand.Execute(null);
            }
        });
    }
}
