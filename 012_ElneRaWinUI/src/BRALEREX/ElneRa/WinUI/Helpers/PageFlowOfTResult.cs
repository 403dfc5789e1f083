using System;

namespace BRALEREX.ElneRa.WinUI.Helpers;

/// <summary>
/// Represents a page flow with a scoped result model.
/// </summary>
/// <typeparam name="TResult">The type of the scoped result model.</typeparam>
public abstract class PageFlow<TResult> : PageFlow
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PageFlow{TResult}"/> class.
    /// </summary>
    /// <param name="flowModel">Model that the flow pages will use to keep track of the process.</param>
    /// <param name="onComplete">Action to perform when the flow completes, receiving the accumulated result model. May be null when no callback is needed.</param>
    protected PageFlow(TResult flowModel, Action<TResult>? onComplete = null)
    {
        // Stored as given, including null, which FlowManager can later replace with an enclosing
        // flow's model.
        FlowModel = flowModel;
        OnFlowCompleted = onComplete;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PageFlow{TResult}"/> class
    /// without a caller-provided flow model. The model can be assigned later via <see cref="FlowModel"/>,
    /// for example by <see cref="FlowManager.StartFlowReusing{TModel}(PageFlow{TModel})"/>.
    /// </summary>
    /// <param name="onComplete">Action to perform when the flow completes, receiving the accumulated result model. May be null when no callback is needed.</param>
    protected PageFlow(Action<TResult>? onComplete = null)
    {
        OnFlowCompleted = onComplete;
    }

    /// <summary>
    /// Gets or sets the completion callback invoked when the flow ends.
    /// </summary>
    private Action<TResult>? OnFlowCompleted { get; set; }

    /// <summary>
    /// Gets or sets the scoped result model used by the flow.
    /// Assigned at construction when known, or later pinned to an existing model of the same
    /// type by the framework ( <see cref="FlowManager.StartFlow(PageFlow)"/> or
    /// <see cref="FlowManager.StartFlowReusing{TModel}(PageFlow{TModel})"/> ) when a new
    /// model would otherwise be allocated.
    /// </summary>
    public TResult FlowModel { get; set; }

    /// <summary>
    /// Called when the flow ends. Invokes the configured completion callback, if any,
    /// then clears it so it cannot fire again if the flow is unwound again.
    /// </summary>
    public override void EndFlow()
    {
        try
        {
            // The callback receives the shared model, so a reused parent model is modified in
            // place.
            OnFlowCompleted?.Invoke(FlowModel);
            base.EndFlow();
        }
        finally
        {
            // In finally so the callback is cleared even if it throws, preventing a second
            // invocation.
            OnFlowCompleted = null;
        }
    }

    /// <summary>
    /// Drops the completion callback and releases base references.
    /// </summary>
    public override void ReleaseReferences()
    {
        // Cleared first so a flow broken before completion can never invoke its callback later.
        OnFlowCompleted = null;
        base.ReleaseReferences();
    }
}
