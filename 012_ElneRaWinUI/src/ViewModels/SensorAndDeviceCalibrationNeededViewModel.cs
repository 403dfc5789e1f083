/*
 * Holds an optional calibration model for binding and lets the user start calibration, which moves
 * the shared flow on to its next step; initialization only shows and then hides the loading
 * indicator.
 */
using System.Threading.Tasks;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Communication.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.ViewModels;

public partial class SensorAndDeviceCalibrationNeededViewModel : ObservableObject
{
	[ObservableProperty]
	private CalibrationViewModel? calibration;


    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();

        AppControl.HideLoading();
    }

    [RelayCommand]
    private void StartCalibration()
    {
        // FlowManager is reached through its singleton, so the step that follows is decided by
        // state held there.
        BRALEREX.ElneRa.WinUI.Helpers.FlowManager.Instance.NextStep();
    }
}
