/*
 * Starts measuring a bolt with a sensor-scan page and then a bolt-measurement page, both given the
 * same MeasureBoltFlowModel. The model carries the bolt id and scanned tag, the captured
 * measurement, the bolt record and its hardware collection constraints. It also holds calibration,
 * settings and reference objects and a list of bolt records in FlowActivities.
 */
using System;
using System.Collections.Generic;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Sensor;

namespace ElneRa.WinUI.Flows;

public class MeasureBoltFlowModel
{
    public string? BoltId { get; set; }
    public string? ScannedTag { get; set; }

    // initialize measurement taking objects
    public CaptureMeasurement? Measurement { get; set; }
    public BoltReadDto? BoltObject { get; set; }
    public BoltConstraintsDto? HardwareCollectionConstraints { get; set; }
    public CalibrationViewModel Calibration { get; set; } = new();
    public MultiMaxSettingsViewModel Settings { get; set; } = new();
    public MultiMaxReferenceViewModel Reference { get; set; } = new();
    /// <summary>
    /// MeasureBoltLoopFlow takes the same model type, so an instance can be passed on to that flow.
    /// </summary>
    public List<BoltReadDto> FlowActivities { get; set; } = [];
}

public class MeasureBoltFlow : PageFlow<MeasureBoltFlowModel>
{
    public MeasureBoltFlow(MeasureBoltFlowModel flowModel, Action<MeasureBoltFlowModel>? onComplete = null)
        : base(flowModel, onComplete)
    {
        Steps =
        [
            new FlowStep<ScanSensorPage, ScanSensorViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<MeasureBoltPage, MeasureBoltViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),
        ];
    }
}
