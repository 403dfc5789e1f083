/*
 * Gathers what a calibration-rod step needs before scanning: the operator, a serial number, the
 * rod length held on the handed-over Settings, and the sensor data that scan callbacks write into
 * Calibration. Every property notification passes through the OnPropertyChanged override, which
 * re-evaluates StartScanningCommand against ModelIsValid. The scan callbacks and ModelIsValid read
 * Calibration and Settings directly, so the flow is expected to set both.
 */
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.Models;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

public partial class CalibrationRodInformationViewModel : ObservableObject
{
    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();

        // The list holds only the signed-in user, and UserId is preselected to that user, so the
        // user check in ModelIsValid passes once the current user has an Id.
        Users = [new() { DisplayName = TenantContext.Instance.CurrentUser.Name, Value = TenantContext.Instance.CurrentUser.Id }];

        UserId = TenantContext.Instance.CurrentUser.Id;
        
        AppControl.HideLoading();
    }

    
    [ObservableProperty] private string? userId;

    [ObservableProperty] private string? serialNumber;

    [ObservableProperty] private Material? steelGrade;
    
    [ObservableProperty] private IEnumerable<ListValueItem>? users;

    [ObservableProperty] private CalibrationViewModel? calibration;

    [ObservableProperty] private MultiMaxSettingsViewModel? settings;

    // The field shows the length that the handed-over Settings carry.
    partial void OnSettingsChanged(MultiMaxSettingsViewModel? value) => OnPropertyChanged(nameof(ApxLength));

    /// <summary>
    /// The length field binds here, so each change re-evaluates StartScanningCommand; it reads
    /// nothing, and the setter ignores writes, until the flow hands over Settings.
    /// </summary>
    public double? ApxLength
    {
        get => Settings?.ApxLength;
        set
        {
            if (Settings != null)
            {
                Settings.ApxLength = value;

                OnPropertyChanged();
                OnPropertyChanged(nameof(ModelIsValid));
            }
        }
    }

    private bool ModelIsValid()
    {
        // All five values must be present. For example, an ApxLength of 0 keeps the command
        // disabled while 1200 passes, and a blank SensorId fails until a successful scan supplies
        // one.
        if (!string.IsNullOrEmpty(Calibration.CalibrationId) && !string.IsNullOrWhiteSpace(SerialNumber) &&
            Settings.ApxLength.HasValue && Settings.ApxLength.Value != 00 && !string.IsNullOrWhiteSpace(Calibration.SensorId) && !string.IsNullOrWhiteSpace(UserId))
            return true;

        return false;
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs args)
    {
        base.OnPropertyChanged(args);

        // Runs after every notification, including the ApxLength and ModelIsValid ones raised by
        // the length setter, so the command's enabled state follows each edit.
        StartScanningCommand.NotifyCanExecuteChanged();
    }
    
    [RelayCommand(CanExecute = nameof(ModelIsValid))]
    private void StartScanning()
    {
        FlowManager.Instance.NextStep();
    }
    
    [RelayCommand()]
    private void SensorScanSuccess(SensorScanResultViewModel scanResult)
    {
        AutoMapper.MapMerge(Calibration, scanResult);

        Settings.SensorOffsetNs = scanResult.SensorOffsetNs;
        
        // Changes made inside Calibration and Settings do not raise this class's PropertyChanged,
        // so the command is re-evaluated here instead.
        StartScanningCommand.NotifyCanExecuteChanged();
    }
    
    [RelayCommand()]
    private void SensorScanError(SensorScanResultViewModel scanResult)
    {
        AutoMapper.Reset(Calibration);
        
        // Same reason as after a successful scan: resetting Calibration happens in place and
        // raises nothing on this class.
        StartScanningCommand.NotifyCanExecuteChanged();
    }
}
