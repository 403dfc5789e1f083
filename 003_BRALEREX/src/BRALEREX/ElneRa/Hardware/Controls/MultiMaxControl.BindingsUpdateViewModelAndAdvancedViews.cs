/*
 * Distributes bound values into the MultiMax control's elements: localized strings, the hardware
 * view model's measurement settings, the current mode, and whether each advanced view control has
 * children. Most Update methods first test the phase bit mask. They then either call a
 * XamlBindingSetters setter on the target element or, when that target field is null, store the
 * value in the matching DeferredValue field so it is kept rather than lost. Update_ViewModel and
 * the Update_*AdvancedView methods first refresh their change listeners through bindingsTracking,
 * then fan out to per-property updates that reuse the same phase. Update_Mode also sets visibility
 * through converters looked up by name, and loads or unloads named elements depending on the
 * converter result. Localized string updates react only to bits 31 and 0, while view-model, mode
 * and advanced view updates also react to bit 30.
 */
using System;
using LiveChartsCore.Defaults;
using LiveChartsCore.Drawing;
using LiveChartsCore.Measure;
using LiveChartsCore.Themes;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using BRALEREX.ElneRa.Communication;
using BRALEREX.ElneRa.Communication.Requests;
using BRALEREX.ElneRa.Communication.Responses;
using BRALEREX.ElneRa.Components.Converters;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using Windows.UI;
namespace BRALEREX.ElneRa.Hardware.Controls;
public sealed partial class MultiMaxControl: global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector

{
    private partial class MultiMaxControl_obj1_Bindings: global::Microsoft.UI.Xaml.Markup.IComponentConnector, IMultiMaxControl_Bindings
    {
        /// <summary>
        /// Pushes one localized string into eight properties across six elements: the title and Y
        /// tooltip name of obj25 and obj97, an automation name on obj46, the text of obj47, and the
        /// titles of obj72 and obj95.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_temperature(string obj, int phase)
        {
            // The mask is bit 31 or bit 0, and 1 << 31 is int.MinValue, which still works bitwise.
            // For example, phase 1 gives 1 & 0x80000001 = 1, so the block runs. Phase 1 << 30
            // gives 0, so this string update is skipped while the view-model updates below still
            // run.
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                // When obj25 is null the value goes to obj25TitleDeferredValue instead of being
                // dropped, so the title is kept until the element exists.
                if (obj25 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_Title(obj25, obj, null);
                }
                else
                {
                    obj25TitleDeferredValue = obj;
                }
                // obj25 is checked again because each property has its own deferred field; the Y
                // tooltip name needs its own slot even when the title was deferred just above.
                if (obj25 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_YToolTipDisplayName(obj25, obj, null);
                }
                else
                {
                    obj25YToolTipDisplayNameDeferredValue = obj;
                }
                // Unlike the neighbouring targets, obj46 and obj47 are passed straight to their
                // setters, with no null check and no deferred fallback.
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(obj46, obj, null);
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj47, obj, null);
                if (obj72 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj72, obj, null);
                }
                else
                {
                    obj72TitleDeferredValue = obj;
                }
                if (obj95 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TitleControl_Title(obj95, obj, null);
                }
                else
                {
                    obj95TitleDeferredValue = obj;
                }
                if (obj97 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_Title(obj97, obj, null);
                }
                else
                {
                    obj97TitleDeferredValue = obj;
                }
                if (obj97 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_YToolTipDisplayName(obj97, obj, null);
                }
                else
                {
                    obj97YToolTipDisplayNameDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Feeds one string to the X axis display name and X tooltip display name of both graph
        /// history displays, obj25 and obj97, deferring each of the four separately.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_time(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                if (obj25 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_XDisplayName(obj25, obj, null);
                }
                else
                {
                    obj25XDisplayNameDeferredValue = obj;
                }
                if (obj25 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_XToolTipDisplayName(obj25, obj, null);
                }
                else
                {
                    obj25XToolTipDisplayNameDeferredValue = obj;
                }
                if (obj97 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_XDisplayName(obj97, obj, null);
                }
                else
                {
                    obj97XDisplayNameDeferredValue = obj;
                }
                if (obj97 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_XToolTipDisplayName(obj97, obj, null);
                }
                else
                {
                    obj97XToolTipDisplayNameDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Sets only the Y display name of obj25 and obj97. Their Y tooltip names come from the
        /// temperature string in the first method, not from this unit string.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_temperature_unit_c(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                if (obj25 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_YDisplayName(obj25, obj, null);
                }
                else
                {
                    obj25YDisplayNameDeferredValue = obj;
                }
                if (obj97 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_GraphHistoryDisplay_YDisplayName(obj97, obj, null);
                }
                else
                {
                    obj97YDisplayNameDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// A single tile title on obj27, deferred when obj27 is null.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_close_temperature_history(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                if (obj27 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Title(obj27, obj, null);
                }
                else
                {
                    obj27TitleDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Entry point for a new or changed hardware view model. UpdateChildListeners_ViewModel
        /// runs before the null test, so it is also called with null. A null view model updates no
        /// properties and has no fallback, so quality-rule targets keep their last values.
        /// </summary>
        private void Update_ViewModel(BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_ViewModel(obj);
            if(obj is not null)
            {
                // This mask adds bit 30 to the localized-string mask. For example, phase 1 << 30
                // passes here even though the string methods above ignore it.
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    // Each call passes the same phase, and each callee tests the same three-bit
                    // mask again. A call coming from this block therefore always passes its inner
                    // test.
                    Update_ViewModel_ApproxLen(obj.ApproxLen, phase);
                    Update_ViewModel_CalculatedLength(obj.CalculatedLength, phase);
                    Update_ViewModel_Delay(obj.Delay, phase);
                    Update_ViewModel_Gate1(obj.Gate1, phase);
                    Update_ViewModel_OverlayStart(obj.OverlayStart, phase);
                    Update_ViewModel_OverlayThreshold(obj.OverlayThreshold, phase);
                    Update_ViewModel_Polarity(obj.Polarity, phase);
                    Update_ViewModel_Range(obj.Range, phase);
                    Update_ViewModel_RawGraphData(obj.RawGraphData, phase);
                    Update_ViewModel_Thresh1(obj.Thresh1, phase);
                }
            }
        }

        /// <summary>
        /// Every quality-rule value in this file, from ApproxLength through Threshold, lands on
        /// obj28. If obj28 is null, each value is parked in its own obj28...DeferredValue field.
        /// </summary>
        private void Update_ViewModel_ApproxLen(double obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_ApproxLength(obj28, obj);
                }
                else
                {
                    obj28ApproxLengthDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// CalculatedLength is forwarded unchanged to the property of the same name; any null
        /// handling is only on the target element, since a double cannot be null.
        /// </summary>
        private void Update_ViewModel_CalculatedLength(double obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_CalculatedLength(obj28, obj);
                }
                else
                {
                    obj28CalculatedLengthDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Not called from Update_ViewModel; this value reaches obj28 through a separate source
        /// update, so it can change without a view model refresh.
        /// </summary>
        private void Update_CanAdjustQualityRangesAndWeights(bool obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_CanAdjustRangesAndWeights(obj28, obj);
                }
                else
                {
                    obj28CanAdjustRangesAndWeightsDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// The view model's Delay goes to DelayMm as the same double; no unit conversion happens
        /// here.
        /// </summary>
        private void Update_ViewModel_Delay(double obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_DelayMm(obj28, obj);
                }
                else
                {
                    obj28DelayMmDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Gate1 maps to GateMm with the value unchanged.
        /// </summary>
        private void Update_ViewModel_Gate1(double obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_GateMm(obj28, obj);
                }
                else
                {
                    obj28GateMmDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Applies the current mode to many elements at once. It sets quality-rule and
        /// advanced-view mode properties, switches visibilities, loads or unloads named panels, and
        /// sets a mode-based title.
        /// </summary>
        private void Update_Mode(BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode obj, int phase)
        {
            // This call sits before the mask test, so it receives every phase, including ones the
            // rest of this method ignores.
            Update_BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378(phase);
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_Mode(obj28, obj);
                }
                else
                {
                    obj28ModeDeferredValue = obj;
                }
                // Each visibility call passes a comma-separated list of mode names as the
                // converter parameter: obj51 gets Elongation and Reference, obj52 Calibration,
                // obj53 all three, and obj54 Detached. The converter returns object, so it is cast
                // through object to Visibility.
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj51, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "Elongation,Reference", null));
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj52, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "Calibration", null));
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj53, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "Elongation,Reference,Calibration", null));
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj54, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "Detached", null));
                // The converter result is stored in obj59LoadDeferredValue, and the converter is
                // then called a second time to choose the branch. When true, FindName with the
                // element name is called only for its side effect, since the returned element is
                // discarded; in WinUI that realizes a deferred x:Load element. Otherwise
                // UnloadObject removes obj59.
                obj59LoadDeferredValue = (bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null);
                if((bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null))
                {

                    ((global::Microsoft.UI.Xaml.FrameworkElement)dataRoot).FindName("Temperature");
                }
                else
                {
                    dataRoot.UnloadObject(obj59);
                }
                // The same Detached test drives obj60, and below it obj61, obj62 and obj63. Since
                // all five use one parameter, the Temperature, Calibrate, Material, Geometry and
                // About panels load and unload together.
                obj60LoadDeferredValue = (bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null);
                if((bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null))
                {

                    ((global::Microsoft.UI.Xaml.FrameworkElement)dataRoot).FindName("Calibrate");
                }
                else
                {
                    dataRoot.UnloadObject(obj60);
                }
                obj61LoadDeferredValue = (bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null);
                if((bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null))
                {

                    ((global::Microsoft.UI.Xaml.FrameworkElement)dataRoot).FindName("Material");
                }
                else
                {
                    dataRoot.UnloadObject(obj61);
                }
                obj62LoadDeferredValue = (bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null);
                if((bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null))
                {

                    ((global::Microsoft.UI.Xaml.FrameworkElement)dataRoot).FindName("Geometry");
                }
                else
                {
                    dataRoot.UnloadObject(obj62);
                }
                obj63LoadDeferredValue = (bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null);
                if((bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Detached", null))
                {

                    ((global::Microsoft.UI.Xaml.FrameworkElement)dataRoot).FindName("About");
                }
                else
                {
                    dataRoot.UnloadObject(obj63);
                }
                // Five advanced view controls, obj65, obj77, obj83, obj90 and obj96, get the mode
                // through the null-checked path with their own deferred fields. obj103 below is
                // set directly with no check.
                if (obj65 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MultiMaxAdvancedViewControl_Mode(obj65, obj);
                }
                else
                {
                    obj65ModeDeferredValue = obj;
                }
                if (obj77 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MultiMaxAdvancedViewControl_Mode(obj77, obj);
                }
                else
                {
                    obj77ModeDeferredValue = obj;
                }
                if (obj83 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MultiMaxAdvancedViewControl_Mode(obj83, obj);
                }
                else
                {
                    obj83ModeDeferredValue = obj;
                }
                if (obj90 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MultiMaxAdvancedViewControl_Mode(obj90, obj);
                }
                else
                {
                    obj90ModeDeferredValue = obj;
                }
                if (obj96 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MultiMaxAdvancedViewControl_Mode(obj96, obj);
                }
                else
                {
                    obj96ModeDeferredValue = obj;
                }
                // The title of obj98 is the string that MultiMaxModeTitleConverter returns for the
                // mode, with no parameter and no null check on obj98.
                XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TitleControl_Title(obj98, (string)LookupConverter("MultiMaxModeTitleConverter").Convert(obj, typeof(string), null, null), null);
                XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MultiMaxAdvancedViewControl_Mode(obj103, obj);
                // Unlike the panels above, PretensionForcePanel is tested against Elongation
                // alone, so it follows a different mode from the Detached group.
                obj115LoadDeferredValue = (bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Elongation", null);
                if((bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "Elongation", null))
                {

                    ((global::Microsoft.UI.Xaml.FrameworkElement)dataRoot).FindName("PretensionForcePanel");
                }
                else
                {
                    dataRoot.UnloadObject(obj115);
                }
                // The compare mode control is the last mode target; it is deferred like the
                // advanced views when obj123 is null.
                if (obj123 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MeasurementsCompareModeControl_Mode(obj123, obj);
                }
                else
                {
                    obj123ModeDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Overlay start and, below it, overlay threshold are plain doubles passed to obj28
        /// unchanged.
        /// </summary>
        private void Update_ViewModel_OverlayStart(double obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_OverlayStart(obj28, obj);
                }
                else
                {
                    obj28OverlayStartDeferredValue = obj;
                }
            }
        }

        private void Update_ViewModel_OverlayThreshold(double obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_OverlayThreshold(obj28, obj);
                }
                else
                {
                    obj28OverlayThresholdDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Polarity is a string, so its setter takes an extra null argument like the other string
        /// setters in this file, while the double, int and bool setters take only the element and
        /// the value.
        /// </summary>
        private void Update_ViewModel_Polarity(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_Polarity(obj28, obj, null);
                }
                else
                {
                    obj28PolarityDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Range goes to RangeMm with no scaling.
        /// </summary>
        private void Update_ViewModel_Range(double obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_RangeMm(obj28, obj);
                }
                else
                {
                    obj28RangeMmDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// The byte array is handed over as is. The null test is on obj28 only, so a null array
        /// goes down the same path as any other value.
        /// </summary>
        private void Update_ViewModel_RawGraphData(byte[] obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_RawGraphData(obj28, obj, null);
                }
                else
                {
                    obj28RawGraphDataDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Thresh1 is an int and maps to Threshold; it is the only integer quality-rule value here.
        /// </summary>
        private void Update_ViewModel_Thresh1(int obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                if (obj28 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Hardware_Controls_QualityRulesControl_Threshold(obj28, obj);
                }
                else
                {
                    obj28ThresholdDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Localized tile title for obj29, using the string-only mask without bit 30.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_close_quality_score(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                if (obj29 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TileDisplayControl_Title(obj29, obj, null);
                }
                else
                {
                    obj29TitleDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// Refreshes listeners for the measurement advanced view, then reads HasAnyChildren. This
        /// method has no else branch, unlike the five that follow, so a null control leaves obj32's
        /// visibility as it was.
        /// </summary>
        private void Update_MeasurementAdvancedView(BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_MeasurementAdvancedView(obj);
            if(obj is not null)
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    Update_MeasurementAdvancedView_HasAnyChildren(obj.HasAnyChildren, phase);
                }
            }
        }

        /// <summary>
        /// HasAnyChildren becomes obj32's visibility through BoolToVisibilityConverter. The
        /// converter returns object, which is cast to Visibility.
        /// </summary>
        private void Update_MeasurementAdvancedView_HasAnyChildren(bool obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj32, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("BoolToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
            }
        }

        /// <summary>
        /// When the temperature advanced view is null, the fallback update runs under the same
        /// mask. So obj33's visibility still gets a value instead of keeping a stale one.
        /// </summary>
        private void Update_TemperatureAdvancedView(BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_TemperatureAdvancedView(obj);
            if(obj is not null)
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    Update_TemperatureAdvancedView_HasAnyChildren(obj.HasAnyChildren, phase);
                }
            }
            else
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    UpdateFallback_TemperatureAdvancedView_HasAnyChildren(phase);
                }
            }
        }

        /// <summary>
        /// Same bool-to-visibility path as above, targeting obj33.
        /// </summary>
        private void Update_TemperatureAdvancedView_HasAnyChildren(bool obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj33, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("BoolToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
            }
        }

        /// <summary>
        /// Listener refresh, then HasAnyChildren, or the fallback update when the control is null;
        /// this mirrors the temperature view.
        /// </summary>
        private void Update_CalibrateAdvancedView(BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_CalibrateAdvancedView(obj);
            if(obj is not null)
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    Update_CalibrateAdvancedView_HasAnyChildren(obj.HasAnyChildren, phase);
                }
            }
            else
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    UpdateFallback_CalibrateAdvancedView_HasAnyChildren(phase);
                }
            }
        }

        /// <summary>
        /// Calibrate view child presence controls obj34's visibility.
        /// </summary>
        private void Update_CalibrateAdvancedView_HasAnyChildren(bool obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj34, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("BoolToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
            }
        }

        /// <summary>
        /// Same pattern as the other advanced views: listeners are refreshed first, then either the
        /// real value or the fallback for the material view.
        /// </summary>
        private void Update_MaterialAdvancedView(BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_MaterialAdvancedView(obj);
            if(obj is not null)
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    Update_MaterialAdvancedView_HasAnyChildren(obj.HasAnyChildren, phase);
                }
            }
            else
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    UpdateFallback_MaterialAdvancedView_HasAnyChildren(phase);
                }
            }
        }

        /// <summary>
        /// Material view child presence controls obj35's visibility.
        /// </summary>
        private void Update_MaterialAdvancedView_HasAnyChildren(bool obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj35, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("BoolToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
            }
        }

        /// <summary>
        /// Geometry view uses the same listener-then-value-or-fallback order.
        /// </summary>
        private void Update_GeometryAdvancedView(BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_GeometryAdvancedView(obj);
            if(obj is not null)
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    Update_GeometryAdvancedView_HasAnyChildren(obj.HasAnyChildren, phase);
                }
            }
            else
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    UpdateFallback_GeometryAdvancedView_HasAnyChildren(phase);
                }
            }
        }

        /// <summary>
        /// Geometry view child presence controls obj36's visibility.
        /// </summary>
        private void Update_GeometryAdvancedView_HasAnyChildren(bool obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj36, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("BoolToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
            }
        }

        /// <summary>
        /// About view uses the same listener-then-value-or-fallback order; obj37 is its visibility
        /// target.
        /// </summary>
        private void Update_AboutAdvancedView(BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_AboutAdvancedView(obj);
            if(obj is not null)
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    Update_AboutAdvancedView_HasAnyChildren(obj.HasAnyChildren, phase);
                }
            }
            else
            {
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
                {
                    UpdateFallback_AboutAdvancedView_HasAnyChildren(phase);
                }
            }
        }

        /// <summary>
        /// Sets obj37's visibility from HasAnyChildren, the last of the six advanced view
        /// visibility targets, obj32 through obj37.
        /// </summary>
        private void Update_AboutAdvancedView_HasAnyChildren(bool obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 30) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj37, (global::Microsoft.UI.Xaml.Visibility)(object)LookupConverter("BoolToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
            }
        }

        /// <summary>
        /// The same string becomes the automation name of obj38 and the text of obj39; both are set
        /// with no null check.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_about(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(obj38, obj, null);
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj39, obj, null);
            }
        }

        /// <summary>
        /// Sets the automation name on obj40 and the text on obj41 directly, then the title of
        /// obj76, which is deferred when obj76 is null.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_geometry_and_tuning(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(obj40, obj, null);
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj41, obj, null);
                if (obj76 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TitleControl_Title(obj76, obj, null);
                }
                else
                {
                    obj76TitleDeferredValue = obj;
                }
            }
        }

        /// <summary>
        /// One material string feeds four targets: obj42's automation name and obj43's text
        /// directly, then the titles of obj82 and obj84. The last two are null-checked with their
        /// own deferred fields.
        /// </summary>
        private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_material(string obj, int phase)
        {
            if((phase & ((1 << 31) | (1 << 0)))!= 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(obj42, obj, null);
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj43, obj, null);
                if (obj82 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TitleControl_Title(obj82, obj, null);
                }
                else
                {
                    obj82TitleDeferredValue = obj;
                }
                if (obj84 is not null)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj84, obj, null);
                }
                else
                {
                    obj84TitleDeferredValue = obj;
                }
            }
        }

    }
}
