/*
 * Inner test view model with bindable fields and a command that moves the shared flow manager on
 * one step.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.WinUI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace ElneRa.WinUI.ViewModels;

public partial class TestInnerViewModel : ObservableObject
{
    [ObservableProperty]
    private List<FlowActivity>? _flowActivities = null;

    [ObservableProperty]
    private string? _testValue = "";

    [RelayCommand]
    static void Next()
    {
        // The method is static, so it uses no instance state and only advances the singleton flow.
        FlowManager.Instance.NextStep();
    }
}
