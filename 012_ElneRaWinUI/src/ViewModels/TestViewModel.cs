/*
 * Defines a test view model and two page flows that share TestFlowModel. TestViewModel's Next
 * command advances the current flow through FlowManager.Instance. NewSubFlow starts an
 * InnerTestFlow whose completion callback appends an activity to this view model's list. TestFlow
 * has one step on Test1Page. InnerTestFlow has two steps, both on Test2Page with
 * TestInnerViewModel.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using ElneRa.WinUI.Flows;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels
{
    // ReSharper disable once InconsistentNaming
    public partial class TestViewModel : ObservableObject
    {
        [ObservableProperty]
        private List<FlowActivity>? _flowActivities = null;

        [ObservableProperty]
        private string? _testValue = "";

        [ObservableProperty]
        private int _totalTarget = 40;

        [ObservableProperty]
        private int _startCount = 10;

        [RelayCommand]
        private void Next()
        {
            FlowManager.Instance.NextStep();
        }

        [RelayCommand]
        private void NewSubFlow()
        {
            // The callback captures this view model and dereferences FlowActivities, so that list
            // must be assigned before the sub-flow invokes it, since it starts as null.
            FlowManager.Instance.StartFlow(new InnerTestFlow(_ =>
            {
                FlowActivities!.Add(new FlowActivity("test"));
            }));
        }
    }
}

namespace ElneRa.WinUI.Flows
{
    public class TestFlowModel
    {
        public List<FlowActivity>? FlowActivities { get; set; }
        public string? TestValue { get; set; }
    }

    public class TestFlow : PageFlow<TestFlowModel>
    {
        public TestFlow(TestFlowModel flowModel, Action<TestFlowModel>? onCompleted = null)
            : base(flowModel, onCompleted)
        {
            // Each step's two model delegates read FlowModel only when they are called, so they
            // return whatever model the flow holds at that moment.
            Steps =
            [
                new FlowStep<Views.Test.Test1Page, ViewModels.TestViewModel>("Test step 1", null, null, () => FlowModel, () => FlowModel, null)
            ];
        }
    }

    public class InnerTestFlow : PageFlow<TestFlowModel>
    {
        public InnerTestFlow( Action<TestFlowModel>? onCompleted = null)
            : base( onCompleted)
        {
            // Both substeps use the same page and view model types and differ only in their
            // titles.
            Steps =
            [
                new FlowStep<Views.Test.Test2Page, ViewModels.TestInnerViewModel>(
                    "Substep 1",
                    null,
                    null,
                    () => FlowModel,
                    () => FlowModel,
                    null
            ),
                new FlowStep<Views.Test.Test2Page, ViewModels.TestInnerViewModel>(
                    "Substep 2",
                    null,
                    null,
                    () => FlowModel,
                    () => FlowModel,
                    null
            )
            ];
        }
    }
}
