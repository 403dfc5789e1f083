/*
 * Pushes localized strings and view-model values from MultiMaxControl's binding sources onto its
 * named elements (obj44 to obj123) through the XamlBindingSetters helpers, converting some values
 * first with converters found by key through LookupConverter. Each Update_ method first tests its
 * phase argument against a bit mask and does nothing when no bit matches. Localization strings use
 * the mask (1 << 0) | (1 << 31), while the Reference, HardwareCollectionConstraints and viewModel
 * values also accept bit 30. Parent methods fan out to one method per child property. Where a
 * target element field may still be null, the value is kept in a matching DeferredValue field
 * instead of being dropped.
 */
#pragma warning disable CS9113 // Parameter is unread.
#pragma warning disable CS9107 // Parameter is captured into the state of the enclosing type and its value is also passed to the base constructor. The value might be captured by the base class as well.

#nullable enable

#pragma warning disable CS0067

#pragma warning disable 169

#pragma warning disable 219

#pragma warning disable 8019

#pragma warning disable 1591

#pragma warning disable 1998

#pragma warning disable 0114

namespace BRALEREX.ElneRa.Hardware.Controls
{
    /// <summary>
    /// MultimaxControl
    /// </summary>
    public sealed partial class MultiMaxControl : global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private partial class MultiMaxControl_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IMultiMaxControl_Bindings
        {
            /// <summary>
            /// Writes the calibrate string to three elements: the automation name of obj44, the
            /// content of obj55 and the title of the TitleControl obj89.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_calibrate(global::System.String obj, int phase)
            {
                // The mask is 0x80000001; because 1 << 31 is int.MinValue, bit 31 still tests
                // correctly through the non-zero check. For example, phase = 1 << 30 gives
                // 0x40000000 & 0x80000001 = 0, so string updates are skipped in that phase.
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(obj44, obj, null);
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(obj55, obj, null);
                    // obj89 can still be null when this runs, so it is checked before the setter
                    // is called.
                    if (obj89 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TitleControl_Title(obj89, obj, null);
                    }
                    else
                    {
                        // While obj89 is null, the title is kept in obj89TitleDeferredValue, so
                        // the value from this update is not lost.
                        obj89TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// The calibration string goes only to the text of obj45. That element is always
            /// written here with no null check.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_calibration(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj45, obj, null);
                }
            }

            /// <summary>
            /// The same measurement string is used for both the accessible name of obj48 and the
            /// visible text of obj49, so the two stay the same.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_measurement(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(obj48, obj, null);
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj49, obj, null);
                }
            }

            /// <summary>
            /// Sets the content of obj51 from the capture string; no null check or deferred field
            /// is involved.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_capture(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(obj51, obj, null);
                }
            }

            /// <summary>
            /// Turns the ConfirmCalibrationMode flag into the visibility of four elements and
            /// decides whether the panel named ConfirmCalibrationTextPanel is loaded or unloaded.
            /// </summary>
            private void Update_ConfirmCalibrationMode(global::System.Boolean obj, int phase)
            {
                // This method checks the NOT_PHASED mask instead of the numeric masks used by the
                // other updates.
                if ((phase & NOT_PHASED) != 0)
                {
                    // obj55 and obj99 are converted with the parameter "false" and obj56 and obj57
                    // with "true". For a given flag the two pairs therefore get the converter's
                    // results for opposite parameters.
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj55, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "false", null));
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj56, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "true", null));
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj57, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "true", null));
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj99, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("MatchToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "false", null));
                    // The same converter result decides the branch below. It is computed again for
                    // the if test rather than read back from this field.
                    obj100LoadDeferredValue = (bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "true", null);
                    // FindName on the data root realizes an element whose loading was deferred,
                    // and UnloadObject removes it again. This makes the flag control whether the
                    // panel exists at all, not just whether it is shown.
                    if ((bool)LookupConverter("MatchToBooleanConverter").Convert(obj, typeof(bool), "true", null))
                    {
                        // The return value of FindName is not used here. The call only realizes
                        // the panel and its element.
                        dataRoot.FindName("ConfirmCalibrationTextPanel");

                    }
                    else
                    {
                        // UnloadObject is only called when obj100 has been created; otherwise
                        // there is nothing to unload.
                        if (obj100 != null)
                        {
                            dataRoot.UnloadObject(obj100);
                        }

                    }
                }
            }

            /// <summary>
            /// Sets the content of obj56, one of the elements whose visibility
            /// Update_ConfirmCalibrationMode sets with the "true" parameter.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_title(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(obj56, obj, null);
                }
            }

            /// <summary>
            /// Sets the content of obj57, the other element that Update_ConfirmCalibrationMode
            /// makes visible with the "true" parameter.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_readjust(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(obj57, obj, null);
                }
            }

            /// <summary>
            /// Sets the about-hardware title on the TitleControl obj64. If that element is null,
            /// the title goes to obj64TitleDeferredValue.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_about_hardware(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    // Like the other title targets, obj64 is checked for null and the value is
                    // kept in its deferred field while it is missing.
                    if (obj64 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TitleControl_Title(obj64, obj, null);
                    }
                    else
                    {
                        obj64TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// The version label becomes the Title of the ValueDisplay obj66, or is kept in
            /// obj66TitleDeferredValue while obj66 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_version(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj66 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj66, obj, null);
                    }
                    else
                    {
                        obj66TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the Title of the ValueDisplay obj67 from the about string, with the same null
            /// check and deferred fallback.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_about(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj67 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj67, obj, null);
                    }
                    else
                    {
                        obj67TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the serial-number label on the ValueDisplay obj68, or keeps it in
            /// obj68TitleDeferredValue until obj68 exists.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_serial_number(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj68 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj68, obj, null);
                    }
                    else
                    {
                        obj68TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the heading of the reference-and-time TitleControl obj69, keeping the value in
            /// obj69TitleDeferredValue while obj69 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_reference_and_time(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj69 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TitleControl_Title(obj69, obj, null);
                    }
                    else
                    {
                        obj69TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the sensor-offset label on the ValueDisplay obj70, with the deferred fallback
            /// while obj70 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_sensor_offset(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj70 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj70, obj, null);
                    }
                    else
                    {
                        obj70TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the measured-time label on the ValueDisplay obj71, with the deferred fallback
            /// while obj71 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_measured_time(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj71 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj71, obj, null);
                    }
                    else
                    {
                        obj71TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the calculated-length label on the ValueDisplay obj73, with the deferred
            /// fallback while obj73 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_calculated_length(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj73 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj73, obj, null);
                    }
                    else
                    {
                        obj73TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Only the Title of obj74 is set here. Its Value comes from
            /// Update_Reference_CalculatedLength, so the label and the number reach the same
            /// display by separate paths.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_reference_length(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj74 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj74, obj, null);
                    }
                    else
                    {
                        obj74TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Handles a new Reference view model. It refreshes change listeners, fans out to five
            /// child properties, passes the whole object to the compare control obj123, and sets
            /// the visibility of obj114.
            /// </summary>
            private void Update_Reference(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel obj, int phase)
            {
                // Listeners are updated before the null check, so they follow the new reference
                // even when it is null.
                bindingsTracking.UpdateChildListeners_Reference(obj);
                // The children are only read when the reference is non-null, so a null reference
                // leaves the values that obj74, obj75, obj118 and obj123 already show in place.
                if (obj != null && (phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    Update_Reference_CalculatedLength(obj.CalculatedLength, phase);
                    Update_Reference_Temperature(obj.Temperature, phase);
                    Update_Reference_History(obj.History, phase);
                    Update_Reference_Graph(obj.Graph, phase);
                    Update_Reference_Trigger(obj.Trigger, phase);
                }
                // This block runs even for a null reference, so obj123 or its deferred field can
                // receive null.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // When obj123 is not yet created, the reference is kept in
                    // obj123ReferenceDeferredValue instead.
                    if (obj123!= null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MeasurementsCompareModeControl_Reference(obj123, obj, null);
                    }
                    else
                    {
                        obj123ReferenceDeferredValue = obj;
                    }
                }
                // The visibility of obj114 uses only bits 0 and 31, so a phase with only bit 30
                // set changes the reference data but not this visibility.
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj114, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("ObjectNullToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }

            /// <summary>
            /// Formats the reference's CalculatedLength double into a string with DoubleFormatter
            /// and shows it as the Value of obj74.
            /// </summary>
            private void Update_Reference_CalculatedLength(global::System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // With obj74 missing, the formatted string, not the raw double, is stored in
                    // obj74ValueDeferredValue.
                    if (obj74 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Value(obj74, (global::System.String)LookupConverter("DoubleFormatter").Convert(obj, typeof(global::System.String), null, null), null);
                    }
                    else
                    {
                        obj74ValueDeferredValue = (global::System.String)LookupConverter("DoubleFormatter").Convert(obj, typeof(global::System.String), null, null);
                    }
                }
            }

            /// <summary>
            /// Sets the reference-temperature label on obj75, the same ValueDisplay whose Value
            /// Update_Reference_Temperature fills.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_reference_temperature(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj75 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj75, obj, null);
                    }
                    else
                    {
                        obj75TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Formats the reference's Temperature with DoubleFormatter and shows the result as the
            /// Value of obj75, or keeps it in obj75ValueDeferredValue.
            /// </summary>
            private void Update_Reference_Temperature(global::System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    if (obj75 != null)
                    {
                        // Unlike the length, the temperature is passed to DoubleFormatter with the
                        // parameter "1".
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Value(obj75, (global::System.String)LookupConverter("DoubleFormatter").Convert(obj, typeof(global::System.String), "1", null), null);
                    }
                    else
                    {
                        obj75ValueDeferredValue = (global::System.String)LookupConverter("DoubleFormatter").Convert(obj, typeof(global::System.String), "1", null);
                    }
                }
            }

            /// <summary>
            /// Sets the quantity label on the EnumValueControl obj78, with the deferred fallback
            /// while obj78 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_quantity(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj78 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj78, obj, null);
                    }
                    else
                    {
                        obj78TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the pulse label on the EnumValueControl obj79, with the deferred fallback while
            /// obj79 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_pulse(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj79 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj79, obj, null);
                    }
                    else
                    {
                        obj79TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the voltage label on the EnumValueControl obj80, with the deferred fallback
            /// while obj80 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_voltage(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj80 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj80, obj, null);
                    }
                    else
                    {
                        obj80TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the digitizer label on the EnumValueControl obj81, with the deferred fallback
            /// while obj81 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_digitizer(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj81 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj81, obj, null);
                    }
                    else
                    {
                        obj81TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the type label on the EnumValueControl obj85, with the deferred fallback while
            /// obj85 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_type(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj85 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj85, obj, null);
                    }
                    else
                    {
                        obj85TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// The velocity string is the title of two NumberValueControls, obj86 and obj94, and
            /// each one has its own null check and deferred field.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_velocity(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj86 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj86, obj, null);
                    }
                    else
                    {
                        obj86TitleDeferredValue = obj;
                    }
                    // This second target is handled apart from the first, so one element can be
                    // set directly while the other's value is deferred.
                    if (obj94 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj94, obj, null);
                    }
                    else
                    {
                        obj94TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the stress-factor label on the NumberValueControl obj87, with the deferred
            /// fallback while obj87 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_stress_factor(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj87 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj87, obj, null);
                    }
                    else
                    {
                        obj87TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the temperature-coefficient label on the NumberValueControl obj88, with the
            /// deferred fallback while obj88 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_temp_coef(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj88 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj88, obj, null);
                    }
                    else
                    {
                        obj88TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the zero-mode label on the EnumValueControl obj91, with the deferred fallback
            /// while obj91 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_zero_mode(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj91 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj91, obj, null);
                    }
                    else
                    {
                        obj91TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the zero label on the NumberValueControl obj92, with the deferred fallback
            /// while obj92 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_zero(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj92 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj92, obj, null);
                    }
                    else
                    {
                        obj92TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the physical-length label on the NumberValueControl obj93, with the deferred
            /// fallback while obj93 is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_physical_length(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj93 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj93, obj, null);
                    }
                    else
                    {
                        obj93TitleDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// obj101 sits in the confirmation area that Update_ConfirmCalibrationMode loads and
            /// unloads, so it may not exist and its text can go to obj101TextDeferredValue.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_description(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if(obj101 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj101, obj, null);
                    }
                    else
                    {
                        obj101TextDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the threshold-exceeded text on obj102. Like obj101, it falls back to a deferred
            /// field while the element is null.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_multimax_confirm_calibration_threshold_exceeded(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if(obj102 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj102, obj, null);
                    }
                    else
                    {
                        obj102TextDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// The field strings from here on are written straight to their targets, with no null
            /// check and no deferred field.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_delay(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj104, obj, null);
                }
            }

            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_range(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj105, obj, null);
                }
            }

            /// <summary>
            /// One string is the title of two different controls: the NumberValueControl obj106 and
            /// the ValueDisplay obj107.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_aprox_length(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj106, obj, null);
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Title(obj107, obj, null);

                }
            }

            /// <summary>
            /// Only the Title of obj108 is set here. Its ReadOnly flag comes from
            /// Update_Settings_Polarity.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_polarity(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {

                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_Title(obj108, obj, null);

                }
            }

            /// <summary>
            /// Handles a new Settings view model. Unlike Reference and viewModel, it updates no
            /// child listeners and accepts only bits 0 and 31.
            /// </summary>
            private void Update_Settings(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxSettingsViewModel obj, int phase)
            {
                if (obj != null && (phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    Update_Settings_Polarity(obj.Polarity, phase);
                }
            }

            /// <summary>
            /// The nullable polarity is boxed before conversion, so a missing value reaches
            /// HasContentToEnabledConverter as null.
            /// </summary>
            private void Update_Settings_Polarity(global::System.Int32? obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    // The converter's Boolean result goes into the ReadOnly property of obj108, so
                    // the setting decides whether the polarity field can be edited.
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_EnumValueControl_ReadOnly(obj108, (global::System.Boolean)LookupConverter("HasContentToEnabledConverter").Convert(obj, typeof(global::System.Boolean), null, null));
                }
            }

            /// <summary>
            /// Sets the gate label on the NumberValueControl obj109.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_gate(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj109, obj, null);
                }
            }

            /// <summary>
            /// Sets the threshold label on the NumberValueControl obj110.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_threshold(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj110, obj, null);
                }
            }

            /// <summary>
            /// Sets the gain label on the NumberValueControl obj111.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_gain(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_NumberValueControl_Title(obj111, obj, null);
                }
            }

            /// <summary>
            /// Sets the placeholder of the TextAreaValueControl obj112, not a title.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_note_placeholder(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_TextAreaValueControl_Placeholder(obj112, obj, null);
                }
            }

            /// <summary>
            /// obj113 gets its Title here and its Value from the autoset string below, so both
            /// strings end up on one ButtonDisplay.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_adjust_measurement(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ButtonDisplay_Title(obj113, obj, null);
                }
            }

            /// <summary>
            /// Sets the Value of obj113 from the autoset text, next to the adjust-measurement title
            /// set above.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_field_autoset(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ButtonDisplay_Value(obj113, obj, null);
                }
            }

            /// <summary>
            /// Splits the bolt constraints into their minimum and maximum pretension forces. A null
            /// constraints object changes nothing.
            /// </summary>
            private void Update_HardwareCollectionConstraints(global::BRALEREX.ElneRa.Http.Structure.BoltConstraintsDto obj, int phase)
            {
                if (obj != null && (phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    Update_HardwareCollectionConstraints_PretensionForceMinKn(obj.PretensionForceMinKn, phase);
                    Update_HardwareCollectionConstraints_PretensionForceMaxKn(obj.PretensionForceMaxKn, phase);
                }
            }

            /// <summary>
            /// Sets the minimum of the RangeGauge obj117 when a value is present, and sets the
            /// visibility of obj116 from whether the nullable has a value.
            /// </summary>
            private void Update_HardwareCollectionConstraints_PretensionForceMinKn(global::System.Nullable<global::System.Double> obj, int phase)
            {
                // Without a value the gauge minimum is left alone; the unwrap into a double
                // happens only after HasValue.
                if (obj.HasValue && (phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    Update_HardwareCollectionConstraints_PretensionForceMinKn_Value((global::System.Double)obj, phase);
                }
                // This block runs whether or not there is a value. Boxing an empty
                // Nullable<double> gives null, so a missing minimum reaches
                // ObjectNullToVisibilityConverter as null.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    if(obj116 != null)
                    {
                        // Only the minimum affects obj116; the maximum path below sets no
                        // visibility.
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj116, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("ObjectNullToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                    }
                    else
                    {
                        obj116VisibilityDeferredValue = (global::Microsoft.UI.Xaml.Visibility)LookupConverter("ObjectNullToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null);
                    }
                    
                }
            }

            /// <summary>
            /// Uppercases the pretension-force string with UpperCaseConverter and sets it as the
            /// Title of the RangeGauge obj117, or stores it in obj117TitleDeferredValue.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_pretension_force(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    if (obj117 != null)
                    {
                        // The converted string is what gets deferred, so the stored title is
                        // already in upper case.
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_RangeGauge_Title(obj117, (global::System.String)LookupConverter("UpperCaseConverter").Convert(obj, typeof(global::System.String), null, null), null);
                    }
                    else
                    {
                        obj117TitleDeferredValue = (global::System.String)LookupConverter("UpperCaseConverter").Convert(obj, typeof(global::System.String), null, null); 
                    }
                }
            }
 
            /// <summary>
            /// Handles a new hardware view model: it refreshes its listeners first, then, if it is
            /// non-null, updates the pretension-force gauge and the length display.
            /// </summary>
            private void Update_viewModel(global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel obj, int phase)
            {
                // As in Update_Reference, listeners are updated before the null check and so also
                // follow a null view model.
                bindingsTracking.UpdateChildListeners_viewModel(obj);
                // Fed by the view model, obj117 shows the current force, while the constraints
                // methods set its range.
                if (obj != null && (phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    Update_viewModel_CalculatedPretensionForce(obj.CalculatedPretensionForce, phase);
                    Update_viewModel_CalculatedLength(obj.CalculatedLength, phase);
                }
            }

            /// <summary>
            /// Sets the current value of the RangeGauge obj117, or keeps it in
            /// obj117ValueDeferredValue while obj117 is null.
            /// </summary>
            private void Update_viewModel_CalculatedPretensionForce(global::System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    if(obj117 != null)
                    {
                        // The RangeGauge Value, MinValue and MaxValue setters take the double with
                        // no third argument, unlike the Title and string setters.
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_RangeGauge_Value(obj117, obj);
                    }
                    else
                    {
                        obj117ValueDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Like the minimum path, it does nothing for an empty nullable, so the gauge keeps its
            /// earlier maximum.
            /// </summary>
            private void Update_HardwareCollectionConstraints_PretensionForceMaxKn(global::System.Nullable<global::System.Double> obj, int phase)
            {
                if (obj.HasValue && (phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    Update_HardwareCollectionConstraints_PretensionForceMaxKn_Value((global::System.Double)obj, phase);
                }
            }

            /// <summary>
            /// Puts the unwrapped maximum into MaxValue of obj117, or into
            /// obj117MaxValueDeferredValue while the gauge is null.
            /// </summary>
            private void Update_HardwareCollectionConstraints_PretensionForceMaxKn_Value(global::System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    if(obj117 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_RangeGauge_MaxValue(obj117, obj);
                    }
                    else
                    {
                        obj117MaxValueDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Puts the unwrapped minimum into MinValue of obj117, or into
            /// obj117MinValueDeferredValue while the gauge is null.
            /// </summary>
            private void Update_HardwareCollectionConstraints_PretensionForceMinKn_Value(global::System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    if(obj117 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_RangeGauge_MinValue(obj117, obj);
                    }
                    else
                    {
                        obj117MinValueDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// The reference's History list drives both the visibility of obj118 and the history
            /// shown by the compare control obj123.
            /// </summary>
            private void Update_Reference_History(global::System.Collections.Generic.List<global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxReferenceViewModel> obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // ListToVisibilityConverter is given the parameter "1" along with the list,
                    // and the result sets the visibility of obj118.
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj118, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("ListToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "1", null));

                    // The same list object is passed on to obj123, or kept in
                    // obj123ReferenceHistoryDeferredValue until obj123 exists.
                    if (obj123 != null)
                    {
                        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_MeasurementsCompareModeControl_ReferenceHistory(obj123, obj, null);
                    }
                    else
                    {
                        obj123ReferenceHistoryDeferredValue = obj;
                    }
                }
            }

            /// <summary>
            /// Sets the text of obj119 from the compare-with-other string.
            /// </summary>
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_measurement_compare_with_other(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj119, obj, null);
                }
            }
            /// <summary>
            /// The incoming length is not used here; only phase is passed on, so the method called
            /// below recomputes its binding without this argument.
            /// </summary>
            private void Update_viewModel_CalculatedLength(global::System.Double obj, int phase)
            {
                // This call has no phase test of its own, so any phase that reaches
                // Update_viewModel_CalculatedLength is handed straight through.
                Update_BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378(phase);
            }
        }
    }
}

#pragma warning restore CS0067

#pragma warning restore 169

#pragma warning restore 219

#pragma warning restore 8019

#pragma warning restore 1591

#pragma warning restore CS9113 // Parameter is unread.
#pragma warning restore CS9107 // Parameter is captured into the state of the enclosing type and its value is also passed to the base constructor. The value might be captured by the base class as well.
