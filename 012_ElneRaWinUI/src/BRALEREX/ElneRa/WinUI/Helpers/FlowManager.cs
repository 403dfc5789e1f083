using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.OfflineResolver.Services;
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using BRALEREX.ElneRa.Components.Collections;
using System.Reflection;


namespace BRALEREX.ElneRa.WinUI.Helpers;

/// <summary>
/// Singleton class that manages navigation flows in the application.
/// </summary>
public sealed class FlowManager
{
    /// <summary>
    /// Event triggered when all flows have finished.
    /// </summary>
    public EventHandler FlowsFinished;

    /// <summary>
    /// Lazy&lt;T&gt; defaults to thread-safe publication, so concurrent first access to Instance
    /// still yields a single manager.
    /// </summary>
    private static readonly Lazy<FlowManager> _lazy = new Lazy<FlowManager>(() => new FlowManager());

    /// <summary>
    /// Gets the singleton instance of the FlowManager.
    /// </summary>
    public static FlowManager Instance => _lazy.Value;

    /// <summary>
    /// Gets the stack of navigation flows.
    /// </summary>
    public ObservableStack<PageFlow> Flows { get; } = new ObservableStack<PageFlow>();

    private FlowManager()
    {
        // FlowsFinished is raised from this handler whenever the stack becomes empty, whether by
        // pop, break or clear.
        Flows.StackChanged += onFlowsStackChanged;
    }

    /// <summary>
    /// Gets the current navigation flow.
    /// </summary>
    public PageFlow? CurrentFlow => Flows.TryPeek(out var flow) ? flow : null;

    /// <summary>
    /// Gets the current step within the current flow.
    /// </summary>
    public IFlowStep? CurrentStep => CurrentFlow?.CurrentStep;

    /// <summary>
    /// Checks if we can go back to the previous flow.
    /// </summary>
    public bool CanGoBack => CurrentFlow != null;


    /// <summary>
    /// Checks if a specific step comes before the current step in the current flow.
    /// The callers is responsible for ensuring consistent step references.
    /// </summary>
    /// <param name="step">The step to check.</param>
    /// <returns>True if the step is a previous step; otherwise, false.</returns>
    public bool IsPrevStep(IFlowStep step)
    {
        var flow = CurrentFlow;
        var current = flow?.CurrentStep;
        if (flow is null || current is null)
            return false;

        // Both lookups use IndexOf, so a step that is not the same reference as (or equal to) an
        // entry in Steps yields -1 and counts as neither previous nor next.
        var currIndex = flow.Steps.IndexOf(current);
        var stepIndex = flow.Steps.IndexOf(step);
        return stepIndex != -1 && stepIndex < currIndex;
    }

    /// <summary>
    /// Checks if a specific step comes after the current step in the current flow.
    /// The callers is responsible for ensuring consistent step references.
    /// </summary>
    /// <param name="step">The step to check.</param>
    /// <returns>True if the step is the next step; otherwise, false.</returns>
    public bool IsNextStep(IFlowStep step)
    {
        var flow = CurrentFlow;
        var current = flow?.CurrentStep;
        if (flow is null || current is null)
            return false;

        var currIndex = flow.Steps.IndexOf(current);
        var stepIndex = flow.Steps.IndexOf(step);
        return stepIndex != -1 && stepIndex > currIndex;
    }

    /// <summary>
    /// Moves to the next step in the current flow, or pops the flow if no more steps remain.
    /// Iterates internally so that skipped steps are skipped in a single call without
    /// releasing/reacquiring the page at each intermediate position.
    /// </summary>
    /// <returns>The new current step, or null if all flows have ended.</returns>
    public IFlowStep? NextStep()
    {
        // EndStep runs first so the leaving page maps its data out before the index moves and its
        // page reference is dropped.
        var flow = CurrentFlow ?? throw new InvalidOperationException("No active flow to advance.");

        flow.EndStep();

        // When every remaining step is skipped the flow is treated as finished, just as if it had
        // no steps left.
        if (!TryMoveToNextNonSkippedStep(flow))
        {
            // Resolving pops this flow, so NavigateToPreviousFlow then sees the parent flow's
            // step, or the dashboard when none is left.
            ResolveCurrentFlow();
            NavigateToPreviousFlow();
        }
        else
        {
            // The page must exist before StartStep, because PerformInMap reads the view model from
            // Page.
            NavigateToCurrentStep();
            flow.StartStep();
        }
        return CurrentStep;
    }

    /// <summary>
    /// Leaves the flow on the first step whose skip check returns false; the check is evaluated
    /// only after advancing, so it sees the output mapped by the step before it.
    /// </summary>
    private static bool TryMoveToNextNonSkippedStep(PageFlow flow)
    {
        while (flow.HasNextStep)
        {
            flow.AdvanceFlow();
            var step = flow.CurrentStep;
            if (!step.SkipStepCheck())
            {
                flow.SkippedSteps.Remove(step);
                return true;
            }
            flow.SkippedSteps.Add(step);
        }
        return false;
    }

    /// <summary>
    /// Moves to the previous step in the current flow, or restores the previous flow if at the first step.
    /// Skipped steps are not visited.
    /// </summary>
    public void PrevStep()
    {
        // A fresh flow still at index -1 would throw on CurrentStep, so this guard assumes
        // PrevStep runs only after a step has started.
        if (CurrentFlow?.CurrentStep is null)
            return;

        // Going back from the first step abandons this flow without running its completion
        // callback, unlike ResolveCurrentFlow.
        if (CurrentFlow.IsOnFirstStep())
        {
            BreakCurrentFlow();
            NavigateToPreviousFlow();
            return;
        }

        // The page is dropped without out-mapping, so edits made on the step being left are
        // discarded on the way back.
        CurrentFlow.CurrentStep.Page = null;
        // RevertFlow moves back one position; a step skipped on the way forward is passed over.
        CurrentFlow.RevertFlow();
        while (CurrentFlow.SkippedSteps.Contains(CurrentFlow.CurrentStep))
        {
            if (CurrentFlow.IsOnFirstStep())
            {
                BreakCurrentFlow();
                NavigateToPreviousFlow();
                return;
            }
            CurrentFlow.RevertFlow();
        }

        NavigateToCurrentStep();
        CurrentFlow.StartStep();
    }

    /// <summary>
    /// Clears all navigation flows and releases resources.
    /// </summary>
    public void ClearFlows()
    {
        // A copy is iterated so releasing references cannot disturb enumeration of the stack
        // before it is cleared.
        foreach (var flow in Flows.ToArray())
            flow.ReleaseReferences();
        Flows.Clear();
    }

    private void NavigateToCurrentStep()
    {
        CurrentStep!.Page = AppControl.NavigateTo(CurrentStep!.PageType) as IBaseClass;
    }

    private void NavigateToPreviousFlow()
    {
        // A null step here means the last flow was popped, so the user returns to the dashboard.
        if (CurrentStep is null)
        {
            ReturnToDashboard();
            return;
        }
        var step = CurrentStep;

        // The parent step maps out before the page is rebuilt so the parent model reflects the
        // child flow's results.
        if (step.Page is not null)
            step.PerformOutMap();
        // The old view model is handed to the new page so the parent page resumes with its state
        // rather than a fresh one.
        var vm = step.Page?.GetViewModel();
        step.Page = null;

        step.Page = AppControl.NavigateTo(step.PageType, vm) as IBaseClass;
        if (step.Page is not null)
            CurrentFlow?.StartStep();
    }

    private void ReturnToDashboard()
    {
        AppControl.NavigateToDashboardPage();
    }

    /// <summary>
    /// Starts a new navigation flow. If this is the first flow, the navigation history is
    /// cleared so the back button cannot exit the workflow.
    /// </summary>
    /// <param name="flow">The flow to start.</param>
    public void StartFlow(PageFlow flow)
    {
        // Captured before the push, since afterwards CurrentFlow is never null.
        var isFirstFlow = CurrentFlow == null;
        // The outgoing parent step maps out first so a nested flow reusing the parent model sees
        // its latest edits.
        if (CurrentStep != null)
            CurrentStep.PerformOutMap();

        // Must run before the push so the search does not find the new flow itself, and it throws
        // before anything changes if no model exists.
        TryReuseExistingModelIfMissing(flow);

        if (isFirstFlow)
            ClearNavigationHistory();

        Flows.Push(flow);
        NextStep();
    }

    /// <summary>
    /// Starts a typed flow, reusing an existing model instance of the same type if
    /// <paramref name="flow"/>.<see cref="PageFlow{TModel}.FlowModel"/> is <see langword="null"/>.
    /// Throws if no model can be found.
    /// </summary>
    /// <typeparam name="TModel">The flow result model type.</typeparam>
    /// <param name="flow">The flow to start.</param>
    public void StartFlowReusing<TModel>(PageFlow<TModel> flow) where TModel : class
    {
        if (flow is null)
            throw new ArgumentNullException(nameof(flow));

        if (flow.FlowModel is null)
        {
            var existing = FindExistingModel<TModel>();
            if (existing is null)
            {
                throw new InvalidOperationException(
                    $"No existing flow model of type {typeof(TModel).Name} found to reuse. " +
                    $"Provide a {typeof(TModel).Name} explicitly or start this flow from within a flow that has one.");
            }

            // Re-pin to the existing instance so in-progress edits survive the round-trip.
            flow.FlowModel = existing;
        }

        // Unlike StartFlow, this path never clears navigation history even when it is the first
        // flow.
        if (CurrentStep != null)
            CurrentStep.PerformOutMap();

        Flows.Push(flow);
        NextStep();
    }

    private TModel? FindExistingModel<TModel>() where TModel : class
    {
        // The stack enumerates from the top, so the nearest enclosing flow with a model of this
        // type wins.
        foreach (var flow in Flows)
        {
            if (flow is PageFlow<TModel> typedFlow && typedFlow.FlowModel is not null)
                return typedFlow.FlowModel;
        }
        return default;
    }

    private void TryReuseExistingModelIfMissing(PageFlow flow)
    {
        // Non-generic flows have no FlowModel and are started unchanged.
        var baseType = GetGenericPageFlowBase(flow.GetType());
        if (baseType is null) return;

        var flowModelProp = flow.GetType().GetProperty("FlowModel");
        if (flowModelProp is null) return;

        var currentValue = flowModelProp.GetValue(flow);
        if (currentValue is not null) return;

        // Matching is by the exact generic argument: a flow whose model is a subtype or base type
        // of arg is not reused.
        var arg = baseType.GetGenericArguments()[0];

        foreach (var f in Flows)
        {
            var fBase = GetGenericPageFlowBase(f.GetType());
            // Types are compared by identity, so only flows declared with the same TResult match.
            if (fBase?.GetGenericArguments()[0] != arg) continue;
            var existing = f.GetType().GetProperty("FlowModel")?.GetValue(f);
            if (existing is null) continue;
            flowModelProp.SetValue(flow, existing);
            return;
        }

        // Reached only for typed flows started without a model when no enclosing flow supplies
        // one.
        throw new InvalidOperationException(
            $"No existing flow model of type {arg.Name} found to reuse. " +
            $"Provide a {arg.Name} explicitly when starting this flow.");
    }

    /// <summary>
    /// Walks the inheritance chain because concrete flows derive from PageFlow&lt;T&gt; rather than
    /// being it.
    /// </summary>
    private static System.Type? GetGenericPageFlowBase(System.Type? t)
    {
        for (; t != null; t = t.BaseType)
        {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(PageFlow<>))
                return t;
        }
        return null;
    }

    /// <summary>
    /// Pops the current flow and triggers completion, then releases resources.
    /// </summary>
    private void ResolveCurrentFlow()
    {
        var flow = CurrentFlow;
        // Advancing at the last step is a no-op in AdvanceFlow, so the index stays valid here.
        flow?.AdvanceFlow();
        // EndFlow runs before ReleaseReferences, which clears the completion callback.
        flow?.EndFlow();
        flow?.ReleaseReferences();
        Flows.Pop();
    }

    /// <summary>
    /// Clears the back stack and forward stack on the root frame so users
    /// cannot navigate outside the flow via the back button.
    /// </summary>
    private static void ClearNavigationHistory()
    {
        try
        {
            var rootFrame = AppControl.GetRootFrame();
            rootFrame.BackStack.Clear();
            rootFrame.ForwardStack.Clear();
        }
        catch (Exception)
        {
            // Ignore failures related to clearing the navigation history.
        }
    }

    /// <summary>
    /// Abruptly ends the current navigation flow.
    /// </summary>
    public void BreakCurrentFlow()
    {
        if (CurrentFlow is null)
            return;

        // The popped flow's completion callback never runs, so a broken flow reports no result.
        CurrentFlow?.ReleaseReferences();
        Flows.Pop();
    }

    internal void PrevFlow()
    {
        if (Flows.Count > 0)
        {
            CurrentFlow?.ReleaseReferences();
            Flows.Pop();
        }
    }

    private void onFlowsStackChanged(object? sender, EventArgs e)
    {
        // Also fires when ClearFlows empties the stack, not only on normal completion.
        if (Flows.Count == 0)
            FlowsFinished?.Invoke(this, EventArgs.Empty);
    }
}
