using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Components.Collections;
using BRALEREX.ElneRa.Communication.Interfaces;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Shared.Helpers;
using System;

namespace BRALEREX.ElneRa.WinUI.Helpers;
/// <summary>
/// Represents a single step in a page flow.
/// </summary>
/// <typeparam name="TPage">The type of the page.</typeparam>
/// <typeparam name="TModel">The type of the model.</typeparam>
public class FlowStep<TPage, TModel> : IFlowStep
{
    /// <summary>
    /// Action to perform when entering this step.
    /// </summary>
    public Action<TModel>? MappingIn;

    /// <summary>
    /// Action to perform when exiting this step.
    /// </summary>
    public Action<TModel>? MappingOut;

    /// <summary>
    /// Function to automatically map data when entering this step.
    /// </summary>
    private Func<object?>? AutoMapIn;

    /// <summary>
    /// Function to automatically map data when exiting this step.
    /// </summary>
    private Func<object?>? AutoMapOut;

    /// <summary>
    /// Function to determine if this step should be skipped.
    /// </summary>
    private Func<bool>? SkipStep;

    /// <summary>
    /// Gets or sets the page instance for this step.
    /// </summary>
    public IBaseClass? Page { get; set; }

    /// <summary>
    /// Gets or sets the type of the page for this step.
    /// </summary>
    public Type PageType { get; set; }

    /// <summary>
    /// Gets or sets the name of this step.
    /// </summary>
    public string? StepName { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlowStep{TPage, TModel}"/> class.
    /// </summary>
    /// <param name="stepName">The name of the step.</param>
    /// <param name="mappingIn">Action to perform when entering this step.</param>
    /// <param name="mappingOut">Action to perform when exiting this step.</param>
    /// <param name="autoMapIn">Function to automatically map data when entering this step.</param>
    /// <param name="autoMapOut">Function to automatically map data when exiting this step.</param>
    /// <param name="skipStep">Function to determine if this step should be skipped.</param>
    public FlowStep(string? stepName = null, Action<TModel>? mappingIn = null, Action<TModel>? mappingOut = null, Func<object?>? autoMapIn = null, Func<object?>? autoMapOut = null, Func<bool>? skipStep = null)
    {
        StepName = stepName;
        PageType = typeof(TPage);
        MappingIn = mappingIn;
        MappingOut = mappingOut;
        AutoMapIn = autoMapIn;
        AutoMapOut = autoMapOut;
        SkipStep = skipStep;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlowStep{TPage, TModel}"/> class.
    /// </summary>
    /// <param name="stepName">The name of the step.</param>
    /// <param name="autoMapIn">Function to automatically map data when entering this step.</param>
    /// <param name="autoMapOut">Function to automatically map data when exiting this step.</param>
    /// <param name="skipStep">Function to determine if this step should be skipped.</param>
    public FlowStep(string? stepName, Func<object?>? autoMapIn, Func<object?>? autoMapOut, Func<bool>? skipStep)
    {
        StepName = stepName;
        PageType = typeof(TPage);
        AutoMapIn = autoMapIn;
        AutoMapOut = autoMapOut;
        SkipStep = skipStep;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlowStep{TPage, TModel}"/> class, in the terms
    /// the flows give their steps.
    /// </summary>
    /// <param name="configureModel">Sets up the view model on entering the step, after the auto-map in.</param>
    /// <param name="onFinished">Reads the view model on leaving the step, after the auto-map out.</param>
    /// <param name="getConfigureCanGoNext">The object merged into the view model on entering the step.</param>
    /// <param name="getConfigureCheckInstances">The object the view model is merged into on leaving the step.</param>
    /// <param name="canContinue">True when the step's data is already there, so the step is skipped.</param>
    public FlowStep(Action<TModel>? configureModel = null, Action<TModel>? onFinished = null, Func<object?>? getConfigureCanGoNext = null, Func<object?>? getConfigureCheckInstances = null, Func<bool>? canContinue = null)
        : this(null, configureModel, onFinished, getConfigureCanGoNext, getConfigureCheckInstances, canContinue)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlowStep{TPage, TModel}"/> class, in the other
    /// terms the flows give their steps.
    /// </summary>
    /// <param name="getInitialData">The object merged into the view model on entering the step.</param>
    /// <param name="getViewModel">The object the view model is merged into on leaving the step.</param>
    /// <param name="customizeViewModel">Sets up the view model on entering the step, after the auto-map in.</param>
    /// <param name="onCompleted">Reads the view model on leaving the step, after the auto-map out.</param>
    /// <param name="isComplete">True when the step's data is already there, so the step is skipped.</param>
    public FlowStep(Func<object?>? getInitialData = null, Func<object?>? getViewModel = null, Action<TModel>? customizeViewModel = null, Action<TModel>? onCompleted = null, Func<bool>? isComplete = null)
        : this(null, customizeViewModel, onCompleted, getInitialData, getViewModel, isComplete)
    {
    }

    /// <summary>
    /// Checks if this step should be skipped.
    /// </summary>
    /// <returns><c>true</c> if the step should be skipped; otherwise, <c>false</c>.</returns>
    public bool SkipStepCheck()
    {
        // A step with no skip function is never skipped.
        return SkipStep?.Invoke() ?? false;
    }

    /// <summary>
    /// Performs the input mapping for this step.
    /// </summary>
    public void PerformInMap()
    {
        // The cast throws if the page's view model is not a TModel, and Page must be set before
        // this is called.
        var viewModel = (TModel)Page!.GetViewModel()!;

        object? autoMapResult = null;
        if (AutoMapIn != null)
        {
            autoMapResult = AutoMapIn();
            // Values from the auto-map source are merged into the view model before the manual
            // MappingIn runs, so MappingIn can override them.
            AutoMapper.MapMerge(viewModel!, autoMapResult);
        }

        // The reset hook runs only when an auto-map source produced a value, so pages without
        // AutoMapIn keep their prior state.
        if (autoMapResult is not null && viewModel is IFlowStateReset stateReset)
            stateReset.ResetForNewFlowEntry(autoMapResult);

        MappingIn?.Invoke(viewModel!);
    }

    /// <summary>
    /// Performs the output mapping for this step.
    /// </summary>
    public void PerformOutMap()
    {
        var viewModel = (TModel)Page!.GetViewModel()!;

        if (AutoMapOut != null)
        {
            var outMappedModel = AutoMapOut();
            // Direction is reversed from PerformInMap: the view model is merged into the object
            // returned by AutoMapOut.
            AutoMapper.MapMerge(outMappedModel!, viewModel!);
        }
        // Runs after the auto-map so custom output logic sees the model already merged.
        MappingOut?.Invoke(viewModel!);
    }
}
