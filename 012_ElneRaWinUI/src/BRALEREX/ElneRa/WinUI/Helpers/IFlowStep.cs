using BRALEREX.ElneRa.Communication.Interfaces;
using System;

namespace BRALEREX.ElneRa.WinUI.Helpers;

/// <summary>
/// One step of a <see cref="PageFlow"/> as <see cref="FlowManager"/> drives it, whatever its page
/// and view model types.
/// </summary>
public interface IFlowStep
{
    /// <summary>
    /// The page shown for this step while it is current; null before it is navigated to and after
    /// it ends.
    /// </summary>
    IBaseClass? Page { get; set; }

    /// <summary>
    /// The page type navigated to for this step.
    /// </summary>
    Type PageType { get; set; }

    /// <summary>
    /// The name shown for this step in the flow's breadcrumbs.
    /// </summary>
    string? StepName { get; set; }

    bool SkipStepCheck();

    void PerformInMap();

    void PerformOutMap();
}
