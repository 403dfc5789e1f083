#pragma warning disable 1591

namespace BRALEREX.ElneRa.Hardware.Controls
{
    [global::WinRT.WinRTRuntimeClassNameAttribute("Microsoft.UI.Xaml.IUIElementOverrides")]
    [global::WinRT.WinRTExposedTypeAttribute(typeof(global::WinRT.BRALEREX_ElneRa_HardwareVtableClasses.BRALEREX_ElneRa_Hardware_Controls_MultiMaxControlWinRTTypeDetails))]
    public sealed partial class MultiMaxControl : global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        [global::WinRT.WinRTExposedTypeAttribute(typeof(global::WinRT.BRALEREX_ElneRa_HardwareVtableClasses.BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_MultiMaxControl_obj1_BindingsWinRTTypeDetails))]
        private partial class MultiMaxControl_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.IMultiMaxControl_Bindings
        {
            private void Update_BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378(int phase)
            {
                // delay function binding
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    PendingFunctionBindings["BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378"] = Invoke_BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378;
                    PendingFunctionBindings["BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378"] = Invoke_BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378;
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_unit_mm(string obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Suffix(obj120, obj, null);
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Suffix(obj121, obj, null);
                }
            }
            private void Update_Reference_Graph(global::BRALEREX.ElneRa.Maths.ElneRaMath.Vector2Point[] obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphControl_ReferenceGraphData(obj122, obj, null);
                }
            }
            private void Update_Reference_Trigger(global::BRALEREX.ElneRa.Maths.ElneRaMath.Vector2Point[] obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphControl_ReferenceTrigger(obj122, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_ultrasonic_length(string obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphControl_XDisplayName(obj122, obj, null);
                }
            }
            private void UpdateFallback_TemperatureAdvancedView(int phase)
            {
                UpdateFallback_TemperatureAdvancedView_HasAnyChildren(phase);
            }
            private void UpdateFallback_TemperatureAdvancedView_HasAnyChildren(int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj33, (global::Microsoft.UI.Xaml.Visibility)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Visibility), "Collapsed"));
                }
            }
            private void UpdateFallback_CalibrateAdvancedView(int phase)
            {
                UpdateFallback_CalibrateAdvancedView_HasAnyChildren(phase);
            }
            private void UpdateFallback_CalibrateAdvancedView_HasAnyChildren(int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj34, (global::Microsoft.UI.Xaml.Visibility)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Visibility), "Collapsed"));
                }
            }
            private void UpdateFallback_MaterialAdvancedView(int phase)
            {
                UpdateFallback_MaterialAdvancedView_HasAnyChildren(phase);
            }
            private void UpdateFallback_MaterialAdvancedView_HasAnyChildren(int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj35, (global::Microsoft.UI.Xaml.Visibility)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Visibility), "Collapsed"));
                }
            }
            private void UpdateFallback_GeometryAdvancedView(int phase)
            {
                UpdateFallback_GeometryAdvancedView_HasAnyChildren(phase);
            }
            private void UpdateFallback_GeometryAdvancedView_HasAnyChildren(int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj36, (global::Microsoft.UI.Xaml.Visibility)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Visibility), "Collapsed"));
                }
            }
            private void UpdateFallback_AboutAdvancedView(int phase)
            {
                UpdateFallback_AboutAdvancedView_HasAnyChildren(phase);
            }
            private void UpdateFallback_AboutAdvancedView_HasAnyChildren(int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED) ) != 0)
                {
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj37, (global::Microsoft.UI.Xaml.Visibility)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Visibility), "Collapsed"));
                }
            }
            private void UpdateTwoWay_4_IsContentOpen()
            {
                if (this.initialized)
                {
                    if (this.dataRoot != null)
                    {
                        this.dataRoot.OverlayContentOpen = this.obj4.IsContentOpen;
                    }
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            private partial class MultiMaxControl_obj1_BindingsTracking
            {
                private global::System.WeakReference<MultiMaxControl_obj1_Bindings> weakRefToBindingObj;
                private long tokenDPC_CompareMode;
                private long tokenDPC_OverlayContentOpen;
                private long tokenDPC_CurrentBoltDialogOpen;
                private long tokenDPC_LowQualityDialogOpen;
                private long tokenDPC_LowQualityCaptureCanContinue;
                private long tokenDPC_TemperatureReadingCountForAutomation;
                private long tokenDPC_LowQualityNoteMissing;
                private long tokenDPC_CurrentBolt;
                private long tokenDPC_ShowCurrentBoltTile;
                private long tokenDPC_QualityControlEnabled;
                private long tokenDPC_QualityContentOpen;
                private long tokenDPC_QualityScoreImage;
                private long tokenDPC_QualityScoreTheme;
                private long tokenDPC_TemperatureTileTitle;
                private long tokenDPC_TemperatureContentOpen;
                private long tokenDPC_TemperatureTileImage;
                private long tokenDPC_TemperatureTileTheme;
                private long tokenDPC_TemperatureContentLoaded;
                private long tokenDPC_Mode;
                private long tokenDPC_ConfirmCalibrationMode;
                private long tokenDPC_Reference;
                private long tokenDPC_HardwareCollectionConstraints;
                private global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel cache_ViewModel;
                private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl cache_MeasurementAdvancedView;
                private long tokenDPC_MeasurementAdvancedView_HasAnyChildren;
                private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl cache_TemperatureAdvancedView;
                private long tokenDPC_TemperatureAdvancedView_HasAnyChildren;
                private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl cache_CalibrateAdvancedView;
                private long tokenDPC_CalibrateAdvancedView_HasAnyChildren;
                private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl cache_MaterialAdvancedView;
                private long tokenDPC_MaterialAdvancedView_HasAnyChildren;
                private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl cache_GeometryAdvancedView;
                private long tokenDPC_GeometryAdvancedView_HasAnyChildren;
                private global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl cache_AboutAdvancedView;
                private long tokenDPC_AboutAdvancedView_HasAnyChildren;
                private global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel cache_Reference;
                private global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel cache_viewModel;

                public MultiMaxControl_obj1_BindingsTracking(MultiMaxControl_obj1_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<MultiMaxControl_obj1_Bindings>(obj);
                }

                public MultiMaxControl_obj1_Bindings TryGetBindingObject()
                {
                    MultiMaxControl_obj1_Bindings bindingObject = null;
                    if (weakRefToBindingObj != null)
                    {
                        weakRefToBindingObj.TryGetTarget(out bindingObject);
                        if (bindingObject == null)
                        {
                            weakRefToBindingObj = null;
                            ReleaseAllListeners();
                        }
                    }
                    return bindingObject;
                }

                public void ReleaseAllListeners()
                {
                    UpdateChildListeners_(null);
                    UpdateChildListeners_ViewModel(null);
                    UpdateChildListeners_MeasurementAdvancedView(null);
                    UpdateChildListeners_TemperatureAdvancedView(null);
                    UpdateChildListeners_CalibrateAdvancedView(null);
                    UpdateChildListeners_MaterialAdvancedView(null);
                    UpdateChildListeners_GeometryAdvancedView(null);
                    UpdateChildListeners_AboutAdvancedView(null);
                    UpdateChildListeners_Reference(null);
                    UpdateChildListeners_viewModel(null);
                }

                public void DependencyPropertyChanged_CompareMode(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_CompareMode(obj.CompareMode, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_OverlayContentOpen(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_OverlayContentOpen(obj.OverlayContentOpen, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_CurrentBoltDialogOpen(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_CurrentBoltDialogOpen(obj.CurrentBoltDialogOpen, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_LowQualityDialogOpen(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_LowQualityDialogOpen(obj.LowQualityDialogOpen, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_LowQualityCaptureCanContinue(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_LowQualityCaptureCanContinue(obj.LowQualityCaptureCanContinue, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_TemperatureReadingCountForAutomation(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_TemperatureReadingCountForAutomation(obj.TemperatureReadingCountForAutomation, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_LowQualityNoteMissing(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_LowQualityNoteMissing(obj.LowQualityNoteMissing, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_CurrentBolt(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_CurrentBolt(obj.CurrentBolt, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_ShowCurrentBoltTile(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_ShowCurrentBoltTile(obj.ShowCurrentBoltTile, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_QualityControlEnabled(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_QualityControlEnabled(obj.QualityControlEnabled, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_QualityContentOpen(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_QualityContentOpen(obj.QualityContentOpen, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_QualityScoreImage(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_QualityScoreImage(obj.QualityScoreImage, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_QualityScoreTheme(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_QualityScoreTheme(obj.QualityScoreTheme, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_TemperatureTileTitle(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_TemperatureTileTitle(obj.TemperatureTileTitle, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_TemperatureContentOpen(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_TemperatureContentOpen(obj.TemperatureContentOpen, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_TemperatureTileImage(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_TemperatureTileImage(obj.TemperatureTileImage, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_TemperatureTileTheme(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_TemperatureTileTheme(obj.TemperatureTileTheme, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_TemperatureContentLoaded(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_TemperatureContentLoaded(obj.TemperatureContentLoaded, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_Mode(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_Mode(obj.Mode, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_ConfirmCalibrationMode(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_ConfirmCalibrationMode(obj.ConfirmCalibrationMode, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_Reference(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_Reference(obj.Reference, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                public void DependencyPropertyChanged_HardwareCollectionConstraints(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj = sender as global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl;
                        if (obj != null)
                        {
                            bindings.Update_HardwareCollectionConstraints(obj.HardwareCollectionConstraints, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
