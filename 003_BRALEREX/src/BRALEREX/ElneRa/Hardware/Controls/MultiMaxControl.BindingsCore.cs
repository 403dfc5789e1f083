/*
 * Keeps the bindings of a MultiMaxControl in step with its view model and with elements that can
 * be loaded and unloaded on demand. SetDataRoot fixes the control that the bindings read from.
 * Initialize or Update then pushes every binding once, and StopTracking releases change listeners
 * so that the next Initialize pushes them again. When an on-demand element is unloaded,
 * DisconnectUnloadedObject stores its bound property values, drops its references down through the
 * ids listed under it, and queues refreshes. CompleteUpdate later drains those queues together
 * with pending function bindings, and UpdateUnloadedElement loads or unloads each queued element
 * according to its stored load flag.
 */
using System;
using LiveChartsCore;
using LiveChartsCore.Kernel;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.WinUI;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Shared.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation.Collections;

namespace BRALEREX.ElneRa.Hardware.Controls
{
    public sealed partial class MultiMaxControl : global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
    private partial class MultiMaxControl_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IMultiMaxControl_Bindings
    {
          /// <summary>
          /// There are no nested connectors to hand out. returnValue stays null for every
          /// connectionId and target, so callers always receive null.
          /// </summary>
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2606")]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
          {
            global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;

            return returnValue;
          }

          // Initialize Bindings. Update all of the bindings.
          public void Initialize()
          {
            // Prevents every binding from being pushed twice. Activated and Loading both come
            // through here, and once Update sets initialized, only StopTracking clears it.
            // Example: Loading then Activated runs Update once; Loading, StopTracking, Activated
            // runs it twice.
            if (!initialized)
            {
              Update();
            }
            
          }

          public void Update()
          {
             // Walks the bindings starting from dataRoot, the control set by SetDataRoot.
             // NOT_PHASED is also the phase that the refreshes queued in DisconnectUnloadedObject
             // pass.
             this.Update_(this.dataRoot, NOT_PHASED);
            
            // The flag is set only after Update_ returns. An exception inside the walk therefore
            // leaves initialized false, and the next Initialize tries the full update again.
            initialized = true;
          }

          public void StopTracking()
          {
            // Listeners are dropped so that change notifications from the current sources no
            // longer reach these bindings once tracking stops.
            bindingsTracking.ReleaseAllListeners();
            // Clearing the flag makes the next Initialize, whether from Loading or Activated, run
            // a full Update and so set up tracking again.
            initialized = false;
          }

          /// <summary>
          /// Receives the connection id of an element that is being unloaded. Each case copies the
          /// element's current bound property values into its DeferredValue fields and then clears
          /// the element reference, so those values outlive the reference. Container cases then
          /// call this method again for each id they list, so one call clears a whole branch. A
          /// case whose reference is already null still makes those calls. Ids with no case throw
          /// ArgumentException.
          /// </summary>
          public void DisconnectUnloadedObject(int connectionId)
          {
            switch(connectionId)
            {
            case 5:
                {
                    // The null check makes a second disconnect of the same id harmless: nothing is
                    // written over the values captured the first time.
                    if(obj5 != null)
                    {
                        // CancelText is the only value kept for this element.
                        this.obj5CancelTextDeferredValue = obj5.CancelText;
                        this.obj5 = null;
                    }

                    // Continues with id 19, so a single call for 5 also clears obj19 and keeps its
                    // Bolt value.
                    this.DisconnectUnloadedObject(19);
                }
                break;
            case 6:
                {
                    // Three values are kept here: CancelText, OkEnabled and OkText.
                    if(obj6 != null)
                    {
                        this.obj6CancelTextDeferredValue = obj6.CancelText;
                        this.obj6OkEnabledDeferredValue = obj6.OkEnabled;
                        this.obj6OkTextDeferredValue = obj6.OkText;
                        this.obj6 = null;
                    }

                    // Ids 15 to 18 sit under this element. Each call below clears one of them and
                    // records its values, in the order listed.
                    this.DisconnectUnloadedObject(15);
                    this.DisconnectUnloadedObject(16);
                    this.DisconnectUnloadedObject(17);
                    this.DisconnectUnloadedObject(18);
                }
                break;
            case 15:
                {
                    if(obj15 != null)
                    {
                        // Only Text is kept for this element, and it lists no further ids to
                        // follow.
                        this.obj15TextDeferredValue = obj15.Text;
                        this.obj15 = null;
                    }
                }
                break;
            case 16:
                {
                    if(obj16 != null)
                    {
                        this.obj16TextDeferredValue = obj16.Text;
                        this.obj16 = null;
                    }
                }
                break;
            case 17:
                {
                    if(obj17 != null)
                    {
                        // Both values must be read before the reference is cleared, because obj17
                        // is the only way this code reaches them.
                        this.obj17PlaceholderDeferredValue = obj17.Placeholder;
                        this.obj17TitleDeferredValue = obj17.Title;
                        this.obj17 = null;
                    }
                }
                break;
            case 18:
                {
                    // Id 18 is both listed under id 6 and has its own load flag in
                    // UpdateUnloadedElement. It can therefore be cleared here either directly or
                    // as part of id 6.
                    if(obj18 != null)
                    {
                        this.obj18TextDeferredValue = obj18.Text;
                        this.obj18 = null;
                    }
                }
                break;
            case 19:
                {
                    if(obj19 != null)
                    {
                        this.obj19BoltDeferredValue = obj19.Bolt;
                        this.obj19 = null;
                    }
                }
                break;
            case 20:
                {
                    // No recursive call in this method reaches id 20, so only a direct call with
                    // 20 clears it.
                    if(obj20 != null)
                    {
                        this.obj20BoltDeferredValue = obj20.Bolt;
                        this.obj20 = null;
                    }
                }
                break;
            case 21:
                {
                    if(obj21 != null)
                    {
                        // Four values are kept for this element: Highlight, Image, Title and
                        // Theme.
                        this.obj21HighlightDeferredValue = obj21.Highlight;
                        this.obj21ImageDeferredValue = obj21.Image;
                        this.obj21TitleDeferredValue = obj21.Title;
                        this.obj21ThemeDeferredValue = obj21.Theme;
                        this.obj21 = null;
                    }
                }
                break;
            case 23:
                {
                    if(obj23 != null)
                    {
                        this.obj23VisibilityDeferredValue = obj23.Visibility;
                        this.obj23 = null;
                    }

                    // Ids 28 and 29 are cleared along with this element.
                    this.DisconnectUnloadedObject(28);
                    this.DisconnectUnloadedObject(29);
                }
                break;
            case 24:
                {
                    if(obj24 != null)
                    {
                        this.obj24VisibilityDeferredValue = obj24.Visibility;
                        this.obj24 = null;
                    }

                    // Ids 25 and 27 are handled here. Id 26 has no case, so passing it would
                    // throw.
                    this.DisconnectUnloadedObject(25);
                    this.DisconnectUnloadedObject(27);
                }
                break;
            case 25:
                {
                    if(obj25 != null)
                    {
                        // Both axis display names and both axis tooltip names are kept, along with
                        // Title.
                        this.obj25XDisplayNameDeferredValue = obj25.XDisplayName;
                        this.obj25XToolTipDisplayNameDeferredValue = obj25.XToolTipDisplayName;
                        this.obj25YDisplayNameDeferredValue = obj25.YDisplayName;
                        this.obj25YToolTipDisplayNameDeferredValue = obj25.YToolTipDisplayName;
                        this.obj25TitleDeferredValue = obj25.Title;
                        this.obj25 = null;
                    }
                }
                break;
            case 27:
                {
                    if(obj27 != null)
                    {
                        this.obj27TitleDeferredValue = obj27.Title;
                        this.obj27 = null;
                    }
                }
                break;
            case 28:
                {
                    if(obj28 != null)
                    {
                        // This element carries the most bound values in the method, thirteen in
                        // all, from ApproxLength to Threshold. Each one is read while the
                        // reference is still set.
                        this.obj28ApproxLengthDeferredValue = obj28.ApproxLength;
                        this.obj28CalculatedLengthDeferredValue = obj28.CalculatedLength;
                        this.obj28CanAdjustRangesAndWeightsDeferredValue = obj28.CanAdjustRangesAndWeights;
                        this.obj28DelayMmDeferredValue = obj28.DelayMm;
                        this.obj28GateMmDeferredValue = obj28.GateMm;
                        this.obj28ModeDeferredValue = obj28.Mode;
                        this.obj28OverlayStartDeferredValue = obj28.OverlayStart;
                        this.obj28OverlayThresholdDeferredValue = obj28.OverlayThreshold;
                        this.obj28PolarityDeferredValue = obj28.Polarity;
                        this.obj28QualityControlEnabledDeferredValue = obj28.QualityControlEnabled;
                        this.obj28RangeMmDeferredValue = obj28.RangeMm;
                        this.obj28RawGraphDataDeferredValue = obj28.RawGraphData;
                        this.obj28ThresholdDeferredValue = obj28.Threshold;
                        this.obj28 = null;
                    }
                }
                break;
            case 29:
                {
                    if(obj29 != null)
                    {
                        this.obj29TitleDeferredValue = obj29.Title;
                        this.obj29 = null;
                    }
                }
                break;
            case 59:
                {
                    // This element keeps no values of its own; only its reference is cleared
                    // before ids 95 and 96 follow. Ids 60 to 63, 100 and 115 follow the same
                    // pattern with their own child ids.
                    if(obj59 != null)
                    {
                        this.obj59 = null;
                    }

                    this.DisconnectUnloadedObject(95);
                    this.DisconnectUnloadedObject(96);
                }
                break;
            case 60:
                {
                    if(obj60 != null)
                    {
                        this.obj60 = null;
                    }

                    this.DisconnectUnloadedObject(89);
                    this.DisconnectUnloadedObject(90);
                }
                break;
            case 61:
                {
                    if(obj61 != null)
                    {
                        this.obj61 = null;
                    }

                    this.DisconnectUnloadedObject(82);
                    this.DisconnectUnloadedObject(83);
                }
                break;
            case 62:
                {
                    if(obj62 != null)
                    {
                        this.obj62 = null;
                    }

                    this.DisconnectUnloadedObject(76);
                    this.DisconnectUnloadedObject(77);
                }
                break;
            case 63:
                {
                    if(obj63 != null)
                    {
                        this.obj63 = null;
                    }

                    // Children 64 and 65 are cleared here; 65 in turn fans out to ten more ids.
                    this.DisconnectUnloadedObject(64);
                    this.DisconnectUnloadedObject(65);
                }
                break;
            case 64:
                {
                    if(obj64 != null)
                    {
                        this.obj64TitleDeferredValue = obj64.Title;
                        this.obj64 = null;
                    }
                }
                break;
            case 65:
                {
                    if(obj65 != null)
                    {
                        // Mode is the only value kept. After the children are cleared, the refresh
                        // below is queued.
                        this.obj65ModeDeferredValue = obj65.Mode;
                        this.obj65 = null;
                    }

                    this.DisconnectUnloadedObject(66);
                    this.DisconnectUnloadedObject(67);
                    this.DisconnectUnloadedObject(68);
                    this.DisconnectUnloadedObject(69);
                    this.DisconnectUnloadedObject(70);
                    this.DisconnectUnloadedObject(71);
                    this.DisconnectUnloadedObject(72);
                    this.DisconnectUnloadedObject(73);
                    this.DisconnectUnloadedObject(74);
                    this.DisconnectUnloadedObject(75);
                    // The AboutAdvancedView refresh is queued rather than run, with a null source.
                    // The bindings handled by Update_AboutAdvancedView get null as their source
                    // the next time CompleteUpdate drains UnloadableBindingSourcesToUpdate.
                    UnloadableBindingSourcesToUpdate.Enqueue(delegate
                    {
                        this.Update_AboutAdvancedView(null, NOT_PHASED);
                    });

                }
                break;
            case 66:
                {
                    if(obj66 != null)
                    {
                        this.obj66TitleDeferredValue = obj66.Title;
                        this.obj66 = null;
                    }
                }
                break;
            case 67:
                {
                    if(obj67 != null)
                    {
                        this.obj67TitleDeferredValue = obj67.Title;
                        this.obj67 = null;
                    }
                }
                break;
            case 68:
                {
                    if(obj68 != null)
                    {
                        this.obj68TitleDeferredValue = obj68.Title;
                        this.obj68 = null;
                    }
                }
                break;
            case 69:
                {
                    if(obj69 != null)
                    {
                        this.obj69TitleDeferredValue = obj69.Title;
                        this.obj69 = null;
                    }
                }
                break;
            case 70:
                {
                    if(obj70 != null)
                    {
                        this.obj70TitleDeferredValue = obj70.Title;
                        this.obj70 = null;
                    }
                }
                break;
            case 71:
                {
                    if(obj71 != null)
                    {
                        this.obj71TitleDeferredValue = obj71.Title;
                        this.obj71 = null;
                    }
                }
                break;
            case 72:
                {
                    if(obj72 != null)
                    {
                        this.obj72TitleDeferredValue = obj72.Title;
                        this.obj72 = null;
                    }
                }
                break;
            case 73:
                {
                    if(obj73 != null)
                    {
                        this.obj73TitleDeferredValue = obj73.Title;
                        this.obj73 = null;
                    }
                }
                break;
            case 74:
                {
                    if(obj74 != null)
                    {
                        // Value and Title are both kept for this element, as they are for id 75.
                        this.obj74ValueDeferredValue = obj74.Value;
                        this.obj74TitleDeferredValue = obj74.Title;
                        this.obj74 = null;
                    }
                }
                break;
            case 75:
                {
                    if(obj75 != null)
                    {
                        this.obj75ValueDeferredValue = obj75.Value;
                        this.obj75TitleDeferredValue = obj75.Title;
                        this.obj75 = null;
                    }
                }
                break;
            case 76:
                {
                    if(obj76 != null)
                    {
                        this.obj76TitleDeferredValue = obj76.Title;
                        this.obj76 = null;
                    }
                }
                break;
            case 77:
                {
                    if(obj77 != null)
                    {
                        this.obj77ModeDeferredValue = obj77.Mode;
                        this.obj77 = null;
                    }

                    // Ids 78 to 81 follow. The GeometryAdvancedView refresh is then queued for
                    // CompleteUpdate, the same way as for id 65.
                    this.DisconnectUnloadedObject(78);
                    this.DisconnectUnloadedObject(79);
                    this.DisconnectUnloadedObject(80);
                    this.DisconnectUnloadedObject(81);
                    UnloadableBindingSourcesToUpdate.Enqueue(delegate
                    {
                        this.Update_GeometryAdvancedView(null, NOT_PHASED);
                    });

                }
                break;
            case 78:
                {
                    if(obj78 != null)
                    {
                        this.obj78TitleDeferredValue = obj78.Title;
                        this.obj78 = null;
                    }
                }
                break;
            case 79:
                {
                    if(obj79 != null)
                    {
                        this.obj79TitleDeferredValue = obj79.Title;
                        this.obj79 = null;
                    }
                }
                break;
            case 80:
                {
                    if(obj80 != null)
                    {
                        this.obj80TitleDeferredValue = obj80.Title;
                        this.obj80 = null;
                    }
                }
                break;
            case 81:
                {
                    if(obj81 != null)
                    {
                        this.obj81TitleDeferredValue = obj81.Title;
                        this.obj81 = null;
                    }
                }
                break;
            case 82:
                {
                    if(obj82 != null)
                    {
                        this.obj82TitleDeferredValue = obj82.Title;
                        this.obj82 = null;
                    }
                }
                break;
            case 83:
                {
                    if(obj83 != null)
                    {
                        this.obj83ModeDeferredValue = obj83.Mode;
                        this.obj83 = null;
                    }

                    // Five children here, ids 84 to 88, after which the MaterialAdvancedView
                    // refresh is queued.
                    this.DisconnectUnloadedObject(84);
                    this.DisconnectUnloadedObject(85);
                    this.DisconnectUnloadedObject(86);
                    this.DisconnectUnloadedObject(87);
                    this.DisconnectUnloadedObject(88);
                    UnloadableBindingSourcesToUpdate.Enqueue(delegate
                    {
                        this.Update_MaterialAdvancedView(null, NOT_PHASED);
                    });

                }
                break;
            case 84:
                {
                    if(obj84 != null)
                    {
                        this.obj84TitleDeferredValue = obj84.Title;
                        this.obj84 = null;
                    }
                }
                break;
            case 85:
                {
                    if(obj85 != null)
                    {
                        this.obj85TitleDeferredValue = obj85.Title;
                        this.obj85 = null;
                    }
                }
                break;
            case 86:
                {
                    if(obj86 != null)
                    {
                        this.obj86TitleDeferredValue = obj86.Title;
                        this.obj86 = null;
                    }
                }
                break;
            case 87:
                {
                    if(obj87 != null)
                    {
                        this.obj87TitleDeferredValue = obj87.Title;
                        this.obj87 = null;
                    }
                }
                break;
            case 88:
                {
                    if(obj88 != null)
                    {
                        this.obj88TitleDeferredValue = obj88.Title;
                        this.obj88 = null;
                    }
                }
                break;
            case 89:
                {
                    if(obj89 != null)
                    {
                        this.obj89TitleDeferredValue = obj89.Title;
                        this.obj89 = null;
                    }
                }
                break;
            case 90:
                {
                    if(obj90 != null)
                    {
                        this.obj90ModeDeferredValue = obj90.Mode;
                        this.obj90 = null;
                    }

                    // Ids 91 to 94 follow, and the CalibrateAdvancedView refresh is queued.
                    this.DisconnectUnloadedObject(91);
                    this.DisconnectUnloadedObject(92);
                    this.DisconnectUnloadedObject(93);
                    this.DisconnectUnloadedObject(94);
                    UnloadableBindingSourcesToUpdate.Enqueue(delegate
                    {
                        this.Update_CalibrateAdvancedView(null, NOT_PHASED);
                    });

                }
                break;
            case 91:
                {
                    if(obj91 != null)
                    {
                        this.obj91TitleDeferredValue = obj91.Title;
                        this.obj91 = null;
                    }
                }
                break;
            case 92:
                {
                    if(obj92 != null)
                    {
                        this.obj92TitleDeferredValue = obj92.Title;
                        this.obj92 = null;
                    }
                }
                break;
            case 93:
                {
                    if(obj93 != null)
                    {
                        this.obj93TitleDeferredValue = obj93.Title;
                        this.obj93 = null;
                    }
                }
                break;
            case 94:
                {
                    if(obj94 != null)
                    {
                        this.obj94TitleDeferredValue = obj94.Title;
                        this.obj94 = null;
                    }
                }
                break;
            case 95:
                {
                    if(obj95 != null)
                    {
                        this.obj95TitleDeferredValue = obj95.Title;
                        this.obj95 = null;
                    }
                }
                break;
            case 96:
                {
                    if(obj96 != null)
                    {
                        this.obj96ModeDeferredValue = obj96.Mode;
                        this.obj96 = null;
                    }

                    // Only id 97 sits below this element before the TemperatureAdvancedView
                    // refresh is queued.
                    this.DisconnectUnloadedObject(97);
                    UnloadableBindingSourcesToUpdate.Enqueue(delegate
                    {
                        this.Update_TemperatureAdvancedView(null, NOT_PHASED);
                    });

                }
                break;
            case 97:
                {
                    if(obj97 != null)
                    {
                        // Title and the four axis names are kept; this is the same set as id 25.
                        this.obj97TitleDeferredValue = obj97.Title;
                        this.obj97XDisplayNameDeferredValue = obj97.XDisplayName;
                        this.obj97XToolTipDisplayNameDeferredValue = obj97.XToolTipDisplayName;
                        this.obj97YDisplayNameDeferredValue = obj97.YDisplayName;
                        this.obj97YToolTipDisplayNameDeferredValue = obj97.YToolTipDisplayName;
                        this.obj97 = null;
                    }
                }
                break;
            case 100:
                {
                    if(obj100 != null)
                    {
                        this.obj100 = null;
                    }

                    // Ids 101 and 102 are cleared with this element, and each keeps its Text.
                    this.DisconnectUnloadedObject(101);
                    this.DisconnectUnloadedObject(102);
                }
                break;
            case 101:
                {
                    if(obj101 != null)
                    {
                        this.obj101TextDeferredValue = obj101.Text;
                        this.obj101 = null;
                    }
                }
                break;
            case 102:
                {
                    if(obj102 != null)
                    {
                        this.obj102TextDeferredValue = obj102.Text;
                        this.obj102 = null;
                    }
                }
                break;
            case 115:
                {
                    if(obj115 != null)
                    {
                        this.obj115 = null;
                    }

                    // This chain is three levels deep: 115 leads to 116, which leads to 117.
                    this.DisconnectUnloadedObject(116);
                }
                break;
            case 116:
                {
                    if(obj116 != null)
                    {
                        this.obj116VisibilityDeferredValue = obj116.Visibility;
                        this.obj116 = null;
                    }

                    this.DisconnectUnloadedObject(117);
                }
                break;
            case 117:
                {
                    if(obj117 != null)
                    {
                        // MaxValue, MinValue, Title and Value are all kept, so the range and the
                        // value stay together.
                        this.obj117MaxValueDeferredValue = obj117.MaxValue;
                        this.obj117MinValueDeferredValue = obj117.MinValue;
                        this.obj117TitleDeferredValue = obj117.Title;
                        this.obj117ValueDeferredValue = obj117.Value;
                        this.obj117 = null;
                    }
                }
                break;
            case 123:
                {
                    if(obj123 != null)
                    {
                        // Mode, Reference and ReferenceHistory are kept. This id lists no
                        // children.
                        this.obj123ModeDeferredValue = obj123.Mode;
                        this.obj123ReferenceDeferredValue = obj123.Reference;
                        this.obj123ReferenceHistoryDeferredValue = obj123.ReferenceHistory;
                        this.obj123 = null;
                    }
                }
                break;
            default:
                // Every id the switch lacks lands here, including gaps between listed cases such
                // as 26.
                throw new global::System.ArgumentException("Invalid connectionId.");
            }
          }

        /// <summary>
        /// Applies the load flag of each queued element. When the obj LoadDeferredValue flag is
        /// true, FindName is called with the element's name; in WinUI this realizes an element
        /// deferred with x:Load, and the returned object is not used. When the flag is false, the
        /// element is unloaded through the root. Only ids that have a load flag appear here, so ids
        /// such as 15 or 25 throw ArgumentException. CompleteUpdate drains UnloadedElementsToUpdate
        /// through this method.
        /// </summary>
        private void UpdateUnloadedElement(int connectionId)
        {
            switch(connectionId)
            {
            case 5:
                {
                    bool newValue7 = obj5LoadDeferredValue;
                    if (newValue7)
                    {
                        // The local variable is discarded; FindName is what realizes the element.
                        // The name string must therefore match the name the element carries.
                        global::Microsoft.UI.Xaml.DependencyObject element14 = this.dataRoot.FindName("CurrentBoltDialog") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        // Unloading goes through dataRoot, the control set by SetDataRoot.
                        this.dataRoot.UnloadObject(obj5);
                    }
                }
                break;
            case 6:
                {
                    bool newValue23 = obj6LoadDeferredValue;
                    if (newValue23)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element29 = this.dataRoot.FindName("LowQualityDialog") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj6);
                    }
                }
                break;
            case 18:
                {
                    // Id 18 can be loaded or unloaded on its own, even though it is also listed
                    // under id 6.
                    bool newValue39 = obj18LoadDeferredValue;
                    if (newValue39)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element44 = this.dataRoot.FindName("LowQualityNoteMissingText") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj18);
                    }
                }
                break;
            case 20:
                {
                    bool newValue49 = obj20LoadDeferredValue;
                    if (newValue49)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element54 = this.dataRoot.FindName("CurrentBoltTile") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj20);
                    }
                }
                break;
            case 21:
                {
                    bool newValue59 = obj21LoadDeferredValue;
                    if (newValue59)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element64 = this.dataRoot.FindName("QualityScoreToggle") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj21);
                    }
                }
                break;
            case 23:
                {
                    bool newValue91 = obj23LoadDeferredValue;
                    if (newValue91)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element96 = this.dataRoot.FindName("QualityContent") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj23);
                    }
                }
                break;
            case 24:
                {
                    bool newValue99 = obj24LoadDeferredValue;
                    if (newValue99)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element104 = this.dataRoot.FindName("TemperatureOverlayContent") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj24);
                    }
                }
                break;
            case 59:
                {
                    bool newValue117 = obj59LoadDeferredValue;
                    if (newValue117)
                    {
                        // Ids 59 to 63 name five sections: Temperature, Calibrate, Material,
                        // Geometry and About. Each one is loaded or unloaded by its own flag.
                        global::Microsoft.UI.Xaml.DependencyObject element122 = this.dataRoot.FindName("Temperature") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj59);
                    }
                }
                break;
            case 60:
                {
                    bool newValue125 = obj60LoadDeferredValue;
                    if (newValue125)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element130 = this.dataRoot.FindName("Calibrate") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj60);
                    }
                }
                break;
            case 61:
                {
                    bool newValue135 = obj61LoadDeferredValue;
                    if (newValue135)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element140 = this.dataRoot.FindName("Material") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj61);
                    }
                }
                break;
            case 62:
                {
                    bool newValue145 = obj62LoadDeferredValue;
                    if (newValue145)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element150 = this.dataRoot.FindName("Geometry") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj62);
                    }
                }
                break;
            case 63:
                {
                    bool newValue155 = obj63LoadDeferredValue;
                    if (newValue155)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element160 = this.dataRoot.FindName("About") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj63);
                    }
                }
                break;
            case 100:
                {
                    bool newValue165 = obj100LoadDeferredValue;
                    if (newValue165)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element170 = this.dataRoot.FindName("ConfirmCalibrationTextPanel") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj100);
                    }
                }
                break;
            case 115:
                {
                    bool newValue175 = obj115LoadDeferredValue;
                    if (newValue175)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element180 = this.dataRoot.FindName("PretensionForcePanel") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj115);
                    }
                }
                break;
            case 123:
                {
                    bool newValue185 = obj123LoadDeferredValue;
                    if (newValue185)
                    {
                        global::Microsoft.UI.Xaml.DependencyObject element190 = this.dataRoot.FindName("CompareModeControl") as global::Microsoft.UI.Xaml.DependencyObject;
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj123);
                    }
                }
                break;
            default:
                // Ids without a load flag, including child ids such as 19 or 117, end here.
                throw new global::System.ArgumentException("Invalid connectionId.");
            }
        }

          /// <summary>
          /// Listeners are released before the root changes, so none stay attached to objects
          /// reached through the previous root. A null newDataRoot returns false and keeps the
          /// previous dataRoot, although its listeners have already been released.
          /// </summary>
          public bool SetDataRoot(object newDataRoot)
          {
            bindingsTracking.ReleaseAllListeners();
            
            if (newDataRoot != null)
            {
                // As<> performs the WinRT-aware conversion to MultiMaxControl. Every TryGet path
                // and every load or unload reads through this field.
                this.dataRoot = global::WinRT.CastExtensions.As<global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl>(newDataRoot);
                return true;
            }
            return false;
          }

          /// <summary>
          /// Window activation and element loading both lead to Initialize. Whichever comes first
          /// performs the single full update, and the event arguments are ignored.
          /// </summary>
          public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
          {
            Initialize();
          }

          public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
          {
            Initialize();
          }

         /// <summary>
         /// The root is held weakly so that this binding object does not keep the root element
         /// alive. LookupConverter replaces it with a direct reference to the root's Resources on
         /// first use.
         /// </summary>
         public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
         {
            this.converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
         }

         public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
         {
             // Resources are fetched once. The first lookup copies the root's Resources into
             // localResources and drops the weak reference, and later lookups skip this block.
             if(this.localResources == null)
             {
                global::Microsoft.UI.Xaml.FrameworkElement tempElement;
                converterLookupRoot.TryGetTarget(out tempElement);
                this.localResources = tempElement.Resources;
                this.converterLookupRoot = null;
             }
             // Local resources take priority over application resources. Example: a key present in
             // both returns the control's converter, while a key found only in
             // Application.Current.Resources returns that one. Either way the result is cast to
             // IValueConverter.
             return this.localResources.ContainsKey(key) ? (global::Microsoft.UI.Xaml.Data.IValueConverter) this.localResources[key] : (global::Microsoft.UI.Xaml.Data.IValueConverter) Microsoft.UI.Xaml.Application.Current.Resources[key];
         }
      // TryGet* functions for ensuring non-null access to the full property paths 
      // that are used in bindings.

      private bool TryGet_viewModel_CalculatedLength(out double val)
      {
        // Walks from the control to viewModel to CalculatedLength. A false result means a link was
        // null; val is then 0, the default for double, and callers return early instead of using
        // it.
        global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel tempGetResult;
        if(TryGet_viewModel(out tempGetResult) && tempGetResult != null)
        {
          val = tempGetResult.CalculatedLength;
          return true;
        }
        val = default(double); 
        return false;
      }

      /// <summary>
      /// Returns true whenever the control is non-null, even if its viewModel field is null. The
      /// null check for the view model is left to TryGet_viewModel_CalculatedLength.
      /// </summary>
      private bool TryGet_viewModel(out global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel val)
      {
        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl tempGetResult;
        if(TryGet_(out tempGetResult) && tempGetResult != null)
        {
          val = tempGetResult.viewModel;
          return true;
        }
        val = default(global::BRALEREX.ElneRa.Hardware.ViewModels.MultiMaxHardwareViewModel); 
        return false;
      }

      /// <summary>
      /// Always reports success. A null dataRoot comes back as a null val and is caught by the
      /// callers' own null checks.
      /// </summary>
      private bool TryGet_(out global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl val)
      {
        val = (global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl)this.dataRoot;
        return true;
      }

      /// <summary>
      /// Mode is read from the control rather than the view model, so a null viewModel does not
      /// block it.
      /// </summary>
      private bool TryGet_Mode(out global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode val)
      {
        global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl tempGetResult;
        if(TryGet_(out tempGetResult) && tempGetResult != null)
        {
          val = tempGetResult.Mode;
          return true;
        }
        val = default(global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode); 
        return false;
      }
          /// <summary>
          /// Re-evaluates the FormatMeasurementLength function binding from its two inputs:
          /// CalculatedLength on the view model and Mode on the control. If either path cannot be
          /// resolved, it returns without touching the targets, and obj120 and obj121 keep their
          /// previous value.
          /// </summary>
          private void Invoke_BRALEREX_ElneRa_Hardware_Controls_MultiMaxControl_M_FormatMeasurementLength_4179957378(int phase)
          {
              double vmValue;
              if (!TryGet_viewModel_CalculatedLength(out vmValue))
              {
                 return;
              }
              global::BRALEREX.ElneRa.Shared.ViewModels.MultiMaxMode modeValue;
              if (!TryGet_Mode(out modeValue))
              {
                 return;
              }

              // FormatMeasurementLength is a static method on the control. It is called only once
              // both inputs are known, and its result string is shared by the two setters below.
              string valueFromFunction17 = global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.FormatMeasurementLength(vmValue, modeValue);
              // The mask keeps bits 0, 30 and 31; as an int it equals -1073741823. Example: phase
              // 1 gives 1 & mask = 1, so both targets are set; phase 2 gives 0, so the setters are
              // skipped.
              if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
              {
                  // The same formatted string goes to both displays, obj120 and obj121, so they
                  // show matching text after each pass through here.
                  MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Value(obj120, valueFromFunction17, null);
                  MultiMaxControl.XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_ValueDisplay_Value(obj121, valueFromFunction17, null);
              }
          }

          /// <summary>
          /// Drains all deferred work until nothing is left. Each pass runs the pending function
          /// bindings first, then the queued source refreshes, then the queued element loads and
          /// unloads. Any of these steps may queue more work, so the outer loop repeats until all
          /// three collections are empty.
          /// </summary>
          private void CompleteUpdate(int phase)
          {
            do
            {
               // The dictionary is swapped out before its delegates run. A delegate that registers
               // another function binding adds it to the new dictionary rather than to the one
               // being enumerated, which would otherwise throw InvalidOperationException. The
               // outer loop then picks that binding up.
               global::System.Collections.Generic.Dictionary<string, global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.MultiMaxControl_obj1_Bindings.InvokeFunctionDelegate> prevUpdates = PendingFunctionBindings;
               PendingFunctionBindings = new global::System.Collections.Generic.Dictionary<string, global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.MultiMaxControl_obj1_Bindings.InvokeFunctionDelegate>();
               foreach (global::BRALEREX.ElneRa.Hardware.Controls.MultiMaxControl.MultiMaxControl_obj1_Bindings.InvokeFunctionDelegate fz in prevUpdates.Values)
               {
                  fz(phase);
               }
               while (UnloadableBindingSourcesToUpdate.Count > 0)
               {
                   // Dequeue removes each delegate before running it. Delegates queued in the
                   // meantime still run in this same while loop; these include the null-source
                   // refreshes queued by DisconnectUnloadedObject.
                   UnloadableBindingSourcesToUpdate.Dequeue()();
               }
               while (UnloadedElementsToUpdate.Count > 0)
               {
                   // Each queued id goes through UpdateUnloadedElement, which throws for an id
                   // that has no load flag.
                   UpdateUnloadedElement(UnloadedElementsToUpdate.Dequeue());
               }
            } while (PendingFunctionBindings.Count > 0 || UnloadableBindingSourcesToUpdate.Count > 0 || UnloadedElementsToUpdate.Count > 0);
          }
      }
    }
}
