/*
 * Holds the data for registering a batch of bolts and runs it through a batch-information page,
 * then a bolt-registration page, both given the same BoltBatchFlowModel. The model gathers bolt
 * size, steel grade, type, tag and production batch. It also carries the measurement, calibration,
 * settings and reference objects and a list of bolt records in FlowActivities.
 */
using System;
using System.Collections.Generic;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Bolt;
using ElneRa.WinUI.Views.Sensor;

namespace ElneRa.WinUI.Flows;

public class BoltBatchFlowModel
{
    public BoltDiameter BoltSize { get; set; }
    public Material SteelGrade { get; set; }
    public BoltType BoltType { get; set; }
    public string? BoltTag { get; set; }
    public string? ProductionBatch { get; set; }
    /// <summary>
    /// NaN rather than 0 marks the length as unset. Every comparison with NaN is false, so checks
    /// for it must use double.IsNaN.
    /// </summary>
    public double ThreadedLength { get; set; } = double.NaN;
    /// <summary>
    /// BoltBatchLoopFlow copies this into the MultiMax settings as the approximate length.
    /// </summary>
    public double CalculatedApxTotalLength { get; set; }

    // initialize measurement taking objects
    public CaptureMeasurement? Measurement { get; set; }
    public BoltReadDto? BoltObject { get;set; }
    public BRALEREX.ElneRa.Components.ViewModels.CalibrationViewModel Calibration { get; set; } = new();
    public BRALEREX.ElneRa.Shared.ViewModels.MultiMaxSettingsViewModel Settings { get; set; } = new();
    public BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel Reference { get; set; } = new();
    public List<BoltReadDto> FlowActivities { get; set; } = new();
}

public class BoltBatchFlow : PageFlow<BoltBatchFlowModel>
{
    public BoltBatchFlow(BoltBatchFlowModel flowModel, Action<BoltBatchFlowModel>? onCompleted = null)
        : base(flowModel, onCompleted)
    {
        Steps =
        [
            new FlowStep<BatchInformationPage, BatchInformationViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),

            new FlowStep<RegisterBoltPage, RegisterBoltViewModel>(
                getConfigureCanGoNext: () => FlowModel,
                getConfigureCheckInstances: () => FlowModel),
        ];
    }
}
