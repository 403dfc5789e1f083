#pragma warning disable 1591

using System;
using WinRT;

namespace BRALEREX.ElneRa.Components.Controls
{
    /// <summary>
    /// MainMenuControl
    /// </summary>
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IUIElementOverrides")]
    public sealed partial class MainMenuControl : global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
#pragma warning disable 0169 // The field is never used
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        private global::Microsoft.UI.Xaml.Controls.Grid SideMenu;
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        private global::Microsoft.UI.Xaml.Controls.StackPanel AdminToolsMenu;
#pragma warning restore 0169
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        private bool _contentLoaded;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        private IMainMenuControl_Bindings Bindings;
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///BRALEREX.ElneRa.Components/Controls/MainMenuControl/MainMenuControl.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Nested);
        }

        /// <summary>
        /// Hook for loading deferred or lazily-loaded markup (x:Load) for a specific framework element.
        /// </summary>
        /// <param name="unloadableObject">The object to unload.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        private void UnloadObject(global::Microsoft.UI.Xaml.DependencyObject unloadableObject)
        {
            if (unloadableObject != null)
            {
                if (unloadableObject == this.AdminToolsMenu)
                {
                    this.DisconnectUnloadedObject(17);
                }

                global::Microsoft.UI.Xaml.Markup.XamlMarkupHelper.UnloadObject(unloadableObject);
            }
        }

        /// <summary>
        /// Connect will be called once for each element in the XAML that has x:Name or an event handler.
        /// </summary>
        /// <param name="connectionId">A unique number assigned to the element.</param>
        /// <returns>The object reference for the connection target.</returns>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void Connect(int connectionId, object target)
        {
            switch(connectionId)
            {
            case 2: // SideMenu
                {
                    this.SideMenu = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                }
                break;
            case 3: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.SideMenuIcon_Click;
                }
                break;
            case 4: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.Settings_Click;
                }
                break;
            case 6: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.Dashboard_Click;
                }
                break;
            case 7: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.ProjectList_Click;
                }
                break;
            case 8: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.SensorList_Click;
                }
                break;
            case 9: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.CalibrationRodList_Click;
                }
                break;
            case 10: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.GoOffline_Click;
                }
                break;
            case 11: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.WorkFiles_Click;
                }
                break;
            case 12: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.AssignBolt_Click;
                }
                break;
            case 13: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.MeasureBolt_Click;
                }
                break;
            case 14: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.AddProductionBatch_Click;
                }
                break;
            case 15: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.LookupTag_Click;
                }
                break;
            case 16: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.ManualsTraining_Click;
                }
                break;
            case 17: // AdminToolsMenu
                {
                    this.AdminToolsMenu = target.As<global::Microsoft.UI.Xaml.Controls.StackPanel>();
                }
                break;
            case 18: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.RegisterSensor_Click;
                }
                break;
            case 19: // Click handler
                {
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)(target.As<global::Microsoft.UI.Xaml.Controls.Button>())).Click += this.RegisterCalibrationRod_Click;
                }
                break;
            default:
                break;
            }
            this._contentLoaded = true;
        }

        /// <summary>
        /// DisconnectUnloadedObject
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        private void DisconnectUnloadedObject(int connectionId)
        {
            switch (connectionId)
            {
                case 17:
                    this.Bindings.DisconnectUnloadedObject(18);
                    this.Bindings.DisconnectUnloadedObject(19);
                    this.Bindings.DisconnectUnloadedObject(20);
                    this.Bindings.DisconnectUnloadedObject(17);
                    this.AdminToolsMenu = null;
                    break;
                case 18:
                    this.Bindings.DisconnectUnloadedObject(18);
                    break;
                case 19:
                    this.Bindings.DisconnectUnloadedObject(19);
                    break;
                default:
                    throw new global::System.ArgumentException("Invalid connectionId.");
            }
        }

        /// <summary>
        /// Track connections that can update XAML {x:Bind} bindings, and handle connecting event handlers
        /// </summary>
        /// <param name="connectionId">The unique number assigned to the event handler or object reference</param>
        /// <param name="target">The object to which to connect the event handler or object reference</param>
        /// <returns>The IComponentConnector interface reference to the requested BindingsTracking object</returns>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
            if(connectionId == 1)
            {
                global::Microsoft.UI.Xaml.Controls.UserControl element1 = (global::Microsoft.UI.Xaml.Controls.UserControl)target;
                MainMenuControl_obj1_Bindings bindings = new MainMenuControl_obj1_Bindings();
                returnValue = bindings;
                bindings.SetDataRoot(this);
                this.Bindings = bindings;
                element1.Loading += bindings.Loading;
            }
            return returnValue;
        }

        /// <summary>
        /// Do not use this interface directly, and do not rely on it being present, as it may change.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        private interface IMainMenuControl_Bindings
        {
            /// <summary>
            /// Initialize
            /// </summary>
            void Initialize();
            /// <summary>
            /// Update
            /// </summary>
            void Update();
            /// <summary>
            /// StopTracking
            /// </summary>
            void StopTracking();
            /// <summary>
            /// DisconnectUnloadedObject
            /// </summary>
            void DisconnectUnloadedObject(int connectionId);
        }

        /// <summary>
        /// Do not use this interface directly, and do not rely on it being present, as it may change.
        /// </summary>
        private interface IMainMenuControl_BindingsScopeConnector
        {
            /// <summary>
            /// Parent
            /// </summary>
            global::System.WeakReference Parent
            {
                set;
                get;
            }
            /// <summary>
            /// ContainsElement
            /// </summary>
            bool ContainsElement(int connectionId);
            /// <summary>
            /// RegisterForElementConnection
            /// </summary>
            void RegisterForElementConnection(int connectionId, global::Microsoft.UI.Xaml.Markup.IComponentConnector connector);
        } // IMainMenuControl_BindingsScopeConnector

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        private static class XamlBindingSetters
        {

            public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(global::Microsoft.UI.Xaml.Controls.TextBlock obj, global::System.String value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(global::Microsoft.UI.Xaml.Controls.ContentControl obj, global::System.Object value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Object), targetNullValue);
                }
                obj.Content = value;
            }

            public static void Set_BRALEREX_ElneRa_Components_Controls_HeaderControl_Title(global::BRALEREX.ElneRa.Components.Controls.HeaderControl obj, global::System.String value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Title = value ?? global::System.String.Empty;
            }

        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        private class MainMenuControl_obj1_Bindings: global::Microsoft.UI.Xaml.Markup.IComponentConnector, IMainMenuControl_Bindings
        {
            private global::BRALEREX.ElneRa.Components.Controls.MainMenuControl dataRoot;
            private bool initialized = false;
            private const int NOT_PHASED = (int)(1 << 31);
            private const int DATA_CHANGED = (int)(1 << 30);
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj5;
            private global::Microsoft.UI.Xaml.Controls.Button obj6;
            private global::Microsoft.UI.Xaml.Controls.Button obj7;
            private global::Microsoft.UI.Xaml.Controls.Button obj8;
            private global::Microsoft.UI.Xaml.Controls.Button obj9;
            private global::Microsoft.UI.Xaml.Controls.Button obj10;
            private global::Microsoft.UI.Xaml.Controls.Button obj11;
            private global::Microsoft.UI.Xaml.Controls.Button obj12;
            private global::Microsoft.UI.Xaml.Controls.Button obj13;
            private global::Microsoft.UI.Xaml.Controls.Button obj14;
            private global::Microsoft.UI.Xaml.Controls.Button obj15;
            private global::Microsoft.UI.Xaml.Controls.Button obj16;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj17;
            private bool obj17LoadDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.Button obj18;
            private object obj18ContentDeferredValue;
            private global::Microsoft.UI.Xaml.Controls.Button obj19;
            private object obj19ContentDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.HeaderControl obj20;
            private string obj20TitleDeferredValue;
            private global::BRALEREX.ElneRa.Components.Controls.HeaderControl obj21;
            private global::BRALEREX.ElneRa.Components.Controls.HeaderControl obj22;
            private MainMenuControl_obj1_BindingsTracking bindingsTracking;
            private System.Collections.Generic.Queue<int> UnloadedElementsToUpdate = new System.Collections.Generic.Queue<int>();

            public MainMenuControl_obj1_Bindings()
            {
                bindingsTracking = new MainMenuControl_obj1_BindingsTracking(this);
            }

            public void Connect(int connectionId, object target)
            {
                switch(connectionId)
                {
                default:
                    break;
                case 5:
                    {
                        this.obj5 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                    }
                    break;
                case 6:
                    {
                        this.obj6 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 7:
                    {
                        this.obj7 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 8:
                    {
                        this.obj8 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 9:
                    {
                        this.obj9 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 10:
                    {
                        this.obj10 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 11:
                    {
                        this.obj11 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 12:
                    {
                        this.obj12 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 13:
                    {
                        this.obj13 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 14:
                    {
                        this.obj14 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 15:
                    {
                        this.obj15 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 16:
                    {
                        this.obj16 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                    }
                    break;
                case 17:
                    {
                        this.obj17 = target.As<global::Microsoft.UI.Xaml.Controls.StackPanel>();
                    }
                    break;
                case 18:
                    {
                        this.obj18 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                        if (this.obj18 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj18, this.obj18ContentDeferredValue, null);
                        }
                    }
                    break;
                case 19:
                    {
                        this.obj19 = target.As<global::Microsoft.UI.Xaml.Controls.Button>();
                        if (this.obj19 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj19, this.obj19ContentDeferredValue, null);
                        }
                    }
                    break;
                case 20:
                    {
                        this.obj20 = target.As<global::BRALEREX.ElneRa.Components.Controls.HeaderControl>();
                        if (this.obj20 != null)
                        {
                            XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_HeaderControl_Title(this.obj20, this.obj20TitleDeferredValue, null);
                        }
                    }
                    break;
                case 21:
                    {
                        this.obj21 = target.As<global::BRALEREX.ElneRa.Components.Controls.HeaderControl>();
                    }
                    break;
                case 22:
                    {
                        this.obj22 = target.As<global::BRALEREX.ElneRa.Components.Controls.HeaderControl>();
                    }
                    break;
                }
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
                return returnValue;
            }
            public void Initialize()
            {
                if(!initialized)
                {
                    Update();
                }
            }
            public void Update()
            {
                this.Update_(this.dataRoot, NOT_PHASED);
                initialized = true;
            }

            public void StopTracking()
            {
                this.bindingsTracking.ReleaseAllListeners();
                initialized = false;
            }
            public void DisconnectUnloadedObject(int connectionId)
            {
                switch (connectionId)
                {
                case 17:
                    if (this.obj17 != null)
                    {
                        this.obj17 = null;
                    }
                    this.DisconnectUnloadedObject(18);
                    this.DisconnectUnloadedObject(19);
                    this.DisconnectUnloadedObject(20);
                    break;
                case 18:
                    if (this.obj18 != null)
                    {
                        this.obj18ContentDeferredValue = this.obj18.Content;
                        this.obj18 = null;
                    }
                    break;
                case 19:
                    if (this.obj19 != null)
                    {
                        this.obj19ContentDeferredValue = this.obj19.Content;
                        this.obj19 = null;
                    }
                    break;
                case 20:
                    if (this.obj20 != null)
                    {
                        this.obj20TitleDeferredValue = this.obj20.Title;
                        this.obj20 = null;
                    }
                    break;
                default:
                    throw new global::System.ArgumentException("Invalid connectionId.");
                }
            }

            private void UpdateUnloadedElement(int connectionId)
            {
                switch (connectionId)
                {
                case 17:
                    if (this.obj17LoadDeferredValue)
                    {
                        this.dataRoot.FindName("AdminToolsMenu");
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(this.obj17);
                    }
                break;
                default:
                    throw new global::System.ArgumentException("Invalid connectionId.");
                }
            }

            public bool SetDataRoot(object newDataRoot)
            {
                this.bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    this.dataRoot = newDataRoot.As<global::BRALEREX.ElneRa.Components.Controls.MainMenuControl>();
                    return true;
                }
                return false;
            }

            public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
            {
                Initialize();
            }
            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                Initialize();
            }

            // Update all of the XamlBindings. fieldPhase indicates which bindings are updated
            // by phase. e.g. a value of 3 indicates that the bindings for phase 0 and phase 1
            // should be updated. Pass a fieldPhase value of NOT_PHASED (1 << 31) to update
            // all XamlBindings.
            private void Update_(global::BRALEREX.ElneRa.Components.Controls.MainMenuControl obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_(obj);
                if (obj != null)
                {
                    if ((phase & (NOT_PHASED | DATA_CHANGED | 0x1)) != 0)
                    {
                        Update_ShowAdminTools(obj.ShowAdminTools, phase);
                    }
                }
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_settings((BRALEREX.ElneRa.Shared.Localization.Strings.settings), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_dashboard((BRALEREX.ElneRa.Shared.Localization.Strings.common_dashboard), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_projects((BRALEREX.ElneRa.Shared.Localization.Strings.common_projects), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_hardware_sensors_list((BRALEREX.ElneRa.Shared.Localization.Strings.hardware_sensors_list), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_calibration_rods((BRALEREX.ElneRa.Shared.Localization.Strings.common_calibration_rods), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_offline_mode_flow_button_prepare_go_offline((BRALEREX.ElneRa.Shared.Localization.Strings.offline_mode_flow_button_prepare_go_offline), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_workfiles((BRALEREX.ElneRa.Shared.Localization.Strings.common_workfiles), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_assign_bolt_flow_title((BRALEREX.ElneRa.Shared.Localization.Strings.assign_bolt_flow_title), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_elongation_measurement_flow_title((BRALEREX.ElneRa.Shared.Localization.Strings.elongation_measurement_flow_title), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_premeasure_bolt_flow_title((BRALEREX.ElneRa.Shared.Localization.Strings.premeasure_bolt_flow_title), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_lookup_tag((BRALEREX.ElneRa.Shared.Localization.Strings.lookup_tag), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_manuals_training((BRALEREX.ElneRa.Shared.Localization.Strings.common_manuals_training), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_register_sensor_flow_title((BRALEREX.ElneRa.Shared.Localization.Strings.register_sensor_flow_title), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_register_calibration_rod_flow_title((BRALEREX.ElneRa.Shared.Localization.Strings.register_calibration_rod_flow_title), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_admin_tools((BRALEREX.ElneRa.Shared.Localization.Strings.common_admin_tools), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_knowledge((BRALEREX.ElneRa.Shared.Localization.Strings.common_knowledge), phase);
                Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_workflows((BRALEREX.ElneRa.Shared.Localization.Strings.common_workflows), phase);
                this.CompleteUpdate(phase);
                return;
            }

            private void CompleteUpdate(int phase)
            {
                while (this.UnloadedElementsToUpdate.Count > 0)
                {
                    UpdateUnloadedElement(this.UnloadedElementsToUpdate.Dequeue());
                }
            }

            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_settings(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj5, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_dashboard(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj6, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_projects(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj7, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_hardware_sensors_list(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj8, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_calibration_rods(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj9, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_offline_mode_flow_button_prepare_go_offline(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj10, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_workfiles(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj11, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_assign_bolt_flow_title(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj12, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_elongation_measurement_flow_title(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj13, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_premeasure_bolt_flow_title(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj14, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_lookup_tag(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj15, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_manuals_training(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj16, obj, null);
                }
            }
            private void Update_ShowAdminTools(global::System.Boolean obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | 0x2)) != 0)
                {
                    this.obj17LoadDeferredValue = obj;
                    if (obj)
                    {
                        this.dataRoot.FindName("AdminToolsMenu");
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(this.obj17);
                    }
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_register_sensor_flow_title(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    if (this.obj18 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj18, obj, null);
                    }
                    else
                    {
                        this.obj18ContentDeferredValue = obj;
                    }
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_register_calibration_rod_flow_title(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    if (this.obj19 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj19, obj, null);
                    }
                    else
                    {
                        this.obj19ContentDeferredValue = obj;
                    }
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_admin_tools(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    if (this.obj20 != null)
                    {
                        XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_HeaderControl_Title(this.obj20, obj, null);
                    }
                    else
                    {
                        this.obj20TitleDeferredValue = obj;
                    }
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_knowledge(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_HeaderControl_Title(this.obj21, obj, null);
                }
            }
            private void Update_BRALEREX_ElneRa_Shared_Localization_Strings_common_workflows(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | 0x1)) != 0)
                {
                    XamlBindingSetters.Set_BRALEREX_ElneRa_Components_Controls_HeaderControl_Title(this.obj22, obj, null);
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2606")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            private class MainMenuControl_obj1_BindingsTracking
            {
                private global::System.WeakReference<MainMenuControl_obj1_Bindings> weakRefToBindingObj; 

                public MainMenuControl_obj1_BindingsTracking(MainMenuControl_obj1_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<MainMenuControl_obj1_Bindings>(obj);
                }

                public MainMenuControl_obj1_Bindings TryGetBindingObject()
                {
                    MainMenuControl_obj1_Bindings bindingObj = null;
                    if (weakRefToBindingObj != null)
                    {
                        weakRefToBindingObj.TryGetTarget(out bindingObj);
                        if (bindingObj == null)
                        {
                            weakRefToBindingObj = null;
                            ReleaseAllListeners();
                        }
                    }
                    return bindingObj;
                }

                public void ReleaseAllListeners()
                {
                    UpdateChildListeners_(null);
                }

                public void DependencyPropertyChanged_ShowAdminTools(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MainMenuControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        MainMenuControl obj = sender as MainMenuControl;
                        if (obj != null)
                        {
                            bindings.Update_ShowAdminTools(obj.ShowAdminTools, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                public void UpdateChildListeners_(global::BRALEREX.ElneRa.Components.Controls.MainMenuControl obj)
                {
                    MainMenuControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (bindings.dataRoot != null)
                        {
                            ((global::Microsoft.UI.Xaml.DependencyObject)bindings.dataRoot).UnregisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MainMenuControl.ShowAdminToolsProperty, tokenDPC_ShowAdminTools);
                        }
                        if (obj != null)
                        {
                            bindings.dataRoot = obj;
                            tokenDPC_ShowAdminTools = ((global::Microsoft.UI.Xaml.DependencyObject)obj).RegisterPropertyChangedCallback(global::BRALEREX.ElneRa.Components.Controls.MainMenuControl.ShowAdminToolsProperty, new global::Microsoft.UI.Xaml.DependencyPropertyChangedCallback(DependencyPropertyChanged_ShowAdminTools));
                        }
                    }
                }

                private long tokenDPC_ShowAdminTools;
            } // MainMenuControl_obj1_BindingsTracking
        }
    }
}


#pragma warning restore 1591
