/*
 * Keeps the bindings of MultiMaxControl in step with three kinds of change source: twenty-two
 * dependency properties on the control itself, the PropertyChanged event of a
 * MultiMaxHardwareViewModel, and the HasAnyChildren property of several
 * MultiMaxAdvancedViewControl instances. Each UpdateChildListeners_ method first detaches from the
 * source it tracked before, using a stored callback token or a cached reference, and then attaches
 * to the new source, so switching sources does not leave the old subscription live. Each change
 * handler resolves the bindings object through TryGetBindingObject, passes the fresh value to an
 * Update_ method with DATA_CHANGED, and ends with CompleteUpdate. The shared state is the
 * bindings' dataRoot plus this tracker's cache_ and tokenDPC_ fields, and each must stay paired
 * with the registration it describes.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Interop;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Windows.UI.Text;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Hardware.ViewModels;

#pragma warning disable 169


#pragma warning disable 219


#pragma warning disable 414


#pragma warning disable 649


#pragma warning disable 1591


#pragma warning disable 8305


#pragma warning disable 8600


#pragma warning disable 8601


#pragma warning disable 8602


#pragma warning disable 8603


#pragma warning disable 8604


#pragma warning disable 8605


#pragma warning disable 8607


#pragma warning disable 8618


#pragma warning disable 8619


#pragma warning disable 8620


#pragma warning disable 8631


#pragma warning disable 8632


#pragma warning disable 8633


#pragma warning disable 8641



namespace BRALEREX.ElneRa.Hardware.Controls
{
    public sealed partial class MultiMaxControl : global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        /// <summary>
        /// MultiMaxControl_obj1_Bindings
        /// </summary>
        private partial class MultiMaxControl_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, MultiMaxControl.IMultiMaxControl_Bindings
        {
            private partial class MultiMaxControl_obj1_BindingsTracking
            {
                /// <summary>
                /// Moves the twenty-two property-changed callbacks from the current data root to
                /// obj. Unlike the other UpdateChildListeners_ methods in this tracker, there is no
                /// identity check. Passing the same control again therefore removes every callback,
                /// registers fresh ones, and replaces every stored token.
                /// </summary>
                public void UpdateChildListeners_(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl obj)
                {
                    // When this returns null, the whole method is skipped: the old callbacks are
                    // not removed and no new ones are added.
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        // Each token is only meaningful to the object that issued it, so removal
                        // has to run against the old dataRoot before that field is overwritten
                        // below. If the order were reversed, the old callbacks would stay live
                        // with no token left to remove them.
                        if (bindings.dataRoot != null)
                        {
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.CompareModeProperty, (long)tokenDPC_CompareMode);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.OverlayContentOpenProperty, (long)tokenDPC_OverlayContentOpen);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.CurrentBoltDialogOpenProperty, (long)tokenDPC_CurrentBoltDialogOpen);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.LowQualityDialogOpenProperty, (long)tokenDPC_LowQualityDialogOpen);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.LowQualityCaptureCanContinueProperty, (long)tokenDPC_LowQualityCaptureCanContinue);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureReadingCountForAutomationProperty, (long)tokenDPC_TemperatureReadingCountForAutomation);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.LowQualityNoteMissingProperty, (long)tokenDPC_LowQualityNoteMissing);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.CurrentBoltProperty, (long)tokenDPC_CurrentBolt);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ShowCurrentBoltTileProperty, (long)tokenDPC_ShowCurrentBoltTile);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityControlEnabledProperty, (long)tokenDPC_QualityControlEnabled);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityContentOpenProperty, (long)tokenDPC_QualityContentOpen);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityScoreImageProperty, (long)tokenDPC_QualityScoreImage);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityScoreThemeProperty, (long)tokenDPC_QualityScoreTheme);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureTileTitleProperty, (long)tokenDPC_TemperatureTileTitle);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureContentOpenProperty, (long)tokenDPC_TemperatureContentOpen);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureTileImageProperty, (long)tokenDPC_TemperatureTileImage);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureTileThemeProperty, (long)tokenDPC_TemperatureTileTheme);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureContentLoadedProperty, (long)tokenDPC_TemperatureContentLoaded);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ModeProperty, (long)tokenDPC_Mode);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ConfirmCalibrationModeProperty, (long)tokenDPC_ConfirmCalibrationMode);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ReferenceProperty, (long)tokenDPC_Reference);
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.HardwareCollectionConstraintsProperty, (long)tokenDPC_HardwareCollectionConstraints);
                        }
                        // With a null obj the method ends after removal. The callbacks are gone,
                        // but dataRoot still points at the previous control, because it is only
                        // assigned inside this branch.
                        if (obj != null)
                        {
                            // dataRoot is assigned before any registration, so the next call to
                            // this method finds this control and can unregister from it.
                            bindings.dataRoot = obj;
                            // Each RegisterPropertyChangedCallback returns a token, which is kept
                            // in its own tokenDPC_ field. The unregister block above reads exactly
                            // these fields, one per property, so adding a property here also needs
                            // a matching field and a matching unregister line.
                            tokenDPC_CompareMode = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.CompareModeProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_CompareMode));
                            // The order of registrations does not matter to the logic. Each token
                            // is only read back by its own unregister line, not by position.
                            tokenDPC_OverlayContentOpen = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.OverlayContentOpenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_OverlayContentOpen));
                            tokenDPC_CurrentBoltDialogOpen = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.CurrentBoltDialogOpenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_CurrentBoltDialogOpen));
                            tokenDPC_LowQualityDialogOpen = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.LowQualityDialogOpenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_LowQualityDialogOpen));
                            tokenDPC_LowQualityCaptureCanContinue = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.LowQualityCaptureCanContinueProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_LowQualityCaptureCanContinue));
                            tokenDPC_TemperatureReadingCountForAutomation = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureReadingCountForAutomationProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_TemperatureReadingCountForAutomation));
                            tokenDPC_LowQualityNoteMissing = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.LowQualityNoteMissingProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_LowQualityNoteMissing));
                            tokenDPC_CurrentBolt = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.CurrentBoltProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_CurrentBolt));
                            tokenDPC_ShowCurrentBoltTile = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ShowCurrentBoltTileProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_ShowCurrentBoltTile));
                            tokenDPC_QualityControlEnabled = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityControlEnabledProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_QualityControlEnabled));
                            tokenDPC_QualityContentOpen = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityContentOpenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_QualityContentOpen));
                            tokenDPC_QualityScoreImage = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityScoreImageProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_QualityScoreImage));
                            tokenDPC_QualityScoreTheme = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.QualityScoreThemeProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_QualityScoreTheme));
                            tokenDPC_TemperatureTileTitle = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureTileTitleProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_TemperatureTileTitle));
                            tokenDPC_TemperatureContentOpen = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureContentOpenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_TemperatureContentOpen));
                            tokenDPC_TemperatureTileImage = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureTileImageProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_TemperatureTileImage));
                            tokenDPC_TemperatureTileTheme = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureTileThemeProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_TemperatureTileTheme));
                            tokenDPC_TemperatureContentLoaded = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.TemperatureContentLoadedProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_TemperatureContentLoaded));
                            // Example: once this line has run, a later change of obj.Mode invokes
                            // DependencyPropertyChanged_Mode, and the token that removes it sits
                            // in tokenDPC_Mode.
                            tokenDPC_Mode = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ModeProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_Mode));
                            tokenDPC_ConfirmCalibrationMode = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ConfirmCalibrationModeProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_ConfirmCalibrationMode));
                            tokenDPC_Reference = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.ReferenceProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_Reference));
                            // After this line all twenty-two tokens belong to obj, and the next
                            // call to this method will unregister them from obj through dataRoot.
                            tokenDPC_HardwareCollectionConstraints = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.HardwareCollectionConstraintsProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_HardwareCollectionConstraints));
                        }
                    }
                }
                /// <summary>
                /// Handler attached to the view model's PropertyChanged event by
                /// UpdateChildListeners_ViewModel. It maps the reported property name to one
                /// Update_ViewModel_ call, or to all ten calls when no name is given. Whenever a
                /// bindings object exists, it finishes with CompleteUpdate.
                /// </summary>
                public void PropertyChanged_ViewModel(global::System.Object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    // A null result means there is no bindings object to update. The event is then
                    // ignored entirely, including the CompleteUpdate call.
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        // Only the name travels with the event. Every value below is read back
                        // from the sender at the moment the handler runs.
                        string propName = e.PropertyName;
                        // A sender of any other type yields null here. That skips every Update_
                        // call but still reaches CompleteUpdate.
                        global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel obj =
                 sender as global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel;
                        // A null or empty PropertyName follows the INotifyPropertyChanged
                        // convention that any property may have changed, so all ten tracked values
                        // are read again.
                        if (string.IsNullOrEmpty(propName))
                        {
                            if (obj != null)
                            {
                                // The ten calls re-read each property from obj. For example, one
                                // event with PropertyName "" raised after Range and Delay both
                                // changed refreshes those two values, and also the eight that did
                                // not change.
                                bindings.Update_ViewModel_ApproxLen(obj.ApproxLen, DATA_CHANGED);
                                bindings.Update_ViewModel_CalculatedLength(obj.CalculatedLength, DATA_CHANGED);
                                bindings.Update_ViewModel_Delay(obj.Delay, DATA_CHANGED);
                                bindings.Update_ViewModel_Gate1(obj.Gate1, DATA_CHANGED);
                                bindings.Update_ViewModel_OverlayStart(obj.OverlayStart, DATA_CHANGED);
                                bindings.Update_ViewModel_OverlayThreshold(obj.OverlayThreshold, DATA_CHANGED);
                                bindings.Update_ViewModel_Polarity(obj.Polarity, DATA_CHANGED);
                                bindings.Update_ViewModel_Range(obj.Range, DATA_CHANGED);
                                bindings.Update_ViewModel_RawGraphData(obj.RawGraphData, DATA_CHANGED);
                                bindings.Update_ViewModel_Thresh1(obj.Thresh1, DATA_CHANGED);
                            }
                        }
                        else
                        {
                            // The switch matches names by exact, case-sensitive comparison. A name
                            // such as "range", or any property outside these ten cases, matches
                            // nothing, so only CompleteUpdate runs.
                            switch (propName)
                            {
                                // Each case refreshes only its own property, so an event naming
                                // ApproxLen leaves the other nine bound values untouched.
                                case "ApproxLen":
                                    {
                                        // The null test repeats in every case because the cast
                                        // above may have failed for a sender of another type.
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_ApproxLen(obj.ApproxLen, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                // This case feeds the bindings from CalculatedLength. That is a
                                // separate property from ApproxLen and has its own update method.
                                case "CalculatedLength":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_CalculatedLength(obj.CalculatedLength, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Delay":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_Delay(obj.Delay, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Gate1":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_Gate1(obj.Gate1, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "OverlayStart":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_OverlayStart(obj.OverlayStart, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "OverlayThreshold":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_OverlayThreshold(obj.OverlayThreshold, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Polarity":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_Polarity(obj.Polarity, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Range":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_Range(obj.Range, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                // RawGraphData is passed as whatever reference the view model
                                // returns at this moment. The handler does not compare it with the
                                // previous value, so every named event triggers an update.
                                case "RawGraphData":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_RawGraphData(obj.RawGraphData, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                // Thresh1 is the last tracked name. A property added to the view
                                // model is ignored here until it gets its own case and its own
                                // line in the empty-name block above.
                                case "Thresh1":
                                    {
                                        if (obj != null)
                                        {
                                            bindings.Update_ViewModel_Thresh1(obj.Thresh1, DATA_CHANGED);
                                        }
                                    }
                                    break;
                            }
                        }
                        // Runs after every branch, even when no case matched or obj was null. This
                        // gives the bindings the chance to finish the update begun by the Update_
                        // calls.
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                /// <summary>
                /// Moves the PropertyChanged subscription from the cached view model to obj.
                /// Because of the inequality check, a repeated call with the same instance does
                /// nothing, so the handler is never attached twice to one view model.
                /// </summary>
                public void UpdateChildListeners_ViewModel(global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel obj)
                {
                    if (obj != cache_ViewModel)
                    {
                        // The handler is detached first so the old view model no longer reaches
                        // PropertyChanged_ViewModel. Otherwise its later events would still update
                        // these bindings.
                        if (cache_ViewModel != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_ViewModel).PropertyChanged -= PropertyChanged_ViewModel;
                            // Clearing the cache before the attach step means a null obj leaves
                            // the tracker holding no view model and no subscription.
                            cache_ViewModel = null;
                        }
                        if (obj != null)
                        {
                            // The cache is set before subscribing, so the next call compares
                            // against this same instance and detaches from it.
                            cache_ViewModel = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_ViewModel;
                        }
                    }
                }
                /// <summary>
                /// Callback registered on the measurement advanced view's HasAnyChildrenProperty.
                /// The prop argument is not read, because the handler itself already fixes which
                /// view and property changed.
                /// </summary>
                public void DependencyPropertyChanged_MeasurementAdvancedView_HasAnyChildren(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    // A null bindings object makes the callback do nothing, CompleteUpdate
                    // included.
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        // Only a MultiMaxAdvancedViewControl sender carries HasAnyChildren, so any
                        // other sender gives null here.
                        global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj =
                      sender as global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl;
                        // This handler has no fallback branch, unlike the handlers for the other
                        // advanced views below. A sender of another type updates nothing, and only
                        // CompleteUpdate runs.
                        if (obj != null)
                        {
                            bindings.Update_MeasurementAdvancedView_HasAnyChildren(obj.HasAnyChildren, DATA_CHANGED);
                        }
                        // Called whether or not an update was made, following the same pattern as
                        // every handler in this tracker.
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                /// <summary>
                /// Moves the HasAnyChildren callback from the cached measurement view to obj.
                /// Nothing happens when obj is already the cached instance, so this tracker keeps
                /// at most one callback on the view.
                /// </summary>
                public void UpdateChildListeners_MeasurementAdvancedView(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj)
                {
                    if (obj != cache_MeasurementAdvancedView)
                    {
                        // The stored token identifies this tracker's callback among any others on
                        // the same property, so only this callback is removed.
                        if (cache_MeasurementAdvancedView != null)
                        {
                            ((global::Microsoft.UI.Xaml.DependencyObject)cache_MeasurementAdvancedView).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, (long)tokenDPC_MeasurementAdvancedView_HasAnyChildren);
                            // The cache is cleared before the null check below, so a null obj
                            // leaves no cached view and no registered callback.
                            cache_MeasurementAdvancedView = null;
                        }
                        if (obj != null)
                        {
                            // The view is cached before registering, so the next call unregisters
                            // against this same object using the token stored on the next line.
                            cache_MeasurementAdvancedView = obj;
                            // Each advanced view has its own token field even though all of them
                            // share HasAnyChildrenProperty. A single shared field would let one
                            // view's registration overwrite a token still needed to remove another
                            // view's callback.
                            tokenDPC_MeasurementAdvancedView_HasAnyChildren = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_MeasurementAdvancedView_HasAnyChildren));
                        }
                    }
                }
                /// <summary>
                /// Callback for the temperature advanced view's HasAnyChildren. When the sender is
                /// not a MultiMaxAdvancedViewControl, it calls
                /// UpdateFallback_TemperatureAdvancedView_HasAnyChildren instead of the normal
                /// update.
                /// </summary>
                public void DependencyPropertyChanged_TemperatureAdvancedView_HasAnyChildren(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    // As in the other handlers, a missing bindings object ends the call before any
                    // update or completion.
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj =
                      sender as global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl;
                        if (obj != null)
                        {
                            // HasAnyChildren is read from the sender at call time rather than from
                            // a cached value, so the update sees the current state.
                            bindings.Update_TemperatureAdvancedView_HasAnyChildren(obj.HasAnyChildren, DATA_CHANGED);
                        }
                        else
                        {
                            // Runs only when the cast above fails, and it hands the bindings the
                            // fallback path in place of a real value.
                            bindings.UpdateFallback_TemperatureAdvancedView_HasAnyChildren(DATA_CHANGED);
                        }
                        // Completion follows either branch, so a fallback update is finished the
                        // same way as a normal one.
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                /// <summary>
                /// Uses the same detach-then-attach steps as the measurement view, keyed on
                /// cache_TemperatureAdvancedView and
                /// tokenDPC_TemperatureAdvancedView_HasAnyChildren. The same instance passed twice
                /// is a no-op.
                /// </summary>
                public void UpdateChildListeners_TemperatureAdvancedView(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj)
                {
                    if (obj != cache_TemperatureAdvancedView)
                    {
                        // Unregistering needs the old view and its token together, so this must
                        // run before the cache is replaced.
                        if (cache_TemperatureAdvancedView != null)
                        {
                            ((global::Microsoft.UI.Xaml.DependencyObject)cache_TemperatureAdvancedView).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, (long)tokenDPC_TemperatureAdvancedView_HasAnyChildren);
                            // After this line a null obj leaves the temperature view untracked.
                            cache_TemperatureAdvancedView = null;
                        }
                        if (obj != null)
                        {
                            cache_TemperatureAdvancedView = obj;
                            // The token is kept so the next switch of temperature view can remove
                            // exactly this callback.
                            tokenDPC_TemperatureAdvancedView_HasAnyChildren = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_TemperatureAdvancedView_HasAnyChildren));
                        }
                    }
                }
                /// <summary>
                /// Callback for the calibrate advanced view's HasAnyChildren. It takes the normal
                /// update for a MultiMaxAdvancedViewControl sender and the fallback update
                /// otherwise, then completes.
                /// </summary>
                public void DependencyPropertyChanged_CalibrateAdvancedView_HasAnyChildren(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj =
                      sender as global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl;
                        if (obj != null)
                        {
                            bindings.Update_CalibrateAdvancedView_HasAnyChildren(obj.HasAnyChildren, DATA_CHANGED);
                        }
                        else
                        {
                            // The fallback runs only when the sender fails the cast.
                            bindings.UpdateFallback_CalibrateAdvancedView_HasAnyChildren(DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                /// <summary>
                /// Tracks the calibrate view with its own cache and token fields. A repeated call
                /// with the same view changes nothing, and a null obj only removes the old
                /// callback.
                /// </summary>
                public void UpdateChildListeners_CalibrateAdvancedView(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj)
                {
                    if (obj != cache_CalibrateAdvancedView)
                    {
                        if (cache_CalibrateAdvancedView != null)
                        {
                            ((global::Microsoft.UI.Xaml.DependencyObject)cache_CalibrateAdvancedView).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, (long)tokenDPC_CalibrateAdvancedView_HasAnyChildren);
                            // Cleared before registering, so a null obj ends with no calibrate
                            // view cached.
                            cache_CalibrateAdvancedView = null;
                        }
                        if (obj != null)
                        {
                            cache_CalibrateAdvancedView = obj;
                            // The token stored here is the one the unregister call above reads on
                            // the next switch.
                            tokenDPC_CalibrateAdvancedView_HasAnyChildren = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_CalibrateAdvancedView_HasAnyChildren));
                        }
                    }
                }
                /// <summary>
                /// Callback for the material advanced view's HasAnyChildren. It updates from the
                /// sender when the cast succeeds, takes the fallback otherwise, and always
                /// completes while bindings exist.
                /// </summary>
                public void DependencyPropertyChanged_MaterialAdvancedView_HasAnyChildren(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj =
                      sender as global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl;
                        if (obj != null)
                        {
                            bindings.Update_MaterialAdvancedView_HasAnyChildren(obj.HasAnyChildren, DATA_CHANGED);
                        }
                        else
                        {
                            // Reached only for a sender that is not a MultiMaxAdvancedViewControl.
                            bindings.UpdateFallback_MaterialAdvancedView_HasAnyChildren(DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                /// <summary>
                /// Moves the material view's HasAnyChildren callback to obj, with the same identity
                /// check and the same unregister-before-register order as the other views.
                /// </summary>
                public void UpdateChildListeners_MaterialAdvancedView(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj)
                {
                    if (obj != cache_MaterialAdvancedView)
                    {
                        if (cache_MaterialAdvancedView != null)
                        {
                            ((global::Microsoft.UI.Xaml.DependencyObject)cache_MaterialAdvancedView).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, (long)tokenDPC_MaterialAdvancedView_HasAnyChildren);
                            // Dropping the reference here means a null obj leaves this tracker
                            // holding nothing for the material view.
                            cache_MaterialAdvancedView = null;
                        }
                        if (obj != null)
                        {
                            cache_MaterialAdvancedView = obj;
                            // Stored separately from the other views' tokens so that each view can
                            // be swapped on its own.
                            tokenDPC_MaterialAdvancedView_HasAnyChildren = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_MaterialAdvancedView_HasAnyChildren));
                        }
                    }
                }
                /// <summary>
                /// Callback for the geometry advanced view's HasAnyChildren. It follows the same
                /// cast, update or fallback, then complete sequence as the other views with a
                /// fallback.
                /// </summary>
                public void DependencyPropertyChanged_GeometryAdvancedView_HasAnyChildren(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj =
                      sender as global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl;
                        if (obj != null)
                        {
                            bindings.Update_GeometryAdvancedView_HasAnyChildren(obj.HasAnyChildren, DATA_CHANGED);
                        }
                        else
                        {
                            // Reached only when the sender fails the cast.
                            bindings.UpdateFallback_GeometryAdvancedView_HasAnyChildren(DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                /// <summary>
                /// Tracks the geometry view. Passing the cached instance again does nothing, and
                /// any other value first removes the old callback through its token.
                /// </summary>
                public void UpdateChildListeners_GeometryAdvancedView(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj)
                {
                    if (obj != cache_GeometryAdvancedView)
                    {
                        if (cache_GeometryAdvancedView != null)
                        {
                            ((global::Microsoft.UI.Xaml.DependencyObject)cache_GeometryAdvancedView).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, (long)tokenDPC_GeometryAdvancedView_HasAnyChildren);
                            // The cache is cleared before the null check, so the tracker never
                            // keeps a view whose callback has already been removed.
                            cache_GeometryAdvancedView = null;
                        }
                        if (obj != null)
                        {
                            cache_GeometryAdvancedView = obj;
                            // This token pairs with cache_GeometryAdvancedView and is only read by
                            // the unregister call above.
                            tokenDPC_GeometryAdvancedView_HasAnyChildren = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl.HasAnyChildrenProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_GeometryAdvancedView_HasAnyChildren));
                        }
                    }
                }
                /// <summary>
                /// Callback for the about advanced view's HasAnyChildren, registered with
                /// DependencyPropertyChangedCallback like the others, so its sender is a
                /// DependencyObject that is cast before use.
                /// </summary>
                public void DependencyPropertyChanged_AboutAdvancedView_HasAnyChildren(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MultiMaxControl.MultiMaxControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl obj =
                      sender as global::BRALEREX.ElneRa.Components.Controls.MultiMaxAdvancedViewControl;
                        if (obj != null)
                        {
                            bindings.Update_AboutAdvancedView_HasAnyChildren(obj.HasAnyChildren, DATA_CHANGED);
                        }
                        else
                        {
                            // Used only when the sender is not a MultiMaxAdvancedViewControl,
                            // matching the other fallback handlers.
                            bindings.UpdateFallback_AboutAdvancedView_HasAnyChildren(DATA_CHANGED);
                        }
                        // Finishes the update for either branch, as every handler in this tracker
                        // does.
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
            }
        }
    }
}
