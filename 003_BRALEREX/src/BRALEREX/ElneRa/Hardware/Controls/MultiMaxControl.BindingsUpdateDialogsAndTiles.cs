/*
 * Pushes MultiMaxControl property values and shared localized strings into named XAML elements.
 * Update_ first hands the source to bindingsTracking. For a non-null source it then calls one
 * Update_ method per bound property; for a null source it calls five advanced-view fallbacks
 * instead. The localized strings and CompleteUpdate follow in both cases. Each property method
 * tests the phase mask, then sets its target through XamlBindingSetters, stores the value in a
 * DeferredValue field while that target is null, or loads and unloads a deferred element by name.
 * Call order within a pass decides whether a later setter finds its target present.
 */
#pragma warning disable 1591

using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Interop;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Hardware.Controls;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;


namespace BRALEREX.ElneRa.Hardware.Controls
{
    /// <summary>
    /// MultiMaxControl.
    /// </summary>
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IUIElementOverrides")]
    [global::WinRT.WinRTExposedType(typeof(global::WinRT.BRALEREX_ElneRa_HardwareVtableClasses.BRALEREX_ElneRa_Hardware_Controls_MultiMaxControlWinRTTypeDetails))]
    public sealed partial class MultiMaxControl : global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        [global::WinRT.WinRTExposedType(typeof(global::WinRT.BRALEREX_ElneRa_HardwareVtableClasses.BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_MultiMaxControl_obj1_BindingsWinRTTypeDetails))]
        private partial class MultiMaxControl_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IMultiMaxControl_Bindings
        {

            /// <summary>
            /// Runs one update pass. obj is the control whose properties are read, and phase is a
            /// bitmask tested against NOT_PHASED, DATA_CHANGED and bit 0 (1 &lt;&lt; 0) by every
            /// branch here and in the per-property methods. The same phase value is forwarded
            /// unchanged to every callee, so each one repeats its own test rather than relying on
            /// the check that gated its call.
            /// </summary>
            private void Update_(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj, int phase)
            {
                // bindingsTracking receives obj before any property is read. This call sits
                // outside the null check, so it also runs when obj is null.
                bindingsTracking.UpdateChildListeners_(obj);
            
                // With a null source no property can be read, so the else branch only runs the
                // advanced-view fallbacks. Every other target keeps whatever value it already
                // holds.
                if((obj) != null)
                {
                    // A phase with any of NOT_PHASED, DATA_CHANGED or bit 0 set enters this block.
                    // Order matters here: Update_CurrentBolt runs before
                    // Update_ShowCurrentBoltTile, and Update_TemperatureContentOpen runs before
                    // Update_TemperatureContentLoaded. The bolt and visibility values are
                    // therefore set or deferred according to whether obj20 and obj24 exist before
                    // this pass loads or unloads elements by name.
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_CompareMode(obj.CompareMode, phase);
                        Update_OverlayContentOpen(obj.OverlayContentOpen, phase);
                        Update_CurrentBoltDialogOpen(obj.CurrentBoltDialogOpen, phase);
                        Update_LowQualityDialogOpen(obj.LowQualityDialogOpen, phase);
                        Update_LowQualityCaptureCanContinue(obj.LowQualityCaptureCanContinue, phase);
                        Update_TemperatureReadingCountForAutomation(obj.TemperatureReadingCountForAutomation, phase);
                        Update_LowQualityNoteMissing(obj.LowQualityNoteMissing, phase);
                        Update_CurrentBolt(obj.CurrentBolt, phase);
                        Update_ShowCurrentBoltTile(obj.ShowCurrentBoltTile, phase);
                        // Update_QualityControlEnabled runs before the three obj21 setters that
                        // follow it and before the obj23 visibility setter. Those setters see
                        // obj21 and obj23 as its FindName or UnloadObject calls left them.
                        Update_QualityControlEnabled(obj.QualityControlEnabled, phase);
                        Update_QualityContentOpen(obj.QualityContentOpen, phase);
                        Update_QualityScoreImage(obj.QualityScoreImage, phase);
                        Update_QualityScoreTheme(obj.QualityScoreTheme, phase);
                        Update_TemperatureTileTitle(obj.TemperatureTileTitle, phase);
                        Update_TemperatureContentOpen(obj.TemperatureContentOpen, phase);
                        Update_TemperatureTileImage(obj.TemperatureTileImage, phase);
                        Update_TemperatureTileTheme(obj.TemperatureTileTheme, phase);
                        Update_TemperatureContentLoaded(obj.TemperatureContentLoaded, phase);
                        Update_ViewModel(obj.ViewModel, phase);
                        Update_CanAdjustQualityRangesAndWeights(obj.CanAdjustQualityRangesAndWeights, phase);
                        Update_Mode(obj.Mode, phase);
                        Update_MeasurementAdvancedView(obj.MeasurementAdvancedView, phase);
                        Update_TemperatureAdvancedView(obj.TemperatureAdvancedView, phase);
                        Update_CalibrateAdvancedView(obj.CalibrateAdvancedView, phase);
                        Update_MaterialAdvancedView(obj.MaterialAdvancedView, phase);
                        Update_GeometryAdvancedView(obj.GeometryAdvancedView, phase);
                        Update_AboutAdvancedView(obj.AboutAdvancedView, phase);
                        Update_ConfirmCalibrationMode(obj.ConfirmCalibrationMode, phase);
                        Update_Reference(obj.Reference, phase);
                    }
                    // Settings is only pushed when the phase carries NOT_PHASED or bit 0. A
                    // DATA_CHANGED-only phase that shares no bit with those two skips it, unlike
                    // the blocks before and after this one.
                    if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        Update_Settings(obj.Settings, phase);
                    }
                    // Same mask as the first block, so Update_Settings is the only call in the
                    // non-null branch with a narrower test. ViewModel and viewModel are read as
                    // two distinct members that differ only in case.
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_HardwareCollectionConstraints(obj.HardwareCollectionConstraints, phase);
                        Update_viewModel(obj.viewModel, phase);
                    }
                }
                else
                {
                    // The five fallback checks use the same mask, so for a given phase either all
                    // five fallbacks run or none do. MeasurementAdvancedView, which is read in the
                    // non-null branch, has no fallback call in this list.
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        UpdateFallback_TemperatureAdvancedView(phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        UpdateFallback_CalibrateAdvancedView(phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        UpdateFallback_MaterialAdvancedView(phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        UpdateFallback_GeometryAdvancedView(phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        UpdateFallback_AboutAdvancedView(phase);
                    }
                }
            
            // The localized strings are read from static Strings members rather than from obj, so
            // these calls run after the null check in either case. Each callee tests only
            // NOT_PHASED and bit 0. A DATA_CHANGED-only pass that shares no bit with those two
            // still evaluates every Strings getter at the call sites, but changes no element.
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_close(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_close, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_cancel(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_cancel, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_continue_capture(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_continue_capture, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quality_below_expectations_title(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_quality_below_expectations_title, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quality_below_expectations_description(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_quality_below_expectations_description, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_note(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_note, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_low_quality_note_placeholder(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_low_quality_note_placeholder, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_low_quality_note_required(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_low_quality_note_required, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quality_score(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_quality_score, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_temperature(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_temperature, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_time(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_time, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_temperature_unit_c(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_temperature_unit_c, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_close_temperature_history(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_close_temperature_history, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_close_quality_score(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_close_quality_score, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_about(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_about, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_geometry_and_tuning(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_geometry_and_tuning, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_material(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_material, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_calibrate(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_calibrate, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_calibration(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_calibration, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_measurement(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_measurement, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_capture(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_capture, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_title(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_confirm_calibration_title, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_readjust(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_confirm_calibration_readjust, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_about_hardware(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_about_hardware, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_version(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_version, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_about(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_about, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_serial_number(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_serial_number, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_reference_and_time(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_reference_and_time, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_sensor_offset(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_sensor_offset, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_measured_time(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_measured_time, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_calculated_length(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_calculated_length, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_reference_length(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_reference_length, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_reference_temperature(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_reference_temperature, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quantity(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_quantity, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_pulse(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_pulse, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_voltage(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_voltage, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_digitizer(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_digitizer, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_type(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_type, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_velocity(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_velocity, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_stress_factor(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_stress_factor, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_temp_coef(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_temp_coef, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_zero_mode(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_zero_mode, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_zero(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_zero, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_physical_length(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_physical_length, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_description(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_confirm_calibration_description, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_threshold_exceeded(global::BRALEREX.ElneRa.Shared.Localization.Strings.multimax_confirm_calibration_threshold_exceeded, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_delay(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_delay, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_range(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_range, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_aprox_length(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_aprox_length, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_polarity(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_polarity, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_gate(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_gate, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_threshold(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_threshold, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_gain(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_gain, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_note_placeholder(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_note_placeholder, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_adjust_measurement(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_adjust_measurement, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_autoset(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_field_autoset, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_pretension_force(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_pretension_force, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_compare_with_other(global::BRALEREX.ElneRa.Shared.Localization.Strings.measurement_compare_with_other, phase);
            // Unlike its neighbours, this call receives no value argument, only the phase.
            Update_BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378(phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_unit_mm(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_unit_mm, phase);
            Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_ultrasonic_length(global::BRALEREX.ElneRa.Shared.Localization.Strings.common_ultrasonic_length, phase);
            // CompleteUpdate is the last step of each pass and runs whether or not obj was null,
            // after every setter and deferred value for this phase has been handled.
            CompleteUpdate(phase);
            }
            /// <summary>
            /// Drives two targets from one bool: the Visibility of obj3, through the
            /// InvertedBoolToVisibilityConverter resource, and whether CompareModeControl is
            /// loaded.
            /// </summary>
            private void Update_CompareMode(bool obj, int phase)
            {
                // Passes on NOT_PHASED, DATA_CHANGED or bit 0. obj3 is set with no null check. The
                // converter's object result is unboxed straight to Visibility, so it must return a
                // boxed Visibility: a null result throws NullReferenceException and any other type
                // throws InvalidCastException.
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding CompareMode, Converter={StaticResource InvertedBoolToVisibilityConverter}}
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj3, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("InvertedBoolToVisibilityConverter").Convert((object)obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null)
                    );
            // The bool is recorded in obj123LoadDeferredValue before it is acted on. True calls
            // FindName with the element name and discards the result; in XAML this realizes an
            // element marked for deferred loading. False passes obj123 to UnloadObject to remove
            // it again.
            this.obj123LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("CompareModeControl");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj123);
            }
                }
            }
            /// <summary>
            /// obj4 is set directly with no null test, so unlike the dialog and tile setters this
            /// one has no DeferredValue fallback. OverlayContentOpen passes through unconverted.
            /// </summary>
            private void Update_OverlayContentOpen(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding OverlayContentOpen}
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_OverlayControl_IsContentOpen(this.obj4, (bool)(obj));
                }
            }
            /// <summary>
            /// Loads CurrentBoltDialog by name when CurrentBoltDialogOpen is true and unloads obj5
            /// when it is false, keeping the bool in obj5LoadDeferredValue. Because that element
            /// comes and goes, the common_close setter treats obj5 as possibly null.
            /// </summary>
            private void Update_CurrentBoltDialogOpen(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding CurrentBoltDialogOpen}
            this.obj5LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("CurrentBoltDialog");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj5);
            }
                }
            }
            /// <summary>
            /// common_close feeds two targets: the CancelText of obj5 and the Content of obj54. The
            /// test omits DATA_CHANGED, so a pass with only that flag leaves both targets
            /// untouched.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_close(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    // While obj5 is null the text goes into obj5CancelTextDeferredValue instead.
                    // obj54, by contrast, is set unconditionally.
                    if(this.obj5 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ContentDialogControl_CancelText(this.obj5, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj5CancelTextDeferredValue = (string)(obj);
                    }
                    
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj54, (string)(obj), null);
                }
            }
            /// <summary>
            /// Same load and unload pattern as the bolt dialog, here for LowQualityDialog and obj6,
            /// with the bool kept in obj6LoadDeferredValue. The three methods that follow target
            /// obj6, and each guards against it being null.
            /// </summary>
            private void Update_LowQualityDialogOpen(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding LowQualityDialogOpen}
            this.obj6LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("LowQualityDialog");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj6);
            }
                }
            }
            /// <summary>
            /// common_cancel goes to the CancelText of obj6, or to obj6CancelTextDeferredValue
            /// while obj6 is null, and always to the Content of obj53. So obj5 shows common_close
            /// as its cancel text while obj6 shows common_cancel.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_cancel(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj6 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ContentDialogControl_CancelText(this.obj6, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj6CancelTextDeferredValue = (string)(obj);
                    }
                    
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj53, (string)(obj), null);
                }
            }
            /// <summary>
            /// Maps LowQualityCaptureCanContinue onto OkEnabled of obj6, or into
            /// obj6OkEnabledDeferredValue when obj6 is null. In Update_ it runs after
            /// Update_LowQualityDialogOpen, so it sees obj6 as that call left it.
            /// </summary>
            private void Update_LowQualityCaptureCanContinue(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding LowQualityCaptureCanContinue}
                    if(this.obj6 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ContentDialogControl_OkEnabled(this.obj6, (bool)(obj));
                            
                    }
                    else
                    {
                        this.obj6OkEnabledDeferredValue = (bool)(obj);
                    }
                }
            }
            /// <summary>
            /// Supplies the OK text for obj6 from measurement_continue_capture; while obj6 is null,
            /// the text is kept in obj6OkTextDeferredValue. Like the other string setters, it
            /// ignores DATA_CHANGED-only passes.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_continue_capture(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj6 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ContentDialogControl_OkText(this.obj6, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj6OkTextDeferredValue = (string)(obj);
                    }
                }
            }
            /// <summary>
            /// Turns the integer count into TextBlock text with int.ToString(), which uses the
            /// current culture; for example, 12 becomes "12". obj11 is set without a null check.
            /// </summary>
            private void Update_TemperatureReadingCountForAutomation(int obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding TemperatureReadingCountForAutomation}
                    MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj11, (obj).ToString(), null);
                }
            }
            /// <summary>
            /// Title text for obj15. It is held in obj15TextDeferredValue while obj15 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quality_below_expectations_title(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj15 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj15, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj15TextDeferredValue = (string)(obj);
                    }
                }
            }
            /// <summary>
            /// Same pattern for obj16, with obj16TextDeferredValue as the holding field.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quality_below_expectations_description(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj16 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj16, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj16TextDeferredValue = (string)(obj);
                    }
                }
            }
            /// <summary>
            /// common_note sets the Title of two TextAreaValueControl targets. obj17 may be null,
            /// in which case the text goes to obj17TitleDeferredValue; obj112 is set without a
            /// check.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_note(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj17 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TextAreaValueControl_Title(this.obj17, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj17TitleDeferredValue = (string)(obj);
                    }
                    
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TextAreaValueControl_Title(this.obj112, (string)(obj), null);
                }
            }
            /// <summary>
            /// Placeholder for obj17 from multimax_low_quality_note_placeholder. It is kept in
            /// obj17PlaceholderDeferredValue while obj17 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_low_quality_note_placeholder(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj17 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TextAreaValueControl_Placeholder(this.obj17, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj17PlaceholderDeferredValue = (string)(obj);
                    }
                }
            }
            /// <summary>
            /// obj18 is the target that Update_LowQualityNoteMissing unloads when its flag is
            /// false. This setter therefore checks for null and otherwise writes
            /// obj18TextDeferredValue.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_low_quality_note_required(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj18 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj18, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj18TextDeferredValue = (string)(obj);
                    }
                }
            }
            /// <summary>
            /// When LowQualityNoteMissing is true, FindName brings in LowQualityNoteMissingText;
            /// when it is false, obj18 is unloaded. In Update_ this runs before the localization
            /// calls, so the note-required text setter later in the same pass sees obj18 after this
            /// change.
            /// </summary>
            private void Update_LowQualityNoteMissing(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding LowQualityNoteMissing}
            this.obj18LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("LowQualityNoteMissingText");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj18);
            }
                }
            }
            /// <summary>
            /// Pushes the same BoltReadDto to the Bolt property of two BoltDisplay targets, obj19
            /// and obj20. Each has its own DeferredValue field for when it is absent. A null
            /// CurrentBolt is passed through as null.
            /// </summary>
            private void Update_CurrentBolt(global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding CurrentBolt}
                    if(this.obj19 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_BoltDisplay_Bolt(this.obj19, (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)(obj), null);
                            
                    }
                    else
                    {
                        this.obj19BoltDeferredValue = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)(obj);
                    }
                    
                    // Binding: {Binding CurrentBolt}
                    if(this.obj20 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_BoltDisplay_Bolt(this.obj20, (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)(obj), null);
                            
                    }
                    else
                    {
                        this.obj20BoltDeferredValue = (global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)(obj);
                    }
                }
            }
            /// <summary>
            /// Loads CurrentBoltTile by name or unloads obj20. Update_CurrentBolt runs just before
            /// this in Update_. On a pass that first brings the tile in, the bolt for obj20 can
            /// therefore already sit in obj20BoltDeferredValue rather than on the element.
            /// </summary>
            private void Update_ShowCurrentBoltTile(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding ShowCurrentBoltTile}
            this.obj20LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("CurrentBoltTile");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj20);
            }
                }
            }
            /// <summary>
            /// Title of the quality tile obj21. obj21TitleDeferredValue holds it while obj21 is
            /// null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quality_score(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    if(this.obj21 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Title(this.obj21, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj21TitleDeferredValue = (string)(obj);
                    }
                }
            }
            /// <summary>
            /// One bool controls two deferred elements, QualityScoreToggle and QualityContent. It
            /// is recorded in both obj21LoadDeferredValue and obj23LoadDeferredValue, and is also
            /// forwarded to QualityControlEnabled on obj28. False unloads obj21 and obj23, while
            /// obj28 is only null-checked.
            /// </summary>
            private void Update_QualityControlEnabled(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding QualityControlEnabled}
            this.obj21LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("QualityScoreToggle");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj21);
            }
            // The second element is handled exactly like the first. With the flag true, both
            // FindName calls run in sequence; with it false, both UnloadObject calls do.
            this.obj23LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("QualityContent");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj23);
            }
                    // Binding: {Binding QualityControlEnabled}
                    if (this.obj28 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_QualityControlEnabled(this.obj28, (bool)(obj));
                            
                    }
                    else
                    {
                        this.obj28QualityControlEnabledDeferredValue = (bool)(obj);
                    }
                }
            }
            /// <summary>
            /// Highlights obj21 and sets the Visibility of obj23 through BoolToVisibilityConverter.
            /// Update_QualityControlEnabled runs just before this in Update_, so obj21 and obj23
            /// are in whatever state its loading or unloading left them.
            /// </summary>
            private void Update_QualityContentOpen(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding QualityContentOpen}
                    if(this.obj21 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Highlight(this.obj21, (bool)(obj));
                            
                    }
                    else
                    {
                        this.obj21HighlightDeferredValue = (bool)(obj);
                    }
                    
                    // Binding: {Binding QualityContentOpen, Converter={StaticResource BoolToVisibilityConverter}}
                    if(this.obj23 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj23, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolToVisibilityConverter").Convert((object)obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null)
                            );
                            
                    }
                    else
                    {
                        // The converter runs in both branches, so the deferred value is the
                        // converted Visibility, not the raw bool.
                        this.obj23VisibilityDeferredValue = (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolToVisibilityConverter").Convert((object)obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null)
                        ;
                    }
                }
            }
            /// <summary>
            /// Image source string for obj21, or obj21ImageDeferredValue while obj21 is absent. A
            /// null string passes through as null.
            /// </summary>
            private void Update_QualityScoreImage(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding QualityScoreImage}
                    if(this.obj21 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Image(this.obj21, (string)(obj), null);
                            
                    }
                    else
                    {
                        this.obj21ImageDeferredValue = (string)(obj);
                    }
                }
            }
            /// <summary>
            /// Same shape for the TileDisplayTheme value on obj21, deferred into
            /// obj21ThemeDeferredValue.
            /// </summary>
            private void Update_QualityScoreTheme(global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding QualityScoreTheme}
                    if(this.obj21 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Theme(this.obj21, (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)(obj));
                            
                    }
                    else
                    {
                        this.obj21ThemeDeferredValue = (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)(obj);
                    }
                }
            }
            /// <summary>
            /// The temperature tile obj22 is set directly in this method and the next three, with
            /// no null check or DeferredValue field, unlike the quality tile obj21.
            /// </summary>
            private void Update_TemperatureTileTitle(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding TemperatureTileTitle}
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Title(this.obj22, (string)(obj), null);
                }
            }
            /// <summary>
            /// One bool sets the Highlight of obj22 directly and the Visibility of obj24 through
            /// BoolToVisibilityConverter. While obj24 is null, the converted Visibility is kept in
            /// obj24VisibilityDeferredValue. This runs before Update_TemperatureContentLoaded in
            /// Update_, which unloads obj24 or loads TemperatureOverlayContent.
            /// </summary>
            private void Update_TemperatureContentOpen(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding TemperatureContentOpen}
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Highlight(this.obj22, (bool)(obj));
                    
                    // Binding: {Binding TemperatureContentOpen, Converter={StaticResource BoolToVisibilityConverter}}
                    if(this.obj24 != null)
                    {
                        MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj24, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolToVisibilityConverter").Convert((object)obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null)
                            );
                            
                    }
                    else
                    {
                        this.obj24VisibilityDeferredValue = (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolToVisibilityConverter").Convert((object)obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null)
                        ;
                    }
                }
            }
            private void Update_TemperatureTileImage(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding TemperatureTileImage}
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Image(this.obj22, (string)(obj), null);
                }
            }
            private void Update_TemperatureTileTheme(global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding TemperatureTileTheme}
                    MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Theme(this.obj22, (global::BRALEREX.ElneRa.Components.Controls.TileDisplayTheme)(obj));
                }
            }
            /// <summary>
            /// True loads TemperatureOverlayContent by name; false unloads obj24, the target whose
            /// Visibility Update_TemperatureContentOpen sets. The bool is kept in
            /// obj24LoadDeferredValue either way.
            /// </summary>
            private void Update_TemperatureContentLoaded(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Binding: {Binding TemperatureContentLoaded}
            this.obj24LoadDeferredValue = (bool)(obj);
            if ((bool)(obj))
            {
                ((global::Microsoft.UI.Xaml.FrameworkElement)this.dataRoot).FindName("TemperatureOverlayContent");
            }
            else
            {
                this.dataRoot.UnloadObject(this.obj24);
            }
                }
            }
        }
    }
}
