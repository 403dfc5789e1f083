using BRALEREX.ElneRa.Components.Collections;
using BRALEREX.ElneRa.Communication.Interfaces;
using System;
using System.Collections.Generic;

namespace BRALEREX.ElneRa.WinUI.Helpers;

/// <summary>
/// Base class pages flows
/// </summary>
public abstract class PageFlow
{
    /// <summary>
    /// Gets the current step of the flow.
    /// </summary>
    public IFlowStep CurrentStep => Steps[_stepIndex];

    /// <summary>
    /// List of steps in the flow.
    /// </summary>
    public List<IFlowStep> Steps = new();

    /// <summary>
    /// Steps passed over by their skip check on the way forward; going back passes over them too.
    /// </summary>
    public HashSet<IFlowStep> SkippedSteps { get; } = new();

    /// <summary>
    /// -1 means no step has started yet; CurrentStep throws until the first AdvanceFlow.
    /// </summary>
    private int _stepIndex = -1;

    /// <summary>
    /// Gets a value indicating if there is a next step in the flow.
    /// </summary>
    public bool HasNextStep => _stepIndex < Steps.Count - 1;

    /// <summary>
    /// Checks if the current step is the first step.
    /// </summary>
    /// <returns>True if on the first step; otherwise, false.</returns>
    public bool IsOnFirstStep()
    {
        // Throws on an empty flow or before the first step has started.
        return CurrentStep == Steps[0];
    }

    /// <summary>
    /// Callback used to navigate the UI.
    /// </summary>
    public Action<Type>? Navigate { set; get; }

    /// <summary>
    /// Ends the current step by mapping its output and releasing the page reference.
    /// </summary>
    public void EndStep()
    {
        // Skips out-mapping for a flow that has not yet entered any step.
        if (_stepIndex != -1)
        {
            var currentStep = CurrentStep;
            currentStep.PerformOutMap();
            currentStep.Page = default;
        }
    }

    /// <summary>
    /// Starts the next step in the flow by mapping its input.
    /// </summary>
    public void StartStep()
    {
        // With the index at -1 this still calls CurrentStep, so it is expected only after
        // AdvanceFlow.
        if (_stepIndex < Steps.Count)
            CurrentStep.PerformInMap();
    }

    /// <summary>
    /// Advances to the next step in the flow.
    /// </summary>
    public void AdvanceFlow()
    {
        // Stops at the last step, so repeated calls at the end leave the index unchanged.
        if (HasNextStep) _stepIndex++;
    }

    /// <summary>
    /// Moves backward to the previous step in the flow.
    /// </summary>
    public void RevertFlow()
    {
        // Floors at 0; from -1 this would go to -2, so it is only reached after a step has
        // started.
        if (_stepIndex != 0)
            _stepIndex--;
    }

    /// <summary>
    /// Executed when all the flow is terminated.
    /// </summary>
    public virtual void EndFlow() { }

    /// <summary>
    /// Releases all object references owned by this flow so the GC can collect the pages and model graph.
    /// Subclasses with additional references (e.g. completion callbacks) should override and call this.
    /// </summary>
    public virtual void ReleaseReferences()
    {
        foreach (var step in Steps)
            step.Page = default;

        // Clearing Navigate and each Page lets the garbage collector reclaim pages after the flow
        // is popped.
        Navigate = null;
    }
}
